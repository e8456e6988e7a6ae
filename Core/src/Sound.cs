/*
 * Maps short event codes to WAV file paths and plays them through SoundPlayer without waiting for
 * playback to end. The static constructor sets the default paths, mostly under the system Media
 * folder. The alert and announcement paths can be saved to a per-user binary file and read back
 * from it. The save and load methods share that file's layout: a fixed marker string, then the two
 * paths in the same order.
 */
using System;
using System.IO;
using System.Media;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Core
{
    public sealed class Sound
    {

        [DllImport("winmm.dll", EntryPoint = "PlaySound")]
        private static extern bool PlaySound(string fname, IntPtr handle, SoundFlags flag);
        static readonly string Root;
        public static string MarketOpenSound;
        public static string MarketPreCloseSound;
        public static string AlertSound;
        public static string AnnouncementSound;
        public static readonly string BeepSound;
        public static string OrderCompletedSound;

        static readonly string FilePath;

        static Sound()
        {
            // Root ends in a backslash, so each file name is appended to it directly.
            Root = Environment.ExpandEnvironmentVariables("%SystemRoot%") + @"\Media\";
            MarketOpenSound = Root + "notify.wav";
            MarketPreCloseSound = Root + "Windows XP Ringin.wav";
            AlertSound = Root + "tada.wav";
            AnnouncementSound = Root + "chimes.wav";
            BeepSound = Application.StartupPath + @"\beep.wav";
            OrderCompletedSound = Root + "Alarm01.wav";

            FilePath = LoginManager.UserPath + "\\Dnuostsuc.dat";
            // Creating the user folder here lets SaveSoundFilePath open its file there without a
            // missing-directory error.
            if (!Directory.Exists(LoginManager.UserPath))
                Directory.CreateDirectory(LoginManager.UserPath);
            FilePath = LoginManager.UserPath + "\\Dnuostsuc.dat";
        }

        //파일 경로를 로딩한다.
        public static void LoadSoundFilePath()
        {
            if (!File.Exists(FilePath))
                return;
            try
            {
                using (FileStream dfs = new FileStream(FilePath, FileMode.Open, FileAccess.Read))
                using (BinaryReader reader = new BinaryReader(dfs))
                {
                    // A file that lacks the marker is ignored, so the defaults stay. A truncated
                    // file is swallowed by the catch, but if only the second read fails,
                    // AlertSound has already been replaced.
                    if (reader.ReadString() != "COUMAR01289438756")
                        return;
                    AlertSound = reader.ReadString();
                    AnnouncementSound = reader.ReadString();
                }
            }
            catch { }
        }

        //파일에 경로를 저장한다.
        public static void SaveSoundFilePath()
        {
            // FileMode.Create truncates any existing file. Exceptions here reach the caller.
            using (FileStream dfs = new FileStream(FilePath, FileMode.Create, FileAccess.Write))
            using (BinaryWriter writer = new BinaryWriter(dfs))
            {
                writer.Write("COUMAR01289438756");
                writer.Write(AlertSound);
                writer.Write(AnnouncementSound);
            }
        }

        public static bool Play(string toWhom)
        {
            string Sound;
            // Unknown codes give an empty path, which fails the check below. For example,
            // Play("XX") returns false.
            switch (toWhom)
            {
                case "MO": Sound = MarketOpenSound; break;
                case "MPC": Sound = MarketPreCloseSound; break;
                case "AL": Sound = AlertSound; break;
                case "AN": Sound = AnnouncementSound; break;
                case "ORDCOMPLETED": Sound = OrderCompletedSound; break;
                default: Sound = ""; break;
            }

            try
            {
                // The match is case-sensitive, so a path ending in ".WAV" returns false.
                if (!Sound.EndsWith(".wav"))
                    return false;

                return SoundEffect(Sound);
            }
            catch
            {
                return false;
            }
        }

        public static bool SoundEffect(string sndFileName)
        {
            try
            {
                SoundPlayer player = new SoundPlayer(sndFileName);
                // Loaded here, so a missing or bad file fails in this try (Mono's Play loads it on
                // a pool thread, where the failure ends the program).
                player.Load();
                // True means the file loaded and playback started, not that it finished.
                player.Play();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }
}
