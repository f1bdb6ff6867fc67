// Stand-in for the program's Windows device helper DevInfo.DeviceInfo: serial ports are the ones Mono sees, free disk space comes from DriveInfo, and device notifications are not available.
using System;
using System.Collections;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;

namespace DevInfo
{
    public static class DeviceInfo
    {
        public const int DBT_DEVTYP_DEVICEINTERFACE = 5;
        public const uint DEVICE_NOTIFY_WINDOW_HANDLE = 0;
        public static readonly Guid GUID_DEVINTERFACE_PORT = new Guid("86E0D1E0-8089-11D0-9CE4-08003E301F73");

        [StructLayout(LayoutKind.Sequential)]
        public struct DEV_BROADCAST_DEVICEINTERFACE
        {
            public int dbcc_size;
            public int dbcc_devicetype;
            public int dbcc_reserved;
            public Guid dbcc_classguid;
            public short dbcc_name;
        }

        /// <summary>
        /// The serial port names whose name contains filter ("" lists all). Linux port names carry
        /// no description, so "USB" finds only names such as /dev/ttyUSB0, and "Bluetooth" or
        /// "mbed" find nothing.
        /// </summary>
        public static ArrayList getserialports(string filter)
        {
            ArrayList ports = new ArrayList();
            foreach (string name in SerialPort.GetPortNames())
            {
                if (name.IndexOf(filter, StringComparison.Ordinal) > -1)
                {
                    ports.Add(name);
                }
            }
            return ports;
        }

        /// <summary>Device-change notifications are a Windows service: none is registered here.</summary>
        public static IntPtr RegisterDeviceNotification(IntPtr hRecipient, IntPtr NotificationFilter, int Flags)
        {
            return IntPtr.Zero;
        }

        /// <summary>Space on the drive (mount) that holds directoryName; false if none is found.</summary>
        public static bool GetDiskFreeSpaceEx(string directoryName, out ulong freeBytesAvailable, out ulong totalNumberOfBytes, out ulong totalNumberOfFreeBytes)
        {
            freeBytesAvailable = 0;
            totalNumberOfBytes = 0;
            totalNumberOfFreeBytes = 0;
            string path = Path.GetFullPath(directoryName);
            DriveInfo found = null;
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                string root = drive.RootDirectory.FullName;
                if (path.StartsWith(root, StringComparison.Ordinal) && (found == null || root.Length > found.RootDirectory.FullName.Length) && drive.IsReady)
                {
                    found = drive;
                }
            }
            if (found == null)
            {
                return false;
            }
            freeBytesAvailable = (ulong)found.AvailableFreeSpace;
            totalNumberOfBytes = (ulong)found.TotalSize;
            totalNumberOfFreeBytes = (ulong)found.TotalFreeSpace;
            return true;
        }
    }
}
