using System;
using System.Windows.Forms;

namespace iTransferSms
{
    /// <summary>
    /// Runs a piece of code with a device on the thread that owns the form's controls.
    /// </summary>
    public delegate void DeviceDelegate(IPod.Device device);

    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain());
        }
    }
}
