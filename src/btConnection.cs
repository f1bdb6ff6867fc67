// One Bluetooth serial link (GPS, equipment, autosteer or weather) over the 32feet BluetoothClient.
using System;
using System.Text;
using InTheHand.Net.Sockets;

namespace ZALRERIX.GPS
{
    /// <summary>
    /// A link counts as live when _btSok is connected and _BTStatus is Listening (BTS.*IsConnected).
    /// Without a Bluetooth radio the socket never connects, so nothing is sent.
    /// </summary>
    public class btConnection
    {
        public btType _btType;
        public BluetoothClient _btSok;
        public btStatus _BTStatus = btStatus.Disconnected;
        public bool _btCancel = false;     // set by Cancel: the link is not to be reconnected

        public btConnection(btType type)
        {
            _btType = type;
        }

        /// <summary>
        /// The main window reads the links itself (frmmain.btReader), so the parent is not kept.
        /// </summary>
        public static void SetParent(frmmain parent)
        {
        }

        /// <summary>
        /// Writes the text to the link; does nothing while it is not connected.
        /// </summary>
        public void SendMessage(string msg)
        {
            if (_btSok == null || !_btSok.Connected) return;
            try
            {
                byte[] data = Encoding.ASCII.GetBytes(msg);
                _btSok.GetStream().Write(data, 0, data.Length);
            }
            catch (Exception ex)
            {
                error.log("btConnection.SendMessage(" + _btType + ") " + ex.Message);
                KillConnection();
            }
        }

        public void Cancel()
        {
            _btCancel = true;
        }

        /// <summary>
        /// Closes the socket and marks the link disconnected.
        /// </summary>
        public void KillConnection()
        {
            try
            {
                if (_btSok != null) _btSok.Close();
            }
            catch
            {
            }
            _btSok = null;
            _BTStatus = btStatus.Disconnected;
        }

        /// <summary>
        /// Makes a cancelled link ready to be queued for connecting again.
        /// </summary>
        public void Reset()
        {
            _btCancel = false;
            _BTStatus = btStatus.Disconnected;
        }
    }
}
