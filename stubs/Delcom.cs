// Stand-in for the wrapper of Delcom's USB I/O DLL (class Delcom): no Delcom device is present here, so opening returns 0 and packets fail.
using System.Text;

public class Delcom
{
    public struct PacketStructure
    {
        public byte Recipient;
        public byte DeviceModel;
        public byte MajorCmd;
        public byte MinorCmd;
        public byte DataLSB;
        public byte DataMSB;
        public short Length;
    }

    /// <summary>The handle of the named device, or 0 when it cannot be opened (always here).</summary>
    public static int DelcomOpenDevice(StringBuilder NameString, int Mode)
    {
        return 0;
    }

    public static int DelcomCloseDevice(int DeviceHandle)
    {
        return 0;
    }

    /// <summary>Sends a packet and reads the answer; non-zero on failure (always here: no device).</summary>
    public static int DelcomSendPacket(int DeviceHandle, ref PacketStructure PacketOut, out PacketStructure PacketIn)
    {
        PacketIn = new PacketStructure();
        return 1;
    }
}
