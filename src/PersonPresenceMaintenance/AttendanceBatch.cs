/*
 * Reads and maintains club data over the shared OleDb connection
 * App.Database.DatabaseHelper.MainConnection. It loads people into MiviZo.Person objects, upgrades
 * the database in a fixed order, decides whether a date is a non-working day, fills two form
 * controls from a service record and assembles a message text. The SQL texts, column names and
 * compared literals all come from Resources2.StringTable.Lookup by integer keys computed inline,
 * so the code shows only the shape of each query. LoadPersons and UpgradeDatabase call
 * Utils.OpenConnection at the start and close MainConnection at the end. MigrateDeviceSettings and
 * RepairTables use MainConnection without opening it, and IsHoliday goes through
 * ComboHelpers.ControlHelpers.OpenIfClosed and CloseIfOpened.
 */
using System;
using System.Windows.Forms;

namespace PersonPresenceMaintenance
{
    internal partial class AttendanceBatch : App.Database.DatabaseHelper
    {
        // Üye listesini okuyan ve Person sınıfına dönüştüren fonksiyon
        public static System.Collections.Generic.List<MiviZo.Person> LoadPersons()
        {
            // Builds one Person per row of the result, in reader order; an empty result gives an
            // empty list, and the method never returns null.
            System.Collections.Generic.List<MiviZo.Person> retList = new System.Collections.Generic.List<MiviZo.Person>();

            {
                // OpenConnection is called before any command runs on MainConnection, and this
                // method closes MainConnection itself, so after a normal return the connection is
                // closed.
                ValdaLor.Code.Utils.OpenConnection();
                string query = Resources2.StringTable.Lookup(651865786 ^ 651763192);

                System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(query, App.Database.DatabaseHelper.MainConnection);
                System.Data.OleDb.OleDbDataReader oleDbDataReader = cmd.ExecuteReader();

                while (oleDbDataReader.Read())
                {
                    // Sex stays an empty string unless the code column equals one of the two
                    // looked-up codes; any other value leaves it empty.
                    string gender = "";
                    string genderCode = oleDbDataReader[Resources2.StringTable.Lookup(1508667372 ^ 1508891654)].ToString();
                    if (genderCode == Resources2.StringTable.Lookup(1327501961 ^ 1327736457))
                    {
                        gender = Resources2.StringTable.Lookup(961115649 ^ 961200659);
                    }
                    else if (genderCode == Resources2.StringTable.Lookup(964503126 ^ 964596318))
                    {
                        gender = Resources2.StringTable.Lookup(unchecked(-(857769538)) ^ -857944672);
                    }

                    MiviZo.Person person = new MiviZo.Person();
                    // The unboxing cast needs the column to hold an Int32; any other stored type,
                    // or DBNull, throws InvalidCastException here.
                    person.ID = (int)oleDbDataReader[Resources2.StringTable.Lookup(-1153347414 ^ -1153244032)];
                    person.FirstName = oleDbDataReader[Resources2.StringTable.Lookup(-1545971126 ^ -1545998732)].ToString();
                    // Name and FullName each join two columns with a looked-up separator, then
                    // Trim the whole result, which removes only leading and trailing whitespace.
                    person.Name = (oleDbDataReader[Resources2.StringTable.Lookup(unchecked(393959177 - -1621719892) ^ 2015848035)]?.ToString() + Resources2.StringTable.Lookup(1147614120 ^ 1147616686) + oleDbDataReader[Resources2.StringTable.Lookup(1783396402 ^ 1783614546)]?.ToString()).Trim();
                    person.LastName = oleDbDataReader[Resources2.StringTable.Lookup(-1737614412 ^ -1737642028)].ToString();
                    person.FullName = (oleDbDataReader[Resources2.StringTable.Lookup(-122215347 ^ -122384269)]?.ToString() + Resources2.StringTable.Lookup(-492062120 >> 4 ^ -30755421) + oleDbDataReader[Resources2.StringTable.Lookup(-113834527 ^ -113987199)]?.ToString()).Trim();
                    person.Mobile = oleDbDataReader[Resources2.StringTable.Lookup(-849624218 << 6 ^ 1458793728)].ToString();
                    person.Sex = gender;
                    
                    retList.Add(person);
                }
                // The reader is closed before MainConnection; if ExecuteReader or any row
                // conversion throws, neither close runs and the exception leaves the method.
                oleDbDataReader.Close();
                App.Database.DatabaseHelper.MainConnection.Close();
            }

            return retList;
        }

