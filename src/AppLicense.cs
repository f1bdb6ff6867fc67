// Licence state of the program: key read from the registry, hardware id of this machine, version; no key is accepted, so the program runs in its trial mode.
using System;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

namespace ZALRERIX.GPS
{
    public static class AppLicense
    {
        /// <summary>
        /// The stored key: "0" when unregistered, "TRANSFER" when the licence was moved away
        /// (frmsetup writes HKCU\Software\&lt;appname&gt; "key").
        /// </summary>
        public static string key = readkey();
        public static string hwid = gethwid();
        public static string appversion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        public static string Firstname = "";
        public static string Lastname = "";

        /// <summary>
        /// Returns 1 for a valid licence key and 0 otherwise. This build holds no key check that
        /// could accept a key, so every key is answered 0 (unlicensed) and, with store set,
        /// nothing is stored.
        /// </summary>
        public static int checkkey(string checkedkey, bool store, string newkey)
        {
            return 0;
        }

        /// <summary>
        /// Forgets the key value read before and reads it again from the registry.
        /// </summary>
        public static void resetlicensereadval()
        {
            key = readkey();
        }

        /// <summary>
        /// Folder of the program's logs; nothing of the licence is logged, so it is not kept.
        /// </summary>
        public static void setlogpath(string path)
        {
        }

        /// <summary>
        /// HKCU\Software\&lt;appname&gt; value "key", else the same under HKLM, else "0".
        /// </summary>
        static string readkey()
        {
            try
            {
                string subkey = @"Software\" + Setup.appname;
                Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(subkey);
                if (rk == null) rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(subkey);
                if (rk != null)
                {
                    object val = rk.GetValue("key");
                    rk.Close();
                    if (val != null) return val.ToString();
                }
            }
            catch
            {
            }
            return "0";
        }

        /// <summary>
        /// An id of this machine: the machine name and the address of the first network
        /// interface that has one, hashed, as four groups of four hex digits.
        /// </summary>
        static string gethwid()
        {
            string id = Environment.MachineName;
            try
            {
                foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
                {
                    string mac = ni.GetPhysicalAddress().ToString();
                    if (ni.NetworkInterfaceType != NetworkInterfaceType.Loopback && mac.Length > 0)
                    {
                        id += mac;
                        break;
                    }
                }
            }
            catch
            {
            }
            byte[] hash;
            using (MD5 md5 = MD5.Create())
            {
                hash = md5.ComputeHash(Encoding.UTF8.GetBytes(id));
            }
            string hex = BitConverter.ToString(hash, 0, 8).Replace("-", "");
            return hex.Substring(0, 4) + "-" + hex.Substring(4, 4) + "-" + hex.Substring(8, 4) + "-" + hex.Substring(12, 4);
        }
    }
}
