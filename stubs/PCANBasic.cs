// Stand-in for PEAK's PCAN-Basic API (Peak.Can.Basic.PCANBasic, TPCANStatus): no CAN adapter is present here, so Initialize answers that no hardware was found.
// Its signatures use the PCAN types declared in src/error.cs, so this file is compiled into the program (linked from src/ZALRERIX.GPS.csproj), not into Stubs.dll.
namespace Peak.Can.Basic
{
    public enum TPCANStatus : uint
    {
        PCAN_ERROR_OK = 0x00000,
        PCAN_ERROR_QRCVEMPTY = 0x00020,
        PCAN_ERROR_ILLHW = 0x01400,
        PCAN_ERROR_INITIALIZE = 0x40000
    }

    public static class PCANBasic
    {
        public const byte PCAN_USBBUS1 = 0x51;

        /// <summary>Opens a channel: there is no PCAN hardware here.</summary>
        public static TPCANStatus Initialize(byte Channel, TPCANBaudrate Btr0Btr1, TPCANType HwType, uint IOPort, ushort Interrupt)
        {
            return TPCANStatus.PCAN_ERROR_ILLHW;
        }

        /// <summary>No channel can be initialized, so reading answers that.</summary>
        public static TPCANStatus Read(byte Channel, out TPCANMsg MessageBuffer, out TPCANTimestamp TimestampBuffer)
        {
            MessageBuffer = new TPCANMsg();
            TimestampBuffer = new TPCANTimestamp();
            return TPCANStatus.PCAN_ERROR_INITIALIZE;
        }

        public static TPCANStatus Write(byte Channel, ref TPCANMsg MessageBuffer)
        {
            return TPCANStatus.PCAN_ERROR_INITIALIZE;
        }

        public static TPCANStatus Uninitialize(byte Channel)
        {
            return TPCANStatus.PCAN_ERROR_INITIALIZE;
        }
    }
}
