// Stand-in for the IPod device library. A connected iPhone is a subfolder of the folder that the
// IPHONE_DEVICES variable names, laid out as the phone's own file system.
using System;
using System.Collections.Generic;
using System.IO;

namespace IPod
{
    public delegate void DeviceEventHandler(object sender, DeviceEventArgs e);

    public class DeviceEventArgs : EventArgs
    {
        private Device _device;

        public DeviceEventArgs(Device device)
        {
            _device = device;
        }

        public Device Device
        {
            get { return _device; }
        }
    }

    public class Device
    {
        public static event DeviceEventHandler DeviceConnected;
        public static event DeviceEventHandler DeviceDisconnected;

        private static readonly List<Device> Devices = new List<Device>();
        private static FileSystemWatcher _watcher;

        private string _mountPoint;
        private MessageDatabase _messageDatabase;

        protected Device(string mountPoint)
        {
            _mountPoint = mountPoint;
        }

        /// <summary>
        /// Reports every device already connected, then watches for devices that come or go and
        /// reports them from the watcher's thread.
        /// </summary>
        public static void Init()
        {
            string folder = Environment.GetEnvironmentVariable("IPHONE_DEVICES");
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
            {
                return;
            }
            _watcher = new FileSystemWatcher(Path.GetFullPath(folder));
            _watcher.NotifyFilter = NotifyFilters.DirectoryName;
            _watcher.Created += delegate(object sender, FileSystemEventArgs e) { Connect(e.FullPath); };
            _watcher.Deleted += delegate(object sender, FileSystemEventArgs e) { Disconnect(e.FullPath); };
            _watcher.Renamed += delegate(object sender, RenamedEventArgs e)
            {
                Disconnect(e.OldFullPath);
                Connect(e.FullPath);
            };
            _watcher.EnableRaisingEvents = true;
            foreach (string mountPoint in Directory.GetDirectories(_watcher.Path))
            {
                Connect(mountPoint);
            }
        }

        public static void Uninit()
        {
            if (_watcher != null)
            {
                _watcher.Dispose();
                _watcher = null;
            }
        }

        private static Device Find(string mountPoint)
        {
            foreach (Device device in Devices)
            {
                if (device._mountPoint == mountPoint)
                {
                    return device;
                }
            }
            return null;
        }

        private static void Connect(string mountPoint)
        {
            Device device;
            lock (Devices)
            {
                if (!Directory.Exists(mountPoint) || Find(mountPoint) != null)
                {
                    return;
                }
                device = new IPhoneSupport.IPhoneDevice(mountPoint);
                Devices.Add(device);
            }
            if (DeviceConnected != null)
            {
                DeviceConnected(null, new DeviceEventArgs(device));
            }
        }

        private static void Disconnect(string mountPoint)
        {
            Device device;
            lock (Devices)
            {
                device = Find(mountPoint);
                if (device == null)
                {
                    return;
                }
                Devices.Remove(device);
            }
            if (DeviceDisconnected != null)
            {
                DeviceDisconnected(null, new DeviceEventArgs(device));
            }
        }

        public string MountPoint
        {
            get { return _mountPoint; }
        }

        /// <summary>
        /// The phone's SMS database; null while the phone has none.
        /// </summary>
        public MessageDatabase MessageDatabase
        {
            get
            {
                string path = Path.Combine(_mountPoint, "private/var/mobile/Library/SMS/sms.db");
                if (_messageDatabase == null && File.Exists(path))
                {
                    _messageDatabase = new MessageDatabase(path);
                }
                return _messageDatabase;
            }
        }

        public bool IsSupportMessage()
        {
            return MessageDatabase != null;
        }

        public override string ToString()
        {
            return Path.GetFileName(_mountPoint);
        }
    }
}

namespace IPod.IPhoneSupport
{
    public class IPhoneDevice : Device
    {
        public IPhoneDevice(string mountPoint)
            : base(mountPoint)
        {
        }

        /// <summary>
        /// A jailbroken phone holds Cydia.app among its applications.
        /// </summary>
        public bool JailBreak
        {
            get { return Directory.Exists(Path.Combine(MountPoint, "Applications/Cydia.app")); }
        }
    }
}