        public static void DoNothing()
        {
        }

        public static void UpgradeDatabase()
        {
            // CreateTableIfMissing runs before the two version-gated steps, and both steps use
            // MainConnection without opening it, so they must stay between this open and the close
            // below.
            ValdaLor.Code.Utils.OpenConnection();
            App.Database.DatabaseHelper.CreateTableIfMissing();
            MigrateDeviceSettings();
            RepairTables();
            App.Database.DatabaseHelper.MainConnection.Close();
        }

        // Eski sürümden gelen ayarların taşınması
        private static void MigrateDeviceSettings()
        {
            // This default version stands when the version query fails; the empty catch also
            // covers a null scalar, because calling ToString on null throws inside the try.
            string version = Resources2.StringTable.Lookup(1275228544 << 4 ^ -1071338340);
            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(Resources2.StringTable.Lookup(-1278185686 ^ -1277961340), App.Database.DatabaseHelper.MainConnection);
            try { version = cmd.ExecuteScalar().ToString(); } catch { }
            // Migration runs only when IsOlderVersion reports the stored version as older than the
            // looked-up threshold; otherwise the method changes nothing.
            if (App.Database.DatabaseHelper.IsOlderVersion(version, Resources2.StringTable.Lookup(503590604 ^ 591637966 ^ 1027880464)))
            {
                char[] sep = new char[] { '#' };
                string query = Resources2.StringTable.Lookup(1807523496 ^ 1807690632);
                cmd = new System.Data.OleDb.OleDbCommand(query, App.Database.DatabaseHelper.MainConnection);
                System.Data.OleDb.OleDbDataReader oleDbDataReader = cmd.ExecuteReader();
                // Three consecutive rows of one result set are read by position: the first gives
                // eventTime, the second a '#'-separated log, the third a list split on
                // Utils.SepRows. Read's return value is not checked, so the query must yield at
                // least three rows.
                oleDbDataReader.Read();
                string eventTime = oleDbDataReader[Resources2.StringTable.Lookup(1978091090 ^ 1978107142)].ToString();
                oleDbDataReader.Read();
                string eventLog = oleDbDataReader[Resources2.StringTable.Lookup(~1792198824 ^ -1792150525)].ToString();
                // The log must split into at least 44 fields, since indexes 7, 42 and 43 are read;
                // each of these becomes a bool by comparison with a looked-up string.
                string[] logValues = eventLog.Split(sep);
                bool hareket = logValues[7] == Resources2.StringTable.Lookup(-1266819133 << 1 ^ 1761326394);
                bool invalid = logValues[42] == Resources2.StringTable.Lookup(964503126 ^ 964504810);
                bool forced = logValues[43] == Resources2.StringTable.Lookup(~-1800558093 ^ 1800559792);
                oleDbDataReader.Read();
                // updateValues needs at least nine entries. Entry 0 goes through int.Parse into
                // cihaz, entries 1, 3, 5, 7 feed the first two value groups and entries 2, 4, 6, 8
                // feed the third. For example, [12, a1, b1, a2, b2, a3, b3, a4, b4] gives cihaz
                // 12, two groups with a1 to a4 and one group with b1 to b4.
                string[] updateValues = oleDbDataReader[Resources2.StringTable.Lookup(-1196863316 >> 6 ^ -18717162)].ToString().Split(ValdaLor.Code.Utils.SepRows, StringSplitOptions.None);
                int cihaz = int.Parse(updateValues[0]);
                oleDbDataReader.Close();

                // Both separators are looked-up strings used in every formatted group and in the
                // concatenated groups below, so the same delimiter and comma appear throughout
                // sqlQuery.
                string sqlQuoteSeparator = Resources2.StringTable.Lookup(-191023619 ^ -1115841486 ^ 1239449841);
                string sqlComma = Resources2.StringTable.Lookup(1978091090 ^ 1978101530);

                // SQL sorgusu oluşturuluyor
                string sqlQuery = string.Format(Resources2.StringTable.Lookup(-1271501576 << 2 ^ -791045454), hareket, sqlQuoteSeparator, cihaz, sqlQuoteSeparator, updateValues[1], sqlQuoteSeparator, updateValues[3], sqlQuoteSeparator, updateValues[5], sqlQuoteSeparator, updateValues[7], sqlQuoteSeparator, forced, sqlQuoteSeparator, invalid, sqlQuoteSeparator, eventTime);
                // The second and third groups take sqlComma as format argument 0, which shifts
                // their remaining arguments by one against the first call; all three groups share
                // hareket, cihaz, forced, invalid and eventTime.
                sqlQuery += string.Format(Resources2.StringTable.Lookup(unchecked(-1318176706 + 828981431) ^ -489370331), sqlComma, hareket, sqlQuoteSeparator, cihaz, sqlQuoteSeparator, updateValues[1], sqlQuoteSeparator, updateValues[3], sqlQuoteSeparator, updateValues[5], sqlQuoteSeparator, updateValues[7], sqlQuoteSeparator, forced, sqlQuoteSeparator, invalid, sqlQuoteSeparator, eventTime);
                sqlQuery += string.Format(Resources2.StringTable.Lookup(-1737614412 ^ -1737642396), sqlComma, hareket, sqlQuoteSeparator, cihaz, sqlQuoteSeparator, updateValues[2], sqlQuoteSeparator, updateValues[4], sqlQuoteSeparator, updateValues[6], sqlQuoteSeparator, updateValues[8], sqlQuoteSeparator, forced, sqlQuoteSeparator, invalid, sqlQuoteSeparator, eventTime);
                
                // Two more groups are appended by plain concatenation from looked-up fixed values
                // and runs of consecutive separators; like every group after the first, each
                // starts with sqlComma.
                sqlQuery = sqlQuery + sqlComma + Resources2.StringTable.Lookup(-819155823 ^ -1240794434 ^ 2032525439) + sqlQuoteSeparator + Resources2.StringTable.Lookup(-1593856187 << 2 ^ -2080458840) + sqlQuoteSeparator + sqlQuoteSeparator + sqlQuoteSeparator + sqlQuoteSeparator + sqlQuoteSeparator + Resources2.StringTable.Lookup(1978091090 ^ 1977937922) + sqlQuoteSeparator + Resources2.StringTable.Lookup(-1153347414 ^ -1153243398) + sqlQuoteSeparator;
                sqlQuery = sqlQuery + sqlComma + Resources2.StringTable.Lookup(unchecked(-1228062940 + 965134725) ^ -262684935) + sqlQuoteSeparator + Resources2.StringTable.Lookup(-707680340 ^ -707678960) + sqlQuoteSeparator + sqlQuoteSeparator + sqlQuoteSeparator + sqlQuoteSeparator + sqlQuoteSeparator + Resources2.StringTable.Lookup(1910004535 << 6 ^ 1981119376) + sqlQuoteSeparator + Resources2.StringTable.Lookup(-1691478827 >> 4 ^ -105818339) + sqlQuoteSeparator;

                // Güncelleme scriptinin çalıştırılması
                int hasPaymentError = (int)App.Database.DatabaseHelper.QueryScalar(Resources2.StringTable.Lookup(-191023619 ^ -1115841486 ^ 1239621521));
                // The assembled text is wrapped in a looked-up prefix and suffix and executed only
                // when the scalar query returns 0; the cast above needs that scalar to be a boxed
                // Int32.
                if (hasPaymentError == 0)
                {
                    App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(-1271501576 << 2 ^ -791018198) + sqlQuery + Resources2.StringTable.Lookup(-610078298 ^ -610187584));
                }

                // Dosyaların kopyalanması
                try
                {
                    // Each copy overwrites its target, and all five run in one try, so the first
                    // failing copy silently skips the rest. The copies run whether or not the
                    // update command above was executed.
                    System.IO.File.Copy(App.Config.ClubConfiguration.AppDirectory + Resources2.StringTable.Lookup(52893516 ^ 52731938), App.Config.ClubConfiguration.AppDirectory + Resources2.StringTable.Lookup(-819155823 ^ -1240794434 ^ 2032565993), true);
                    System.IO.File.Copy(App.Config.ClubConfiguration.AppDirectory + Resources2.StringTable.Lookup(1810673738 ^ 1810827044), App.Config.ClubConfiguration.AppDirectory + Resources2.StringTable.Lookup(651865786 ^ 651855460), true);
                    System.IO.File.Copy(App.Config.ClubConfiguration.AppDirectory + Resources2.StringTable.Lookup(-1593856187 << 2 ^ -2080568710), App.Config.ClubConfiguration.AppDirectory + Resources2.StringTable.Lookup(-1726218022 ^ -1726207956), true);
                    System.IO.File.Copy(App.Config.ClubConfiguration.AppDirectory + Resources2.StringTable.Lookup(unchecked(-(1200136604)) ^ -1200297718), App.Config.ClubConfiguration.AppDirectory + Resources2.StringTable.Lookup(-846484689 ^ -846495199), true);
                    System.IO.File.Copy(App.Config.ClubConfiguration.AppDirectory + Resources2.StringTable.Lookup(unchecked(594742422 - 1196792252) ^ -601963084), App.Config.ClubConfiguration.AppDirectory + Resources2.StringTable.Lookup(651865786 ^ 651855772), true);
                }
                catch { }
            }
        }

