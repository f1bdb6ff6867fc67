// Stand-in for the SerialPortFixer snippet: the Windows registry fix it applies to a serial port has nothing to do under Mono, so Execute does nothing.
public static class SerialPortFixer
{
    public static void Execute(string portName)
    {
    }
}
