// Stand-in for 32feet.NET 3.x (InTheHand.*), the Bluetooth library: this machine has no Bluetooth radio, so there is no radio, discovery finds nothing and pairing fails.
using System;
using System.IO;
using System.Windows.Forms;
using InTheHand.Net.Sockets;

namespace InTheHand.Net
{
    /// <summary>A Bluetooth device address (48 bits).</summary>
    public class BluetoothAddress
    {
        private readonly long address;

        public BluetoothAddress(long address)
        {
            this.address = address;
        }

        public long ToInt64()
        {
            return address;
        }

        public override string ToString()
        {
            return address.ToString("X12");
        }
    }
}

namespace InTheHand.Net.Bluetooth
{
    public enum RadioMode
    {
        PowerOff,
        Connectable,
        Discoverable
    }

    public enum Manufacturer
    {
        Unknown = 0xFFFF
    }

    /// <summary>The local Bluetooth radio: there is none here.</summary>
    public class BluetoothRadio
    {
        private BluetoothRadio()
        {
        }

        public static bool IsSupported
        {
            get { return false; }
        }

        /// <summary>The first radio, or null when there is none (always here).</summary>
        public static BluetoothRadio PrimaryRadio
        {
            get { return null; }
        }

        public string Name { get; private set; }
        public BluetoothAddress LocalAddress { get; private set; }
        public Manufacturer Manufacturer { get; private set; }
        public RadioMode Mode { get; private set; }
        public Manufacturer SoftwareManufacturer { get; private set; }
    }

    public static class BluetoothService
    {
        /// <summary>The Serial Port Profile service class.</summary>
        public static readonly Guid SerialPort = new Guid("00001101-0000-1000-8000-00805F9B34FB");
    }

    public static class BluetoothSecurity
    {
        /// <summary>Pairing needs a radio, so it always fails here.</summary>
        public static bool PairRequest(BluetoothAddress device, string pin)
        {
            return false;
        }
    }
}

namespace InTheHand.Net.Sockets
{
    /// <summary>A device found by discovery (none are found here).</summary>
    public class BluetoothDeviceInfo
    {
        public string DeviceName { get; private set; }
        public BluetoothAddress DeviceAddress { get; private set; }
        public bool Authenticated { get; private set; }
    }

    /// <summary>A Bluetooth socket client: without a radio it never connects.</summary>
    public class BluetoothClient : IDisposable
    {
        public bool Connected
        {
            get { return false; }
        }

        /// <summary>Connecting needs a radio, so it always fails here.</summary>
        public void Connect(BluetoothAddress address, Guid service)
        {
            throw new PlatformNotSupportedException("No Bluetooth radio is present.");
        }

        /// <summary>Devices in range: none without a radio.</summary>
        public BluetoothDeviceInfo[] DiscoverDevicesInRange()
        {
            return new BluetoothDeviceInfo[0];
        }

        public Stream GetStream()
        {
            throw new InvalidOperationException("The Bluetooth client is not connected.");
        }

        public void Close()
        {
        }

        public void Dispose()
        {
            Close();
        }
    }
}

namespace InTheHand.Windows.Forms
{
    /// <summary>The device picker: with no radio there is nothing to pick, so it returns Cancel.</summary>
    public class SelectBluetoothDeviceDialog
    {
        public BluetoothDeviceInfo SelectedDevice { get; private set; }

        public DialogResult ShowDialog()
        {
            return DialogResult.Cancel;
        }
    }
}