        // Eksik tablo yapısının onarılması
        public static void RepairTables()
        {
            // Uses the same version gate as MigrateDeviceSettings but with its own default, query
            // and threshold keys. RepairTables is public and uses MainConnection without opening
            // it, so a caller outside UpgradeDatabase must already have the connection open.
            string version = Resources2.StringTable.Lookup(-85738764 ^ -85979544);
            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(Resources2.StringTable.Lookup(-1153347414 ^ -1153244156), App.Database.DatabaseHelper.MainConnection);
            try { version = cmd.ExecuteScalar().ToString(); } catch { }

            if (App.Database.DatabaseHelper.IsOlderVersion(version, Resources2.StringTable.Lookup(-455842963 ^ -455616897)))
            {
                bool error = false;

                string query = Resources2.StringTable.Lookup(~-1800558093 ^ 1800528264);
                cmd = new System.Data.OleDb.OleDbCommand(query, App.Database.DatabaseHelper.MainConnection);
                // The probe's result is discarded; only whether it throws matters, and any
                // exception sets error.
                try { object result = cmd.ExecuteScalar(); } catch { error = true; }

                if (error)
                {
                    // The two repair commands run in this order, only after a failed probe, and
                    // neither is guarded, so an exception from either leaves RepairTables.
                    App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(1168111894 >> 6 ^ 18204720));
                    App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(-327712997 >> 2 ^ -81893562));
                }
            }
        }

        // Hizmet kaydındaki tarih ve adı kontrollere aktaran fonksiyon
        public static void LoadServiceInfo(int serviceId, ref ValdaLor.EasyDateTime dateBox, ref TextBox nameBox)
        {
            // Service.Get is called with the fixed first argument 2 and the given id. Nothing
            // changes when no service is found or its Validate has no value; otherwise both
            // controls are set together.
            MiviZo.Service service = MiviZo.Service.Get(2, serviceId);
            if (service != null)
            {
                if (service.Validate.HasValue)
                {
                    dateBox.Value = service.Validate;
                    nameBox.Text = service.Name;
                }
            }
        }

        // Resmi tatil/Cumartesi/Pazar gün tespiti
        public static bool IsHoliday(DateTime dt)
        {
            bool flag = false;
            // The value returned by OpenIfClosed is kept in opened and passed back to
            // CloseIfOpened before each of the two return statements.
            bool opened = ComboHelpers.ControlHelpers.OpenIfClosed();
            string query = "";
            string s = "";
            try
            {
                // The first row's column is read into s; if the query, the read or the column
                // access throws, the method returns false without looking at the date.
                query = Resources2.StringTable.Lookup(1308560634 ^ 1308406832);
                System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(query, App.Database.DatabaseHelper.MainConnection);
                System.Data.OleDb.OleDbDataReader oleDbDataReader = cmd.ExecuteReader();
                oleDbDataReader.Read();
                s = oleDbDataReader[Resources2.StringTable.Lookup(-1691478827 >> 4 ^ -105766375)].ToString();
                oleDbDataReader.Close();
            }
            catch
            {
                ComboHelpers.ControlHelpers.CloseIfOpened(opened);
                return false;
            }

            // Cumartesi=0, Pazar=1, Pazartesi=2, ... Cuma=6
            switch (dt.DayOfWeek)
            {
                // s needs at least seven characters, and a '1' at the day's index flags the day.
                // For example, s = "1100000" flags Saturday and Sunday, so a Sunday returns true
                // without the second query, while a Monday goes on to the date query.
                case DayOfWeek.Saturday: if (s[0] == '1') { flag = true; } break;
                case DayOfWeek.Sunday: if (s[1] == '1') { flag = true; } break;
                case DayOfWeek.Monday: if (s[2] == '1') { flag = true; } break;
                case DayOfWeek.Tuesday: if (s[3] == '1') { flag = true; } break;
                case DayOfWeek.Wednesday: if (s[4] == '1') { flag = true; } break;
                case DayOfWeek.Thursday: if (s[5] == '1') { flag = true; } break;
                case DayOfWeek.Friday: if (s[6] == '1') { flag = true; } break;
            }

            // Only days the weekly string did not flag reach the date query.
            if (!flag)
            {
                try
                {
                    query = Resources2.StringTable.Lookup(-430918399 ^ 750405468 ^ -890680451);
                    System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(query, App.Database.DatabaseHelper.MainConnection);
                    // dt is the only parameter added, and OleDb binds parameters by position, so
                    // the order of placeholders in the query text decides where it goes. Any
                    // returned row makes the day a holiday, and a failing query counts as not a
                    // holiday.
                    cmd.Parameters.AddWithValue(Resources2.StringTable.Lookup(unchecked(-814538896 + -1069752709) ^ -1884535693), dt);
                    System.Data.OleDb.OleDbDataReader oleDbDataReader = cmd.ExecuteReader();
                    if (oleDbDataReader.HasRows) { flag = true; }
                    oleDbDataReader.Close();
                }
                catch { flag = false; }
            }
            
            ComboHelpers.ControlHelpers.CloseIfOpened(opened);
            return flag;
        }

        // Mesaj metnini oluşturan method
        public static string BuildMessageText()
        {
            // Concatenates looked-up text pieces that alternate with BuildStatement results, each
            // call taking two looked-up strings. The pieces appear in the order written, and one
            // final looked-up piece ends the text.
            string metin = Resources2.StringTable.Lookup(950988412 ^ 950884296) + BuildStatement(Resources2.StringTable.Lookup(927664226 + -768301629 ^ 159127539), Resources2.StringTable.Lookup(1360857649 ^ 1360966615)) +
                           Resources2.StringTable.Lookup(-1595378260 ^ -687314642 ^ 2011407730) + BuildStatement(Resources2.StringTable.Lookup(~-355483394 ^ 355697931), Resources2.StringTable.Lookup(1712808650 ^ 1712642268)) +
                           Resources2.StringTable.Lookup(-1595378260 ^ -687314642 ^ 2011407730) + BuildStatement(Resources2.StringTable.Lookup(-1196863316 >> 6 ^ -18800800), Resources2.StringTable.Lookup(-1593856187 << 2 ^ -2080561490)) +
                           Resources2.StringTable.Lookup(1810673738 ^ 1810827706) + BuildStatement(Resources2.StringTable.Lookup(-1318176706 + 828981431 ^ -489372967), Resources2.StringTable.Lookup(-1545971126 ^ -1546002316)) +
                           Resources2.StringTable.Lookup(100863754 ^ 100710138) + BuildStatement(Resources2.StringTable.Lookup(858704041 ^ 858616551), Resources2.StringTable.Lookup(-549711858 ^ -549483580)) +
                           Resources2.StringTable.Lookup(-430918399 ^ 750405468 ^ -890680403) + BuildStatement(Resources2.StringTable.Lookup(1168111894 >> 6 ^ 18204094), Resources2.StringTable.Lookup(1406176860 + -389432893 ^ 1016722035)) +
                           Resources2.StringTable.Lookup(927664226 + -768301629 ^ 159127509) + BuildStatement(Resources2.StringTable.Lookup(-(576519863) ^ -576668877), Resources2.StringTable.Lookup(896373834 ^ 896413380)) +
                           Resources2.StringTable.Lookup(-430918399 ^ 750405468 ^ -890680403) + BuildStatement(Resources2.StringTable.Lookup(100863754 ^ 100709794), Resources2.StringTable.Lookup(158355826 ^ 158591940)) +
                           Resources2.StringTable.Lookup(1981910893 ^ -457746420 ^ -1835700591) + BuildStatement(Resources2.StringTable.Lookup(~-355483394 ^ 355698115), Resources2.StringTable.Lookup(-1568227802 >> 6 ^ -24535024)) +
                           Resources2.StringTable.Lookup(-(857769538) ^ -857948082) + BuildStatement(Resources2.StringTable.Lookup(-197545311 ^ -197523017), Resources2.StringTable.Lookup(52893516 ^ 52735086)) +
                           Resources2.StringTable.Lookup(2044680029 ^ 2044522157) + BuildStatement(Resources2.StringTable.Lookup(-133059626 + -240835125 ^ -373986659), Resources2.StringTable.Lookup(unchecked(1027838609 - -1261341635) ^ -2005818086)) +
                           Resources2.StringTable.Lookup(-113834527 ^ -113984495) + BuildStatement(Resources2.StringTable.Lookup(1511300783 ^ 1511466441), Resources2.StringTable.Lookup(1327501961 ^ 1327737097)) +
                           Resources2.StringTable.Lookup(-(-585647274) ^ 585891162) + BuildStatement(Resources2.StringTable.Lookup(1228991782 ^ 1229149872), Resources2.StringTable.Lookup(-1111394284 ^ -1111309378)) +
                           Resources2.StringTable.Lookup(-1568227802 >> 6 ^ -24534264) + BuildStatement(Resources2.StringTable.Lookup(1511300783 ^ 1511466351), Resources2.StringTable.Lookup(~1792198824 ^ -1792111475)) +
                           Resources2.StringTable.Lookup(927664226 + -768301629 ^ 159127509) + BuildStatement(Resources2.StringTable.Lookup(961115649 ^ 961203695), Resources2.StringTable.Lookup(-814538896 + -1069752709 ^ -1884535273)) +
                           Resources2.StringTable.Lookup(unchecked(1027838609 - -1261341635) ^ -2005817436) + BuildStatement(Resources2.StringTable.Lookup(84131511 ^ 83886755), Resources2.StringTable.Lookup(~1792198824 ^ -1792111745)) +
                           Resources2.StringTable.Lookup(-381975925 >> 4 ^ -24116776) + BuildStatement(Resources2.StringTable.Lookup(929713610 ^ 929690096), Resources2.StringTable.Lookup(503590604 ^ 591637966 ^ 1027882820)) +
                           Resources2.StringTable.Lookup(-11866580 ^ -11972020);
            return metin;
        }
    }
}
