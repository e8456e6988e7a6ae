/*
 * Uses a compressed date file under the all-users path to decide when to reset the scrip master
 * version, and also offers resets of local settings and deletion of old trace files.
 * CleanUpResetMaster compares LastTDate with the date read from the file by LoadLastHistoryDate.
 * ResetMasterVer resets the version and then rewrites the file through SaveCleanUpDate. Both date
 * checks parse LastTDate in yyyyMMdd form through ConvertDt.
 */
using System;
using System.IO;
using System.Linq;
using X.Pack;
using Prog.Properties;

namespace Prog
{
    // ReSharper disable once InconsistentNaming
    public class CleanUp
    {
        #region File storage paths
        // ReSharper disable once StringLiteralTypo
        static readonly string Cleanupfilepath = Core.LoginManager.AllUsersPath + @"\CleanUpDate.dat";
        /// <summary>
        /// Evaluated once, when the class is first used, so later changes to LTDatePart are not
        /// picked up.
        /// </summary>
        static readonly string LastTDate = Core.LoginManager.LTDatePart;
        /// <summary>
        /// An empty string after a failed read, which makes the parse in CleanUpResetMaster fail
        /// and forces a reset.
        /// </summary>
        static string _clUpDateFromLocal;
        #endregion

        #region Set back master if date is later than 14 days
        public static void CleanUpResetMaster()
        {
            try
            {
                // Parsed before the file check, so a malformed LastTDate throws into the catch and
                // skips the reset entirely.
                var cDate = ConvertDt(LastTDate);
                if (!File.Exists(Cleanupfilepath))
                {
                    ResetMasterVer(LastTDate);
                }
                else
                {
                    LoadLastHistoryDate();
                    DateTime fileDate;
                    if (!DateTime.TryParseExact(_clUpDateFromLocal, "yyyyMMdd", null,
                        System.Globalization.DateTimeStyles.None, out fileDate))
                    {
                        ResetMasterVer(LastTDate);
                        return;
                    }
                    // Whole days between the two dates: a gap of 15 resets, a gap of 14 does not,
                    // and a stored date later than LastTDate gives a negative count and no reset.
                    var cStapm = (cDate - fileDate).Days;
                    if (cStapm > 14)
                    {
                        ResetMasterVer(LastTDate);
                    }
                }                
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write("CleanUp Master " + ex);
            }
        }

        /// <summary>
        /// Saving after the reset makes the next 14-day window count from LastTDate.
        /// </summary>
        private static void ResetMasterVer(string lastTDate)
        {
            SDManager.ResetScripMasterVersion();
            SaveCleanUpDate(lastTDate);
        }
        #endregion

        #region Load and save clean Up Date form File

        private static void LoadLastHistoryDate()
        {
            if (File.Exists(Cleanupfilepath))
            {
                using (var fileStream = new FileStream(Cleanupfilepath, FileMode.Open, FileAccess.Read))
                {
                    try
                    {
                        // Expects a 4-byte length followed by that many compressed bytes, the
                        // layout SaveCleanUpDate writes.
                        var binaryReader = new BinaryReader(fileStream);
                        var length = binaryReader.ReadInt32();
                        _clUpDateFromLocal = Compression.Decompress(binaryReader.ReadBytes(length));
                    }
                    catch
                    {
                        _clUpDateFromLocal = "";
                    }
                }
            }
        }

        private static void SaveCleanUpDate(string lastTDate)
        {
            // FileMode.Create truncates any existing file before writing; write errors are
            // swallowed, leaving whatever was written.
            using (var fileStream = new FileStream(Cleanupfilepath, FileMode.Create, FileAccess.Write))
            {
                try
                {
                    var binaryWriter = new BinaryWriter(fileStream);
                    var data = Compression.Compress(lastTDate);
                    binaryWriter.Write(data.Length);
                    binaryWriter.Write(data);
                    binaryWriter.Flush();
                }
                catch (Exception)
                {
                }
            }
        }

        //! converting DateTime String in "yyyyMMdd" form
        private static DateTime ConvertDt(string lastTDate)
        {
            return DateTime.ParseExact(lastTDate, "yyyyMMdd", null);
        }
        #endregion

        #region Reseting local Settings
        public static void ClearLocalPositionPersistence()
        {
            // Restores every setting in Settings.Default to its default value.
            Settings.Default.Reset();
        }
        #endregion

        #region Delete Old Trace Lloader Files
        public static void ClearTraceFiles()
        {
            try
            {
                // Keeps only names without directory or extension, so the date can be cut after
                // the six-character "Trace-" prefix.
                var files = Directory.GetFiles(Core.LoginManager.AllUsersPath, "T*.txt").Select(filename=>Path.GetFileNameWithoutExtension(filename)).ToArray();
                //! 7 Days Fomat                      

                var dtmaxdays = ConvertDt(LastTDate);                
                // Cutoff is seven days before LastTDate at midnight; with LastTDate on day 10,
                // files dated day 3 or earlier are removed.
                dtmaxdays = dtmaxdays.AddDays(-7);

                for (int index = 0; index < files.Length; index++)
                {
                    if (files[index].StartsWith(@"Trace-"))
                    {
                        var dateString = files[index].Substring(6);
                        DateTime filedate;
                        // The result is not checked: if no format matches, filedate stays
                        // DateTime.MinValue, which is below the cutoff, so that file is deleted as
                        // well.
                        DateTime.TryParseExact(dateString, 
                            new[] { "d-M-yyyy", "dd-MM-yyyy", "dd-MMM-yyyy", "dd-MM-yy" }, 
                            null, 
                            System.Globalization.DateTimeStyles.None, out filedate);

                        //! Delete TRace Files
                        if (filedate <= dtmaxdays)
                        {
                            // The path is rebuilt from the date part, so the existence check finds
                            // only a file whose name matches the "Trace-" form exactly.
                            var tPath = Core.LoginManager.AllUsersPath + @"\Trace-" + dateString + ".txt";
                            if (File.Exists(tPath))
                            {
                                File.Delete(tPath);
                            }                            
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                // Any failure, such as an unreadable directory or a bad LastTDate, stops the loop
                // and is only logged.
                AppLogs.Logs.Write("Clear Trace Files " + ex);
            }
        }
        #endregion

    }
}
