// Enums and delegates of the program that are declared nowhere else (file type, write devices, autosteer switch, Raven products).
namespace ZALRERIX.GPS
{
    /// <summary>
    /// Result of the Win32 GetFileType call on a port handle.
    /// </summary>
    public enum FileType
    {
        FileTypeUnknown = 0,
        FileTypeDisk = 1,
        FileTypeChar = 2,
        FileTypePipe = 3,
        FileTypeRemote = 0x8000
    }

    /// <summary>
    /// Write devices (equipmentstruc.deviceWrite) past the setup list's 0..3 (none, cutout, serial,
    /// Bluetooth); LIBBRAINPLUS is also tested as a bit.
    /// </summary>
    public enum device
    {
        LIBBRAINPLUS = 4,
        LIBBRAINFINDER = 5
    }

    /// <summary>
    /// Special values of Setup.Autosteercomport besides COM numbers, -10 (Bluetooth) and -20 (TCP/IP).
    /// </summary>
    public enum Autosteerswitch
    {
        AGIO = -30
    }

    /// <summary>
    /// Bits of Raven.product: automatic (AO) and manual (MO) mode of each product.
    /// </summary>
    public enum product
    {
        Product1AO = 0x001,
        Product1MO = 0x002,
        Product2AO = 0x004,
        Product2MO = 0x008,
        Product3AO = 0x010,
        Product3MO = 0x020,
        Product4AO = 0x040,
        Product4MO = 0x080,
        Product5AO = 0x100,
        Product5MO = 0x200
    }

    public delegate void UpdateUIFromThreadDelegate(string msg);
    public delegate void UpdatePNLFromThreadDelegate(string msg);
}
