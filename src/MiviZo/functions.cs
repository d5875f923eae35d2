/*
 * SearchFilter carries sort keys and optional criteria, and WorkSettings keeps alarm settings and
 * plays the alarm sounds. WorkSettings stores a PlayOk flag and a 4×3 grid of boolean flags as one
 * '#'-joined string in a database row. It also plays, installs and deletes two sound files kept
 * under AppDirectory/SettingText06, beeping through the console when a file is absent or playback
 * throws. Errors stays null until Read runs or it is assigned, and Save depends on it being set.
 * Every play method shares the one static Wplayer, so a new sound replaces whatever is playing.
 */
using System;
using System.IO;
using System.Drawing.Imaging;
using System.Security;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Threading;
using System.Management;
using WMPLib;
using App.Config;
using App.Database;
using System.Data.Odbc;
using System.Data.SqlClient;

namespace MiviZo
{
    /// <summary>
    /// Holds sort keys and optional criteria; nullable members can stay unset, while
    /// DebtorCreditorState and ReceiveType default to 0.
    /// </summary>
    public class SearchFilter
    {
        public String Sort1 { get; set; }
        public Boolean SortAsc1 { get; set; }
        public String Sort2 { get; set; }
        public Boolean SortAsc2 { get; set; }
        public DateTime? DateFrom { get; set; }
        public DateTime? DateTo { get; set; }
        public Boolean? Status { get; set; }
        public String Type { get; set; }

        public Int32 DebtorCreditorState { get; set; }
        public Int32? PersonID { get; set; }
        public Int32? PersonGroupID { get; set; }
        public String GroupName { get; set; }
        public String PersonType { get; set; }
        public Int32? BankID { get; set; }
        public Int32? BankID2 { get; set; }
        public Int32? CostTypeID { get; set; }
        public Int32? IncomeTypeID { get; set; }
        public Int32? ServiceTypeID { get; set; }
        public Int32? SectionID { get; set; }
        public String State { get; set; }
        public Int32? SportID { get; set; }
        public Int32? ClassID { get; set; }
        public Int32? PersonClassID { get; set; }
        public Int32? FormingID { get; set; }
        public Int32? MemberID { get; set; }
        public Int32? CoachID { get; set; }
        public Int32? HomeID { get; set; }
        public String HomeState { get; set; }
        public String HomeBlock { get; set; }
        public Int32? TenantID { get; set; }
        public Int32? OwnerID { get; set; }
        public Boolean? IsPaid { get; set; }
        public Boolean? IsReceived { get; set; }
        public String PenaltyRewardType { get; set; }
        public Int32? FactorID { get; set; }
        public String FactorType { get; set; }
        public Int32? GameTypeID { get; set; }
        public Boolean? GameAvailable { get; set; }
        public Int32? GameID { get; set; }
        public Int32? ProductID { get; set; }
        public Int32? ServiceID { get; set; }
        public Int32 ReceiveType { get; set; }
        public Int32? BodyRecordTypeID { get; set; }
        public Int32? DietTypeID { get; set; }
        public Int32? DietID { get; set; }
        public Int32? PracticeTypeID { get; set; }
        public Int32? PracticeID { get; set; }
        public Int32? GroupID { get; set; } 
        public Int32? InfoTypeID { get; set; }
    }

    public class WorkSettings
    {
        public const string OkFileName = "ok_alarm.mp3";
        public const string ErrorFileName = "er_alarm.mp3";
        private static Boolean playOk;
        /// <summary>
        /// Grid of 4 rows × 3 columns, filled in row-major order by Read and written back in the
        /// same order by Save.
        /// </summary>
        private static Boolean[,] errors;

        public static Boolean PlayOk
        {
            get { return WorkSettings.playOk; }
            set { WorkSettings.playOk = value; }
        }

        public static Boolean[,] Errors
        {
            get { return WorkSettings.errors; }
            set { WorkSettings.errors = value; }
        }

        /// <summary>
        /// Opens the connection, reads one string, and closes the connection before parsing. A null
        /// result makes Split throw, and any token other than "True" or "False" makes Boolean.Parse
        /// throw FormatException.
        /// </summary>
        public static void Read()
        {
            ValdaLor.Code.Utils.OpenConnection();
            var str = (String)DatabaseHelper.QueryScalar(Settings.WorkSettings);
            DatabaseHelper.MainConnection.Close();
            

            var t = new Char[] { '#' };
            var tt = str.Split(t);

            PlayOk = Boolean.Parse(tt[0]);

            Errors = new Boolean[4, 3];
            // The tokens after the first fill the grid in row-major order: token 1 goes to [0,0],
            // token 4 to [1,0], and token 12 to [3,2]. A 14th token would give j = 4 and throw
            // IndexOutOfRangeException. Fewer tokens leave the remaining cells false.
            for (Int32 i = 1; i < tt.Length; i++)
            {
                var j = (i - 1) / 3;
                var k = (i - 1) % 3;

                Errors[j, k] = Boolean.Parse(tt[i]);
            }
        }

