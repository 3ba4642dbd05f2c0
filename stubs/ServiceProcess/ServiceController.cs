// Stand-in for System.ServiceProcess.ServiceController, which Mono does not implement on Linux:
// the one service the program asks for, "Apple Mobile Device", stopped, comes with the stand-in
// iTunes.
using System.Collections.Generic;
using System.Threading;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        Running = 4
    }

    public class ServiceController
    {
        private string _serviceName;
        private ServiceControllerStatus _status = ServiceControllerStatus.Stopped;

        public ServiceController(string serviceName)
        {
            _serviceName = serviceName;
        }

        public static ServiceController[] GetServices()
        {
            List<ServiceController> services = new List<ServiceController>();
            if (iTunesCom.iTunes.Detect())
            {
                services.Add(new ServiceController("Apple Mobile Device"));
            }
            return services.ToArray();
        }

        public string ServiceName { get { return _serviceName; } }

        public ServiceControllerStatus Status { get { return _status; } }

        /// <summary>
        /// Start sets Running at once here; the real class only asks the service control manager,
        /// so its status passes through StartPending first.
        /// </summary>
        public void Start()
        {
            _status = ServiceControllerStatus.Running;
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus)
        {
            while (_status != desiredStatus)
            {
                Thread.Sleep(100);
            }
        }
    }
}
