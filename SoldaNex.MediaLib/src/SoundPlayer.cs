/*
 * Plays a sound file through the Windows winmm PlaySound function after checking that the file
 * exists.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;

namespace SoldaNex.MediaLib
{
    public class SoundPlayer
    {
        //==================播放WAV声音需要的API申明===================
        [Flags]
        private enum PlaySoundFlags : int
        {
            SND_SYNC = 0,
            SND_ASYNC = 1,
            SND_NODEFAULT = 0x2,
            SND_MEMORY = 0x4,
            SND_LOOP = 0x8,
            SND_NOSTOP = 0x10,
            SND_NOWAIT = 0x2000,
            SND_ALIAS = 0x10000,
            SND_ALIAS_ID = 0x110000,
            SND_FILENAME = 0x20000,
            SND_RESOURCE = 0x40004
        }

        [DllImport("winmm")]
        private static extern bool PlaySound(string szSound, IntPtr hMod, PlaySoundFlags flags);

        /// <summary>
        /// Returns false for a missing path without calling PlaySound; otherwise returns
        /// PlaySound's own result.
        /// </summary>
        public static bool Play(string soundFile)
        {
            if (!File.Exists(soundFile))
            {
                return false;
            }

            // SND_ASYNC makes the call return once playback starts rather than when it ends;
            // SND_FILENAME makes szSound a file path.
            return PlaySound(soundFile, IntPtr.Zero, PlaySoundFlags.SND_FILENAME | PlaySoundFlags.SND_ASYNC);
        }
    }
}