        /// <summary>
        /// Builds the PlayOk value and then all 12 flags in row-major order, joined by '#', which
        /// gives 13 tokens in the layout Read parses. Boolean.ToString yields "True" or "False",
        /// which Boolean.Parse accepts. A null Errors throws at GetUpperBound.
        /// </summary>
        public static void Save()
        {
            var str = PlayOk.ToString();
            var er = Errors;
            var row = er.GetUpperBound(0);
            var column = er.GetUpperBound(1);

            for (int i = er.GetLowerBound(0); i <= row; i++)
            {
                for (int j = er.GetLowerBound(1); j <= column; j++)
                {
                    var e = er[i, j];
                    str += "#" + e.ToString();
                }
            }


            ValdaLor.Code.Utils.OpenConnection();
            // The joined flags go to the row Read reads.
            OleDbCommand cmd = new OleDbCommand("UPDATE ItemsInformation SET ItemName = ? WHERE ItemID = 140", DatabaseHelper.MainConnection);
            // OleDb binds '?' placeholders by position, so the parameter name has no effect on
            // matching.
            cmd.Parameters.AddWithValue("@ItemName", str);
            cmd.ExecuteNonQuery();
            DatabaseHelper.MainConnection.Close();
        }

        /// <summary>
        /// One player instance is shared by every play and stop call, so setting URL for one alarm
        /// cuts off the other.
        /// </summary>
        public static WindowsMediaPlayer Wplayer = new WMPLib.WindowsMediaPlayerClass();

        public static void StopAlarm()
        {
            Wplayer.controls.stop();
        }

        /// <summary>
        /// Any failure while setting the URL or starting playback is swallowed, so a bad path plays
        /// nothing and reports nothing.
        /// </summary>
        public static void PlayAlarm(String path)
        {
            try
            {
                Wplayer.URL = path;
                Wplayer.controls.play();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Plays ok_alarm.mp3 from the configured sound folder. If the file is missing or playback
        /// throws, it falls back to a single 2000 Hz beep lasting half a second, which blocks the
        /// calling thread.
        /// </summary>
        public static void PlayOkAlarm()
        {
            var file = Path.Combine(Path.Combine(ClubConfiguration.AppDirectory, ClubConfiguration.SettingText06), OkFileName);
            try
            {
                if (File.Exists(file))
                {
                    Wplayer.URL = file;
                    Wplayer.controls.play();
                }
                else
                {
                    Console.Beep(2000, 500);
                }
            }
            catch
            {
                Console.Beep(2000, 500);
            }
        }

        /// <summary>
        /// Uses the same fallback scheme as PlayOkAlarm, but the fallback is three 1000 Hz beeps of
        /// 700 ms with 300 ms pauses. That holds the calling thread for about 2.7 seconds.
        /// </summary>
        public static void PlayErrorAlarm()
        {
            var file = Path.Combine(Path.Combine(ClubConfiguration.AppDirectory, ClubConfiguration.SettingText06), ErrorFileName);
            try
            {
                if (File.Exists(file))
                {
                    Wplayer.URL = file;
                    Wplayer.controls.play();
                }
                else
                {
                    Console.Beep(1000, 700);
                    Thread.Sleep(300);
                    Console.Beep(1000, 700);
                    Thread.Sleep(300);
                    Console.Beep(1000, 700);
                }
            }
            catch
            {
                Console.Beep(1000, 700);
                Thread.Sleep(300);
                Console.Beep(1000, 700);
                Thread.Sleep(300);
                Console.Beep(1000, 700);
            }
        }

        /// <summary>
        /// Removes the installed sound so the beep fallback applies afterwards. Delete failures are
        /// ignored, so the file may remain.
        /// </summary>
        public static void DeleteOkAlarm()
        {
            var file = Path.Combine(Path.Combine(ClubConfiguration.AppDirectory, ClubConfiguration.SettingText06), OkFileName);
            try
            {
                if (File.Exists(file))
                {
                    File.Delete(file);
                }
            }
            catch
            {
            }
        }

        public static void DeleteErrorAlarm()
        {
            var file = Path.Combine(Path.Combine(ClubConfiguration.AppDirectory, ClubConfiguration.SettingText06), ErrorFileName);
            try
            {
                if (File.Exists(file))
                {
                    File.Delete(file);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Copies the chosen file to the fixed name, replacing any existing one, so the play
        /// methods pick it up. Copy failures are swallowed and leave the previous file in place.
        /// </summary>
        public static void AddOkAlarm(String path)
        {
            var file = Path.Combine(Path.Combine(ClubConfiguration.AppDirectory, ClubConfiguration.SettingText06), OkFileName);
            try
            {
                File.Copy(path, file, true);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Mirrors AddOkAlarm for er_alarm.mp3, with the same overwrite and silent-failure
        /// behaviour.
        /// </summary>
        public static void AddErrorAlarm(String path)
        {
            var file = Path.Combine(Path.Combine(ClubConfiguration.AppDirectory, ClubConfiguration.SettingText06), ErrorFileName);
            try
            {
                File.Copy(path, file, true);
            }
            catch
            {
            }
        }
    }
}
