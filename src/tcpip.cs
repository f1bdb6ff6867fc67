// TCP/IP client that reads NMEA text from a GPS served over the network (GPS port setting -20).
using System;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ZALRERIX.GPS
{
    /// <summary>
    /// The received text as it came off the socket; a chunk may hold several sentences or part of
    /// one (frmmain.ProcessGPSData joins them).
    /// </summary>
    public class TcpIpDataReceivedEventArgs : EventArgs
    {
        public string Buffer;

        public TcpIpDataReceivedEventArgs(string buffer)
        {
            Buffer = buffer;
        }
    }

    /// <summary>
    /// Connects to host:port and raises OnRead on a background thread for every chunk received,
    /// until the server closes the link or CloseClient is called.
    /// </summary>
    public class tcpip
    {
        public bool Connected = false;
        public event EventHandler<TcpIpDataReceivedEventArgs> OnRead;
        TcpClient client;

        public void StartClient(string host, int port)
        {
            try
            {
                client = new TcpClient();
                client.Connect(host, port);
                Connected = true;
                Thread readthread = new Thread(ReadLoop);
                readthread.IsBackground = true;
                readthread.Start(client);
            }
            catch (Exception ex)
            {
                Connected = false;
                error.log("tcpip.StartClient(" + host + ", " + port + ") " + ex.Message);
            }
        }

        void ReadLoop(object state)
        {
            TcpClient myclient = (TcpClient)state;
            byte[] buf = new byte[1024];
            try
            {
                NetworkStream ns = myclient.GetStream();
                int n = ns.Read(buf, 0, buf.Length);
                while (n > 0)
                {
                    EventHandler<TcpIpDataReceivedEventArgs> handler = OnRead;
                    if (handler != null) handler(this, new TcpIpDataReceivedEventArgs(Encoding.ASCII.GetString(buf, 0, n)));
                    n = ns.Read(buf, 0, buf.Length);
                }
            }
            catch (Exception ex)
            {
                // A read broken by CloseClient is expected and not logged.
                if (Connected && myclient == client) error.log("tcpip read " + ex.Message);
            }
            if (myclient == client) Connected = false;
        }

        public void CloseClient()
        {
            Connected = false;
            if (client != null) client.Close();
            client = null;
        }
    }
}
