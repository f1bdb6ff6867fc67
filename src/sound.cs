using System;
using System.Runtime.InteropServices;

namespace ZALRERIX.GPS
    {
    /// <summary>
    /// All state is static, so the throttle is shared by every caller and instances carry nothing.
    /// </summary>
    public class sound
        {
        static DateTime lastsound=DateTime.Now;
        static int lastdirection = 0;
		// Import PlaySound API function. 
		// A staic member of PlaySound from winmm.dll. (Not Sound.dll).
		[DllImport("winmm.dll", SetLastError = true)]
		static extern bool PlaySound(string pszSound, IntPtr hMod, SoundFlags sf);

		/// <summary>
		/// Flags that alter the presention of a sound
		/// </summary>
		[Flags]
		public enum SoundFlags : int
		{
			//synchronous playback of a sound event
			SND_SYNC = 0x00000000,

			//asynchronous playback of a sound event
			SND_ASYNC = 0x00000001,

			//Do not play a default sound
			SND_NODEFAULT = 0x00000002,

			//pszSound points to a memory file with RIFF header.
			SND_MEMORY = 0x00000004,
            // Play the sound over and over
            SND_LOOP = 0x00000008,

			//Do not stop a sound that is already playing
			SND_NOSTOP = 0x00000010,

			//Return immediatly if the sound driver is busy
			SND_NOWAIT = 0x00002000,

			//pszSound parameter is a sound alias
			//May be combined with other flags with the OR operator
			SND_ALIAS = 0x00010000,

			//pszSound is a predefined sound identifier
			SND_ALIAS_ID = 0x00110000,

			//pszSound points to a filename
			SND_FILENAME = 0x00020000,

			//pszSound is a resource identifier
			SND_RESOURCE = 0x00040004
            
		}
        public sound ()
            {

           }



        /// <summary>
        /// A direction of 2 plays the right sound and any other value plays the left. The "1" files
        /// are chosen when the absolute value of Draw2D.navbarfields is above 3.
        /// </summary>
        public static void playsoundfordirection (int direction)
            {
            int WAVE_SNDALIAS = 0;
            try
                {



                int speed = System.Math.Abs (Draw2D.navbarfields);
                TimeSpan ts = DateTime.Now - lastsound;
                // Don't play sound too fast or same direction too often
                if (ts.TotalSeconds > Setup.soundupdate || (lastdirection != direction && ts.TotalSeconds>3))
                    {
                    // The clock and direction are updated before the file check, so a missing wave
                    // file still restarts the wait.
                    lastsound = DateTime.Now;
                    lastdirection = direction;
                    string stemp = "";
                    if (direction == 2)
                        { // right
                        if (speed > 3)
                            {
                            stemp = System.Windows.Forms.Application.StartupPath + "\\right1.wav";
                            }
                        else
                            {
                            stemp = System.Windows.Forms.Application.StartupPath + "\\right.wav";
                            }

                        }
                    else
                        { //left
                        if (speed > 3)
                            {
                            stemp = System.Windows.Forms.Application.StartupPath + "\\left1.wav";
                            }
                        else
                            {
                            stemp = System.Windows.Forms.Application.StartupPath + "\\left.wav";
                            }
                        }

                    // A missing file is skipped with no message. SND_ASYNC returns at once, and a
                    // new call without SND_NOSTOP cuts off a sound still playing.
                    if (System.IO.File.Exists (stemp))
                        {
                        // Play sound my way
                        if (!PlaySound (stemp, IntPtr.Zero, SoundFlags.SND_ASYNC | SoundFlags.SND_FILENAME))
                            System.Diagnostics.Debug.WriteLine ("Unable to find specified sound file or default Windows sound:" +
                                            stemp);
                        }
                    }
                
                }
            catch
                {
                // Catch the error
                WAVE_SNDALIAS = Marshal.GetLastWin32Error ();
                if (WAVE_SNDALIAS != 0)
                {
                    System.Diagnostics.Debug.WriteLine ("Error " + WAVE_SNDALIAS.ToString (), "PlaySound() failed");
                    error.log ("Error " + WAVE_SNDALIAS.ToString () + "\nPlaySound() failed");
                }
                }

            }
        }
    }
