// Stand-in for the HexEncoding sample class: writes bytes as hexadecimal text.
using System.Text;

public static class HexEncoding
{
    /// <summary>Two upper-case hex digits per byte, no separators: {0x0A, 0xFF} gives "0AFF".</summary>
    public static string ToString(byte[] bytes)
    {
        StringBuilder hex = new StringBuilder(bytes.Length * 2);
        foreach (byte b in bytes)
        {
            hex.Append(b.ToString("X2"));
        }
        return hex.ToString();
    }
}
