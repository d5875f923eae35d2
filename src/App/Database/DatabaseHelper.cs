/*
 * Wraps a password-protected Jet OLE DB database in static helpers. They cover existence checks,
 * generic insert, update and delete driven by DBQueryField lists, sequential document numbering,
 * version and license checks against the Finance table, and file backups. Queries run on the
 * shared MainConnection; the Connect table is read and written through LocalConnection, and its
 * ServerMode value decides whether ValidateConnectionFile rebuilds MainConnection on a server
 * path. Many public methods open MainConnection through Utils.OpenConnection and close it before
 * returning, while lower-level ones such as InsertRecord, UpdateRecordCore, ExecuteCommand and
 * QueryScalar expect the caller to have it open. Field lists keep the key or id field at index 0,
 * and parameters are added in placeholder order because OLE DB binds them by position.
 */
namespace App.Database
{
    using App.Config;
    using ComboHelpers;
    using MiviZo.Backup;
    using ValdaLor.Classes;
    using ValdaLor.Classes.Constants;
    using ValdaLor.Code;
    using static ValdaLor.Code.SMS;
    using ValdaLor.Controls;
    using Formatting;
    using Licensing2;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.OleDb;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;

    internal partial class DatabaseHelper
    {
        /// <summary>
        /// Static initializers run in textual order when DatabaseHelper is first touched, so
        /// ClubConfiguration.SettingText05 (the data-source prefix) and SettingText10 (the database
        /// password) must already hold their values by then; changing them later does not alter
        /// this string or the two connections built from it.
        /// </summary>
        private static string ConnectionString = string.Concat("Provider=Microsoft.jet.OLEDB.4.0;Data Source=", ClubConfiguration.SettingText05, @"\data\DramevioDb.mdb;Jet OLEDB:Database Password=", ClubConfiguration.SettingText10);
        /// <summary>
        /// Public and replaceable: ValidateConnectionFile assigns a new connection here, and every
        /// method reads the field at call time, so all later calls use the replacement.
        /// </summary>
        public static OleDbConnection MainConnection = new OleDbConnection(ConnectionString);
        /// <summary>
        /// Built from the same string as MainConnection but never replaced; ExecuteOnLocal,
        /// LoadConnectionSettings and ResetLocalDatabase use it for the Connect table.
        /// </summary>
        public static OleDbConnection LocalConnection = new OleDbConnection(ConnectionString);
        /// <summary>
        /// Set from the ServerMode column by LoadConnectionSettings; when true,
        /// ValidateConnectionFile points MainConnection at ServerName and CreateBackupFiles uses
        /// the BufferText settings and a "_network_" folder name.
        /// </summary>
        public static bool IsLocalMode = false;
        /// <summary>
        /// Filled from the Address column of Connect; in that mode it becomes the path prefix of
        /// the database and the new AppDirectory.
        /// </summary>
        public static string ServerName = "";
        /// <summary>
        /// Not assigned in this file; CheckVersionForMode picks its fixed version by this value,
        /// and null or an unknown value matches no case.
        /// </summary>
        public static string ServerKind;

        /// <summary>
        /// Returns the first element whose SubID equals subId, or default(DBField) when none does.
        /// </summary>
        public static DBField FindBySubId(int subId, DBField[] fields)
        {
            return Enumerable.FirstOrDefault<DBField>(fields, c => c.SubID == subId);
        }

        /// <summary>
        /// Linear scan returning the index of the first match, or -1 so callers can tell a miss
        /// from index 0.
        /// </summary>
        public static int IndexOfSubId(int subId, DBField[] fields)
        {
            for (int i = 0; i < fields.Length; i++)
            {
                if (fields[i].SubID == subId)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// These thin overloads forward to RecordExistsFull, filling unused name/value pairs with
        /// null and insideTrn with false unless it is given.
        /// </summary>
        public static bool RecordExists(string strTable, string strField, string strFieldValue, string strValue, int intID) { return RecordExistsCore(strTable, strField, strFieldValue, null, null, strValue, intID, false); }
        public static bool RecordExistsWithFlag(string strTable, string strField, string strFieldValue, string strValue, int intID, bool insideTrn) { return RecordExistsCore(strTable, strField, strFieldValue, null, null, strValue, intID, insideTrn); }
        public static bool RecordExistsByTwoKeys(string strTable, string strField, string strFieldValue, string strField1, string strFieldValue1, string strValue, int intID) { return RecordExistsFull(strTable, strField, strFieldValue, strField1, strFieldValue1, null, null, strValue, intID, false); }
        public static bool RecordExistsCore(string strTable, string strField, string strFieldValue, string strField1, string strFieldValue1, string strValue, int intID, bool insideTrn) { return RecordExistsFull(strTable, strField, strFieldValue, strField1, strFieldValue1, null, null, strValue, intID, insideTrn); }
        public static bool RecordExistsInRange(string strTable, string strField, string strFieldValue, string strField1, string strFieldValue1, string strField2, string strFieldValue2, string strValue, int intID) { return RecordExistsFull(strTable, strField, strFieldValue, strField1, strFieldValue1, strField2, strFieldValue2, strValue, intID, false); }
        /// <summary>
        /// Returns true when at least one row matches every given name/value pair. A second or
        /// third pair only takes part when both its name and its value are non-null; the same test
        /// guards the SQL text and the parameter list, which keeps placeholders and parameters in
        /// the same order for positional binding. Table and column names go into the text as given.
        /// </summary>
        public static bool RecordExistsFull(string strTable, string strField, string strFieldValue, string strField1, string strFieldValue1, string strField2, string strFieldValue2, string strValue, int intID, bool insideTrn)
        {
            bool flag = false;
            string commandText = "SELECT * FROM " + strTable + " WHERE " + strField + " = @FieldValue";
            if ((strField1 != null) && (strFieldValue1 != null))
            {
                commandText = commandText + " AND " + strField1 + " = @FieldValue1";
            }
            if ((strField2 != null) && (strFieldValue2 != null))
            {
                commandText = commandText + " AND " + strField2 + " = @FieldValue2";
            }
            // A non-negative intID excludes one row by id: strValue "ID" with intID 7 appends "
            // AND ID <> 7", so the row with id 7 is not counted; pass -1 to skip this filter.
            if (intID >= 0)
            {
                commandText = commandText + " AND " + strValue + " <> " + intID;
            }
            // With insideTrn true the connection is neither opened nor closed here, so the caller
            // must already have MainConnection open, and it stays open afterwards.
            if (!insideTrn)
            {
                Utils.OpenConnection();
            }
            OleDbCommand command = new OleDbCommand(commandText, MainConnection);
            command.Parameters.AddWithValue("@FieldValue", strFieldValue);
            if ((strField1 != null) && (strFieldValue1 != null))
            {
                command.Parameters.AddWithValue("@FieldValue1", strFieldValue1);
            }
            if ((strField2 != null) && (strFieldValue2 != null))
            {
                command.Parameters.AddWithValue("@FieldValue2", strFieldValue2);
            }
            OleDbDataReader reader = command.ExecuteReader();
            // Only HasRows is read, so one matching row and many give the same result.
            if (reader.HasRows)
            {
                flag = true;
            }
            reader.Close();
            if (!insideTrn)
            {
                MainConnection.Close();
            }
            return flag;
        }

        /// <summary>
        /// These overloads forward to ItemExistsFull, which builds and runs the same query as
        /// RecordExistsFull under the same null, intID and insideTrn rules.
        /// </summary>
        public static bool ItemExists(string strTable, string strField, string strFieldValue, string strField1, string strFieldValue1, string strValue, int intID) { return ItemExistsFull(strTable, strField, strFieldValue, strField1, strFieldValue1, null, null, strValue, intID, false); }
        public static bool ItemExistsWithFlag(string strTable, string strField, string strFieldValue, string strField1, string strFieldValue1, string strValue, int intID, bool insideTrn) { return ItemExistsFull(strTable, strField, strFieldValue, strField1, strFieldValue1, null, null, strValue, intID, insideTrn); }
        public static bool ItemExistsInRange(string strTable, string strField, string strFieldValue, string strField1, string strFieldValue1, string strField2, string strFieldValue2, string strValue, int intID) { return ItemExistsFull(strTable, strField, strFieldValue, strField1, strFieldValue1, strField2, strFieldValue2, strValue, intID, false); }
        /// <summary>
        /// Returns true when a row matches every active pair and, for intID &gt;= 0, has strValue
        /// different from intID; connection handling follows insideTrn as in RecordExistsFull.
        /// </summary>
        public static bool ItemExistsFull(string strTable, string strField, string strFieldValue, string strField1, string strFieldValue1, string strField2, string strFieldValue2, string strValue, int intID, bool insideTrn)
        {
            bool flag = false;
            string commandText = "SELECT * FROM " + strTable + " WHERE " + strField + " = @FieldValue";
            if ((strField1 != null) && (strFieldValue1 != null))
            {
                commandText = commandText + " AND " + strField1 + " = @FieldValue1";
            }
            if ((strField2 != null) && (strFieldValue2 != null))
            {
                commandText = commandText + " AND " + strField2 + " = @FieldValue2";
            }
            if (intID >= 0)
            {
                commandText = commandText + " AND " + strValue + " <> " + intID;
            }
            if (!insideTrn)
            {
                Utils.OpenConnection();
            }
            OleDbCommand command = new OleDbCommand(commandText, MainConnection);
            command.Parameters.AddWithValue("@FieldValue", strFieldValue);
            if ((strField1 != null) && (strFieldValue1 != null))
            {
                command.Parameters.AddWithValue("@FieldValue1", strFieldValue1);
            }
            if ((strField2 != null) && (strFieldValue2 != null))
            {
                command.Parameters.AddWithValue("@FieldValue2", strFieldValue2);
            }
            OleDbDataReader reader = command.ExecuteReader();
            if (reader.HasRows)
            {
                flag = true;
            }
            reader.Close();
            if (!insideTrn)
            {
                MainConnection.Close();
            }
            return flag;
        }

        private static void AddParameter(OleDbCommand command, DBQueryField field)
        {
            if (field.DataType == DBDataType.Ignore) return;

            if (field.Value == DBNull.Value || field.Value == null)
            {
                command.Parameters.AddWithValue("@" + field.Name, DBNull.Value);
                return;
            }
            // Each case casts Value to the type its DataType names, so a boxed value of another
            // type, such as a long under Integer, throws InvalidCastException here.
            switch (field.DataType)
            {
                default: break;

                case DBDataType.String:
                case DBDataType.StringTrim:
                    command.Parameters.AddWithValue("@" + field.Name, (string)field.Value);
                    break;

                case DBDataType.Integer:
                    command.Parameters.AddWithValue("@" + field.Name, (int)field.Value);
                    break;

                case DBDataType.Double:
                    command.Parameters.AddWithValue("@" + field.Name, (double)field.Value);
                    break;

                case DBDataType.Date:
                    command.Parameters.AddWithValue("@" + field.Name, (DateTime)field.Value);
                    break;

                case DBDataType.Boolean:
                    command.Parameters.AddWithValue("@" + field.Name, (bool)field.Value);
                    break;

                case DBDataType.DateTime:
                case DBDataType.Now:
                    break;
            }
        }

        /// <summary>
        /// Opens MainConnection, takes MAX of the first field's column, writes MAX+1 into
        /// fields[0].Value, inserts the row with it, then closes and returns the new id. Example:
        /// MAX 41 gives id 42.
        /// </summary>
        public static int NextIdAndInsert(List<DBQueryField> fields, string tableName)
        {
            Utils.OpenConnection();
            // fields[0] must be the integer id column; its Value is overwritten below.
            string sql = "SELECT MAX(" + fields[0].Name + ")" + " FROM " + tableName;
            OleDbCommand command = new OleDbCommand(sql, MainConnection);
            int nextId = 1;
            // On an empty table MAX returns DBNull, the cast to int throws, and the catch leaves
            // nextId at 1.
            try
            {
                nextId = (int)command.ExecuteScalar() + 1;
            }
            catch
            {
            }
            fields[0].Value = nextId;
            // InsertRecord runs an INSERT with every field, so the row goes in under the id just
            // computed. Nothing locks the table between reading MAX and inserting.
            InsertRecord(fields, tableName);
            MainConnection.Close();
            return nextId;
        }

        public static void InsertRecord(List<DBQueryField> qf, string tbName)
        {
            string flds = ""; string vs = "";
            foreach (var q in qf)
            {
                if (q.DataType != DBDataType.Ignore)
                {
                    if ((q.Value != DBNull.Value) && (q.DataType == DBDataType.DateTime))
                    {
                        flds += ", [" + q.Name + "]"; vs += ", '" + ((DateTime)q.Value).ToString("yyyy-MM-dd HH:mm") + "'";
                    }
                    else if (((q.Value != DBNull.Value) && (q.DataType == DBDataType.Now)))
                    {
                        flds += ", [" + q.Name + "]"; vs += ", Now()";
                    }
                    else
                    {
                        flds += ", [" + q.Name + "]"; vs += ", @" + q.Name;
                    }
                }
            }

            // Substring(2) removes the ", " written before the first column; if every field is
            // Ignore, flds is empty and Substring(2) throws ArgumentOutOfRangeException.
            string cmm = "INSERT INTO " + tbName + " (" + flds.Substring(2) + ")" + " VALUES (" + vs.Substring(2) + ")";
            OleDbCommand command = new OleDbCommand(cmm, MainConnection);
            // Parameters follow the same list order as the column loop, and for the types
            // AddParameter handles, one is added exactly where an @Name placeholder was written,
            // so positions line up.
            foreach (DBQueryField field in qf)
            {
                AddParameter(command, field);
            }
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Opens MainConnection, runs UpdateRecordCore, closes it and returns the affected row
        /// count.
        /// </summary>
        public static int UpdateRecord(List<DBQueryField> fields, string tableName)
        {
            Utils.OpenConnection();
            int i = UpdateRecordCore(fields, tableName);
            MainConnection.Close();
            return i;
        }

        /// <summary>
        /// Runs an UPDATE and returns the rows affected. It expects MainConnection to be open
        /// already; UpdateRecord opens and closes it around this call.
        /// </summary>
        public static int UpdateRecordCore(List<DBQueryField> qf, string tbName)
        {
            string upd = "";
            // Index 0 is the key: the loop starts at 1 so the key never enters the SET list and
            // only appears in the WHERE clause. DateTime and Now values follow the same literal
            // rules as InsertRecord.
            for (int i = 1; i < qf.Count; i++)
            {
                if (qf[i].DataType != DBDataType.Ignore)
                {
                    if ((qf[i].Value != DBNull.Value) && (qf[i].DataType == DBDataType.DateTime))
                    {
                        string ss = ((DateTime)qf[i].Value).ToString("yyyy-MM-dd HH:mm");
                        upd += ", [" + qf[i].Name + "] = '" + ss + "'";
                    }
                    else if (((qf[i].Value != DBNull.Value) && (qf[i].DataType == DBDataType.Now)))
                    {
                        upd += ", [" + qf[i].Name + "] = Now()";
                    }
                    else
                    {
                        upd += ", [" + qf[i].Name + "] = @" + qf[i].Name;
                    }
                }
            }

            // Substring(2) strips the leading ", "; with no writable field after the key, upd is
            // empty and this throws. Example: fields Id, Name, Qty give "UPDATE T SET [Name] =
            // @Name, [Qty] = @Qty WHERE Id = @Id".
            string cmm = "UPDATE " + tbName + " SET " + upd.Substring(2) + " WHERE " + qf[0].Name + " = @" + qf[0].Name;
            OleDbCommand command = new OleDbCommand(cmm, MainConnection);
            for (int i = 1; i < qf.Count; i++)
            {
                AddParameter(command, qf[i]);
            }
            // The key parameter goes last because its placeholder is last in the text; adding it
            // first would bind the key value to the first SET column.
            AddParameter(command, qf[0]);
            // Zero means no row had that key; the count is returned as is.
            int ii = command.ExecuteNonQuery();

            return ii;
        }

        /// <summary>
        /// Deletes the rows that match all fields at once, joined with AND, opening and closing
        /// MainConnection around the command.
        /// </summary>
        public static int DeleteRecords(string tableName, List<DBQueryField> fields)
        {
            string flds = "";
            foreach (DBQueryField q in fields)
            {
                flds += " AND " + q.Name + " = @" + q.Name;
            }
            // Substring(4) removes the leading " AND", leaving a space; an empty list throws here
            // before any connection is opened.
            string cmm = "DELETE FROM " + tableName + " WHERE " + flds.Substring(4);
            Utils.OpenConnection();
            OleDbCommand command = new OleDbCommand(cmm, MainConnection);
            // Parameters are added in list order, which is the placeholder order.
            foreach (DBQueryField field in fields)
            {
                AddParameter(command, field);
            }
            int i = command.ExecuteNonQuery();
            MainConnection.Close();
            return i;
        }

        /// <summary>
        /// Runs raw SQL on MainConnection without opening or closing it; callers such as
        /// RunAutoBackup open it first.
        /// </summary>
        public static int ExecuteCommand(string sql)
        {
            OleDbCommand command = new OleDbCommand(sql, MainConnection);
            return command.ExecuteNonQuery();
        }

        /// <summary>
        /// Same as ExecuteCommand but on LocalConnection, which ResetLocalDatabase opens first.
        /// </summary>
        public static int ExecuteOnLocal(string sql)
        {
            OleDbCommand command = new OleDbCommand(sql, LocalConnection);
            return command.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns the first column of the first row, or null when the result is empty; the
        /// connection must already be open.
        /// </summary>
        public static object QueryScalar(string sql)
        {
            OleDbCommand command = new OleDbCommand(sql, MainConnection);
            return command.ExecuteScalar();
        }

        /// <summary>
        /// Finds a number for the pattern with ID patternId that no row of tableName holds yet in
        /// numberField. It picks a starting counter, either the highest id in the pattern's reset
        /// period or the stored MaxNumber, raises it to Start-1, then formats successive counters
        /// with Pattern.GetFactorNumber until COUNT finds no row with that text. The COUNT queries
        /// use MainConnection without opening it.
        /// </summary>
        public static string GetNextFactorNumber(string tableName, string idField, string dateField, string numberField, FactorPatterns patternId)
        {
            int factorIndex = 0;
            // When no pattern has that ID, factorIndex stays 0 and the first pattern in the table
            // is used.
            for (int k = 0; k < ClubConfiguration.PatternTable.Length; k++)
            {
                if (ClubConfiguration.PatternTable[k].ID == (int)patternId)
                {
                    factorIndex = k;
                    break;
                }
            }
            int num2 = 1;
            int resetID = Pattern.GetResetID(ClubConfiguration.PatternTable[factorIndex].ResetCode);
            // Reset codes below 4 make SetDates count the period from today; codes 4 to 6 share
            // period kinds with 1 to 3 but pass false.
            bool bFromToday = resetID < 4;
            int num3 = 0;
            // Maps the reset code to the period kind for Utils.SetDates: 0 to 1, 1 and 4 to 2, 2
            // and 5 to 3, 3 and 6 to 4, 7 to 7; any other code leaves 0.
            switch (resetID)
            {
                case 0:
                    num3 = 1;
                    break;

                case 1:
                case 4:
                    num3 = 2;
                    break;

                case 2:
                case 5:
                    num3 = 3;
                    break;

                case 3:
                case 6:
                    num3 = 4;
                    break;

                case 7:
                    num3 = 7;
                    break;
            }
            DateTime? minimum = null;
            DateTime? maximum = null;
            Utils.SetDates(num3, ref minimum, ref maximum, bFromToday);
            Pattern pattern = ClubConfiguration.PatternTable[factorIndex];
            pattern.TempNumber = pattern.MaxNumber;
            // When MaxNumber is negative, the counter starts from the highest idField value among
            // rows whose dateField lies in the period; with no such rows MAX is DBNull, the cast
            // throws and the counter starts at 0.
            if (ClubConfiguration.PatternTable[factorIndex].MaxNumber < 0)
            {
                string str2 = "SELECT MAX(" + idField + ") FROM " + tableName + " WHERE 1=1 AND {date}";
                OleDbCommand command = Utils.GetDateCmd(str2, dateField, minimum, maximum);
                try
                {
                    num2 = (int)command.ExecuteScalar();
                }
                catch
                {
                    num2 = 0;
                }
            }
            else
            {
                // Otherwise MaxNumber+1 is used only when MaxDate lies inside the period, with a
                // missing bound skipping that side; a MaxDate outside it leaves the counter at 1.
                bool flag = true;
                if (minimum.HasValue && (ClubConfiguration.PatternTable[factorIndex].MaxDate < minimum.Value))
                {
                    flag = false;
                }
                else if (maximum.HasValue && (ClubConfiguration.PatternTable[factorIndex].MaxDate > maximum.Value))
                {
                    flag = false;
                }
                if (flag)
                {
                    num2 = ClubConfiguration.PatternTable[factorIndex].MaxNumber + 1;
                }
            }
            // Raises the counter to at least Start-1 so the first number tried is at least Start.
            // Example: Start 100 and a counter of 6 give 99, so the loop tries 100 first.
            if (num2 < ClubConfiguration.PatternTable[factorIndex].Start - 1)
            {
                num2 = ClubConfiguration.PatternTable[factorIndex].Start - 1;
            }
            // TempNumber receives the counter one below the first number the loop tries.
            pattern.TempNumber = num2;
            string str3 = "";
            string text3;
            int num4;
            // Each pass increments the counter, formats it with today's date and counts rows
            // already holding that text. Example: MaxNumber 5 inside the period with Start 1 gives
            // a counter of 6, so 7 is the first number tried.
            do
            {
                num2++;
                text3 = Pattern.GetFactorNumber(DateTime.Today, num2, ClubConfiguration.PatternTable[factorIndex].PatternCode);
                // When two successive counters format to the same text, the loop stops and returns
                // that text; a pattern whose text does not change with the counter would otherwise
                // repeat the same check forever.
                if (str3 == text3) break;
                str3 = text3;
                string cmd = "SELECT COUNT(" + idField + ") FROM " + tableName + " WHERE " + numberField + " = @Number";
                OleDbCommand command2 = new OleDbCommand(cmd, MainConnection);
                command2.Parameters.AddWithValue("@Number", text3);
                // A failing COUNT leaves num4 at 0, which ends the loop and accepts the current
                // text.
                num4 = 0;
                try
                {
                    num4 = (int)command2.ExecuteScalar();
                }
                catch
                {
                }
            }
            while (num4 != 0);
            return text3;
        }

        /// <summary>
        /// Counts rows whose integer column fName equals fValue, with no extra condition.
        /// </summary>
        public static bool HasRowsFor(string tableName, string fName, int fValue)
        {
            return HasRowsWithSuffix(tableName, fName, fValue, "");
        }

        /// <summary>
        /// extra is appended right after the WHERE condition, so it must carry its own leading
        /// space and keyword, such as " AND Active = 1". The column is qualified as table.field,
        /// and MainConnection is opened and then closed after the count.
        /// </summary>
        public static bool HasRowsWithSuffix(string tableName, string fName, int fValue, string extra)
        {
            Utils.OpenConnection();
            var cmd = "SELECT COUNT(*) FROM " + tableName + " WHERE " + tableName + "." + fName + " = " + fValue.ToString();
            cmd += extra;
            int r = (int)QueryScalar(cmd);
            MainConnection.Close();
            return (r > 0);
        }

        public static bool IsLowerVersion(string ver_net, string ver_loc)
        {
            Version verLocal = new Version(ver_loc);
            Version verNet = new Version(ver_net);

            if (verNet.CompareTo(verLocal) >= 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads DBVersion from Finance on an already open MainConnection and, when the running
        /// assembly's version is higher, writes that version back and returns true. An equal or
        /// higher database version returns false, and so does any failure, including an unparsable
        /// DBVersion.
        /// </summary>
        public static bool CheckAndUpdateVersion()
        {
            try
            {
                string str = (string)QueryScalar("SELECT DBVersion FROM Finance");
                Version v = new Version(str);
                Version localVersion = Assembly.GetExecutingAssembly().GetName().Version;
                if (localVersion.CompareTo(v) > 0)
                {
                    ExecuteCommand("UPDATE Finance SET DBVersion = '" + localVersion + "';");
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Compares the assembly version with DBVersion and returns true only when they are equal
        /// or the check itself throws. A higher assembly version shows a notice and returns false;
        /// a lower one asks a yes/no question, where Yes runs Utils.CheckUpdatesNet and then
        /// Utils.ExitApp. The finally block closes MainConnection on every path.
        /// </summary>
        public static bool CheckVersionOnStartup()
        {
            try
            {
                Utils.OpenConnection();
                string str = (string)QueryScalar("SELECT DBVersion FROM Finance");
                Version v = new Version(str);
                Version localVersion = Assembly.GetExecutingAssembly().GetName().Version;
                if (localVersion.CompareTo(v) > 0)
                {
                    MainConnection.Close();
                    MessageBoxFa.Show("نسخه دیتابیس " + localVersion + "\n" +
                        "بزرگتر از نسخه برنامه " + v,
                        "پیام برنامه", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                    return (false);
                }
                else
                {
                    if (localVersion.CompareTo(v) < 0)
                    {
                        MainConnection.Close();
                        if (MessageBoxFa.Show("ورژن دیتا بیس نرم افزار " + localVersion + " است که کوچکتر از ورژن برنامه" + v, "بروزرسانی نرم افزار",
                            MessageBoxFaButtons.YesNo, MessageBoxFaIcon.Question) == MBFDialogResult.Yes)
                        {
                            Utils.CheckUpdatesNet();
                            Utils.ExitApp();
                        }
                        return (false);
                    }
                }

            }
            catch
            {

            }
            finally
            {
                MainConnection.Close();
            }
            return (true);
        }

        /// <summary>
        /// Like CheckVersionOnStartup, but compares DBVersion with a fixed version chosen by
        /// ServerKind, and only a fixed version above DBVersion returns false. An unknown or null
        /// ServerKind leaves verDBLocal empty, new Version("") throws, and the catch lets the
        /// method return true.
        /// </summary>
        public static bool CheckVersionForMode()
        {
            try
            {
                string verDBLocal = "";
                switch (ServerKind)
                {
                    case "MiviZoData":
                    case "EasyBarber": verDBLocal = "1.1.2.9"; break;
                    case "DataPaya":
                    case "DataPrinonex": verDBLocal = "1.1.7.9"; break;
                    case "DataCyleria":
                    case "DataParking": verDBLocal = "1.1.3.9"; break;
                    default: break;
                }
                Utils.OpenConnection();
                string str = (string)QueryScalar("SELECT DBVersion FROM Finance");
                Version v = new Version(str);
                Version localVersion = new Version(verDBLocal);
                if (localVersion.CompareTo(v) > 0)
                {
                    MainConnection.Close();
                    MessageBoxFa.Show("نسخه دیتابیس " + localVersion + "\n" +
                        "بزرگتر از نسخه برنامه " + v,
                        "پیام برنامه", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                    return (false);
                }

            }
            catch
            {

            }
            finally
            {
                MainConnection.Close();
            }
            return (true);
        }

        public static string GetDatabaseVersion()
        {
            Utils.OpenConnection();
            string sql = "SELECT ExeVersion FROM Finance";
            OleDbCommand command = new OleDbCommand(sql, MainConnection);
            string version = "1.1.0.0";
            try
            {
                version = command.ExecuteScalar().ToString();
            }
            catch
            {
            }
            MainConnection.Close();
            return version;
        }

        /// <summary>
        /// Adds a nullable CHAR(10) ExeVersion column to Finance when a probe SELECT of that column
        /// throws; a successful probe changes nothing. MainConnection must already be open.
        /// </summary>
        public static void CreateTableIfMissing()
        {
            bool ExisExeVersion = true;
            string sql = "SELECT ExeVersion FROM Finance";
            OleDbCommand command = new OleDbCommand(sql, MainConnection);
            try
            {
                OleDbDataReader reader = command.ExecuteReader();
                reader.Close();
                ExisExeVersion = false;
            }
            catch
            {
                ExisExeVersion = true;
            }
            if (ExisExeVersion)
            {
                sql = "ALTER TABLE Finance ADD ExeVersion CHAR (10) NULL;";
                ExecuteCommand(sql);
            }
        }

        /// <summary>
        /// Maps a DocTypes value to the FinanceTypes value of the same name; any type without a
        /// case, such as Creditor or SellFactor, falls back to FinanceTypes.Pay.
        /// </summary>
        public static FinanceTypes ToFinanceType(DocTypes x)
        {
            switch (x)
            {
                case DocTypes.Received:
                    return FinanceTypes.Received;

                case DocTypes.Pay:
                    return FinanceTypes.Pay;

                case DocTypes.Fund:
                    return FinanceTypes.Fund;

                case DocTypes.Harvest:
                    return FinanceTypes.Harvest;

                case DocTypes.Income:
                    return FinanceTypes.Income;

                case DocTypes.Cost:
                    return FinanceTypes.Cost;

                case DocTypes.BuyCheck:
                    return FinanceTypes.BuyCheck;

                case DocTypes.SellCheck:
                    return FinanceTypes.SellCheck;

                case DocTypes.Transfer:
                    return FinanceTypes.Transfer;

                case DocTypes.Wage:
                    return FinanceTypes.Wage;

                case DocTypes.Dealing:
                    return FinanceTypes.Dealing;

                default:
                    return FinanceTypes.Pay;
            }
        }

        /// <summary>
        /// Maps a DocTypes value to its SMS section: Received to Receive, Creditor and Debtor to
        /// AddCreditor and AddDebtor, inventory and factor types to their Inv and Factor sections,
        /// and any other type to SMSSections.Pay.
        /// </summary>
        public static SMSSections ToSmsSection(DocTypes x)
        {
            switch (x)
            {
                case DocTypes.Received:
                    return SMSSections.Receive;

                case DocTypes.Pay:
                    return SMSSections.Pay;

                case DocTypes.Fund:
                    return SMSSections.Fund;

                case DocTypes.Harvest:
                    return SMSSections.Harvest;

                case DocTypes.Income:
                    return SMSSections.Income;

                case DocTypes.Creditor:
                    return SMSSections.AddCreditor;

                case DocTypes.Debtor:
                    return SMSSections.AddDebtor;

                case DocTypes.Enter:
                    return SMSSections.InvEntry;

                case DocTypes.Exit:
                    return SMSSections.InvExit;

                case DocTypes.InBack:
                    return SMSSections.InvInBack;

                case DocTypes.OutBack:
                    return SMSSections.InvOutBack;

                case DocTypes.BuyFactor:
                    return SMSSections.FactorBuy;

                case DocTypes.SellFactor:
                    return SMSSections.FactorSell;

                case DocTypes.BackFactor:
                    return SMSSections.FactorBack;

                case DocTypes.ReturnFactor:
                    return SMSSections.FactorReturn;

                case DocTypes.PreSellFactor:
                    return SMSSections.FactorPrv;

                case DocTypes.Wage:
                    return SMSSections.Wage;

                default:
                    return SMSSections.Pay;
            }
        }

        /// <summary>
        /// Counts rows where the integer column fieldName equals ID, passing the flag from
        /// ControlHelpers.OpenIfClosed back to ControlHelpers.CloseIfOpened around the query.
        /// </summary>
        public static bool HasMatchingRecord(string tableName, string fieldName, int ID)
        {
            bool opened = ControlHelpers.OpenIfClosed();
            int num1 = (int)QueryScalar(String.Format("SELECT Count(*) FROM {0} WHERE {1} = {2};", tableName, fieldName, ID));
            ControlHelpers.CloseIfOpened(opened);
            return (num1 > 0);
        }

        /// <summary>
        /// Returns 0 when Finance.FreeDemo reads as true, -1 when DumpDate is empty, 1 when
        /// DumpDate falls more than seven days before today, and 0 otherwise or when a query or
        /// cast throws. Example: a DumpDate eight days ago gives 1, seven days ago gives 0.
        /// MainConnection must already be open.
        /// </summary>
        public static int CheckLicenseExpiry()
        {
            try
            {
                object o = QueryScalar("SELECT FreeDemo FROM Finance");
                // A boolean true comes back as "True", so the text is lowercased before comparing;
                // with no row at all o is null, ToString throws and the catch returns 0.
                if ((o != DBNull.Value) && (o.ToString().ToLower() == "true"))
                {
                    return 0;
                }
                object o2 = QueryScalar("SELECT DumpDate FROM Finance");
                if (o2 == DBNull.Value)
                {
                    return -1;
                }
                else
                {
                    if (((DateTime)o2).Date < DateTime.Today.AddDays(-7))
                    {
                        return 1;
                    }
                }
            }
            catch
            {
            }
            return 0;
        }

        /// <summary>
        /// Checks that the database file exists under AppDirectory, SettingText05 and data, and
        /// that a SELECT on Finance runs; either failure shows a message and returns false.
        /// </summary>
        public static bool CheckDatabaseFile()
        {
            string path = Path.Combine(ClubConfiguration.AppDirectory, ClubConfiguration.SettingText05, "data", "DramevioDb.mdb");
            if (!File.Exists(path))
            {
                MessageBoxFa.Show("فایل پایگاه داده یافت نشد \r\n " + path, "پیام برنامه",
                     MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                return false;
            }
            try
            {
                Utils.OpenConnection();
                string sql = "SELECT * FROM Finance";
                OleDbCommand Command = new OleDbCommand(sql, MainConnection);
                OleDbDataReader reader = Command.ExecuteReader();
                // Read fetches at most one row; the probe only needs the query to run.
                reader.Read();
                reader.Close();
                MainConnection.Close();
            }
            catch
            {
                MessageBoxFa.Show("ساختار یا منابع اطلاعاتی برنامه دچار مشکل گردیده است!", "پیام برنامه",
                     MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the first row of Connect through LocalConnection into ServerName and IsLocalMode.
        /// Any failure, such as a missing table, no row, or a ServerMode text that bool.Parse
        /// rejects, is swallowed; since ServerName is assigned first, a parse failure changes only
        /// ServerName. LocalConnection is closed in every case.
        /// </summary>
        private static void LoadConnectionSettings()
        {
            try
            {
                Utils.OpenConnectionLocal();
                string sql = "SELECT * FROM Connect";
                OleDbCommand Command = new OleDbCommand(sql, LocalConnection);
                OleDbDataReader reader = Command.ExecuteReader();
                reader.Read();
                ServerName = reader["Address"].ToString();
                IsLocalMode = bool.Parse(reader["ServerMode"].ToString());
                reader.Close();
                return;
            }
            catch
            {
                return;
            }
            finally
            {
                LocalConnection.Close();
            }
        }

        /// <summary>
        /// When ClubConfiguration.IsLocked is false, loads the Connect settings and, if IsLocalMode
        /// is then true, replaces MainConnection with one on ServerName plus BufferText02 using
        /// BufferText03 as password, sets AppDirectory to ServerName, and returns false with a
        /// message if that file is missing. Otherwise it returns true. It must run before other
        /// database calls for them to use the replaced connection.
        /// </summary>
        public static bool ValidateConnectionFile()
        {
            if (!ClubConfiguration.IsLocked)
            {
                LoadConnectionSettings();
                if (IsLocalMode)
                {
                    // ServerName and BufferText02 are joined by plain concatenation, so any
                    // separator between them must already be part of one of the values.
                    string str = @"Provider=Microsoft.jet.OLEDB.4.0;Data Source=" + ServerName + ClubConfiguration.BufferText02 + @"\data\DramevioDb.mdb;Jet OLEDB:Database Password=" + ClubConfiguration.BufferText03;
                    MainConnection = new OleDbConnection(str);
                    ClubConfiguration.AppDirectory = ServerName;
                    string str2 = ServerName + ClubConfiguration.BufferText02 + @"\data\DramevioDb.mdb";
                    if (!File.Exists(str2))
                    {
                        string text = str2;
                        // For a UNC path the message drops every double backslash and adds
                        // "<--pc": @"\\PC1\app\data\DramevioDb.mdb" is shown as
                        // "PC1\app\data\DramevioDb.mdb<--pc".
                        if (str2.StartsWith(@"\\"))
                        {
                            text = str2.Replace(@"\\", "") + "<--pc";
                        }
                        MessageBoxFa.Show("فایل پایگاه داده یافت نشد " + text, "پیام برنامه",
                             MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Asks a yes/no question; on Yes it clears ServerMode in Connect and restarts the
        /// application, so on the next start LoadConnectionSettings reads false and
        /// ValidateConnectionFile leaves MainConnection on the default connection string.
        /// </summary>
        public static void ConfirmAndRestart()
        {
            if (MessageBoxFa.Show("آیا مایل به تغییر و بازسازی مجدد پایگاه داده هستید؟ با این کار پایگاه داده قبلی از بین میرود",
                "پیام برنامه", MessageBoxFaButtons.YesNo, MessageBoxFaIcon.Question) == MBFDialogResult.Yes)
            {
                ResetLocalDatabase();
                Utils.RestartApp();
            }
        }

        /// <summary>
        /// Sets ServerMode to FALSE on every row of Connect through LocalConnection, which it opens
        /// and closes.
        /// </summary>
        public static void ResetLocalDatabase()
        {
            Utils.OpenConnectionLocal();
            string sql = "UPDATE Connect set ServerMode = FALSE;";
            ExecuteOnLocal(sql);
            LocalConnection.Close();
        }

        /// <summary>
        /// Opens conn, reads the OLE DB TABLES schema with TABLE_TYPE restricted to "TABLE", which
        /// leaves out views and system tables, closes it, and returns the names from column 2,
        /// TABLE_NAME. conn must be closed on entry, since Open on an open connection throws.
        /// </summary>
        public static List<string> GetTableNames(OleDbConnection conn)
        {
            string[] restrictionValues = new string[] { null, null, null, "TABLE" };
            conn.Open();
            DataTable tables = conn.GetSchema("Tables", restrictionValues);
            conn.Close();

            List<string> stringList = new List<string>();
            for (int i = 0; i < tables.Rows.Count; i++)
            {
                stringList.Add(tables.Rows[i][2].ToString());
            }
            return stringList;
        }

        /// <summary>
        /// Returns true only when MainConnection was in any state other than Open and this call
        /// opened it; passing the result to CloseIfOpened leaves a connection the caller had opened
        /// still open.
        /// </summary>
        public static bool EnsureConnectionOpen()
        {
            bool isOpen = MainConnection.State != ConnectionState.Open;
            if (isOpen)
            {
                Utils.OpenConnection();
            }
            return isOpen;
        }

        /// <summary>
        /// Closes MainConnection only when the flag from EnsureConnectionOpen says this pair opened
        /// it.
        /// </summary>
        public static void CloseIfOpened(bool isOpen)
        {
            if (isOpen)
            {
                MainConnection.Close();
            }
        }

        /// <summary>
        /// Returns true without doing anything when automatic backup is off or not yet due. It is
        /// due when BackupDays is 0 or at least BackupDays days have passed since LastBackup,
        /// fractions included: 3 days 6 hours against BackupDays 3 is due. A due backup copies the
        /// database under BackupPath, stores today in Finance.LastBackup and returns true; a
        /// missing copy or any exception returns false.
        /// </summary>
        public static bool RunAutoBackup()
        {
            if (!Utils.DisplayData.BackupAuto)
            {
                return true;
            }
            TimeSpan span = new TimeSpan(DateTime.Now.Ticks);
            TimeSpan span2 = new TimeSpan(Utils.DisplayData.LastBackup.Ticks);
            if ((Utils.DisplayData.BackupDays == 0) || (span.Subtract(span2).TotalDays >= Utils.DisplayData.BackupDays))
            {
                try
                {
                    string archive = CreateBackupAt(Utils.DisplayData.BackupPath, BackupFolderKind.Auto);
                    if (!File.Exists(archive))
                    {
                        return false;
                    }
                    Utils.OpenConnection();
                    ExecuteCommand("UPDATE Finance SET LastBackup = " + DateFormatter.ToSqlDate(DateTime.Today));
                    MainConnection.Close();
                }
                catch
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Uses the same due rule as RunAutoBackup with the web settings. BackupWebType 0 builds
        /// the dialog from the FTP server and account; any other value uses the mail server, port,
        /// SSL flag, account, sender and receiver. Only a dialog result of OK stores today in
        /// Finance.LastBackupWeb and returns true; any other result or exception returns false.
        /// </summary>
        public static bool RunWebBackup()
        {
            if (!Utils.DisplayData.BackupWebAuto)
            {
                return true;
            }
            TimeSpan span = new TimeSpan(DateTime.Now.Ticks);
            TimeSpan span2 = new TimeSpan(Utils.DisplayData.LastBackupWeb.Ticks);
            if ((Utils.DisplayData.BackupWebDays == 0) || (span.Subtract(span2).TotalDays >= Utils.DisplayData.BackupWebDays))
            {
                try
                {
                    WebBackupLoadingForm form = (Utils.DisplayData.BackupWebType == 0) ? new WebBackupLoadingForm(
                        Utils.DisplayData.BackupWebFtpServer, Utils.DisplayData.BackupWebFtpUser, Utils.DisplayData.BackupWebFtpPass, false) :
                        new WebBackupLoadingForm(Utils.DisplayData.BackupWebMailServer, Utils.DisplayData.BackupWebPort, Utils.DisplayData.BackupWebSsl,
                        Utils.DisplayData.BackupWebMailUser, Utils.DisplayData.BackupWebMailPass, Utils.DisplayData.BackupWebMailSender,
                        Utils.DisplayData.BackupWebMailReceiver, false);
                    DialogResult result = form.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        Utils.OpenConnection();
                        ExecuteCommand("UPDATE Finance SET LastBackupWeb = " + DateFormatter.ToSqlDate(DateTime.Today));
                        MainConnection.Close();
                        return true;
                    }
                    return false;
                }
                catch
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Backs up into AppDirectory\backup with no suffix.
        /// </summary>
        public static string CreateBackup(BackupFolderKind kind)
        {
            return CreateBackupInFolder(kind, "");
        }

        /// <summary>
        /// Backs up into the given folder with no suffix.
        /// </summary>
        public static string CreateBackupAt(string path, BackupFolderKind kind)
        {
            return CreateBackupFiles(path, kind, "");
        }

        /// <summary>
        /// Backs up into AppDirectory\backup, appending suffix to the dated folder name.
        /// </summary>
        public static string CreateBackupInFolder(BackupFolderKind kind, string suffix)
        {
            string addpath = Path.Combine(ClubConfiguration.AppDirectory, "backup");
            return CreateBackupFiles(addpath, kind, suffix);
        }

        /// <summary>
        /// Copies the database into a new dated folder under bpath and returns the path of the
        /// copy. The folder name is a settings prefix, "_local_" or "_network_", then yyyyMMdd, a
        /// tag from array and suffix. Data-type kinds also copy a fixed list of side files and an
        /// optional directory. Each backup is logged with Type 1, a name from array2 and the copy's
        /// path.
        /// </summary>
        public static string CreateBackupFiles(string bpath, BackupFolderKind kind, string suffix)
        {
            // Both arrays are indexed by (int)kind and hold 19 entries each, so a kind value of 19
            // or more throws IndexOutOfRangeException. Index 5 gives tag "_month_" and log name
            // "month"; several kinds share a tag, such as "_day_" for indexes 0, 1 and 4.
            string[] array = new string[] { "_day_", "_day_", "_script_", "_close_", "_day_", "_month_", "_sell_", "_factor_",
                "_file_", "_emp_", "_other_", "_factor_", "_file_", "_close_", "_wage_", "_clinie_", "_wage2_", "_member_", "_ieta_" };
            string[] array2 = new string[] { "manual", "before", "uninstall", "close", "auto", "month", "sell", "factor", "file",
                "emp", "other", "doc", "debit", "eventclose", "wage", "clinie", "wage2", "member", "ieta" };
            // Example: index 5 with suffix "x" gives the day's yyyyMMdd digits followed by
            // "_month_x".
            string str = DateTime.Now.ToString("yyyyMMdd") + array[(int)kind] + suffix;
            string path = bpath;
            string sourcePath = "";
            string dbpath = "";

            // In local mode the source lies under AppDirectory and BufferText02, where
            // AppDirectory was set to ServerName by ValidateConnectionFile, and BufferText01
            // prefixes the folder; otherwise the source lies under SettingText05 and SettingText01
            // is the prefix. The copy keeps the same sub-path below the backup folder.
            if (IsLocalMode)
            {
                path = Path.Combine(path, ClubConfiguration.BufferText01 + @"_network_" + str);
                Directory.CreateDirectory(path);
                sourcePath = Path.Combine(ClubConfiguration.AppDirectory, ClubConfiguration.BufferText02, "data", "DramevioDb.mdb");
                dbpath = Path.Combine(path, ClubConfiguration.BufferText02, "data");
            }
            else
            {
                path = Path.Combine(path, ClubConfiguration.SettingText01 + "_local_" + str);
                Directory.CreateDirectory(path);
                sourcePath = Path.Combine(ClubConfiguration.AppDirectory, ClubConfiguration.SettingText05, "data", "DramevioDb.mdb");
                dbpath = Path.Combine(path, ClubConfiguration.SettingText05, "data");
            }
            Directory.CreateDirectory(dbpath);
            dbpath = Path.Combine(dbpath, "DramevioDb.mdb");
            // Overwrites an existing copy, so two backups of the same kind and suffix on one day
            // share a folder and the later database file replaces the earlier one.
            File.Copy(sourcePath, dbpath, true);
            string name = dbpath;
            // Only the kinds listed below copy side files; the rest, such as Uninstall, back up
            // the database file alone.
            bool IsData = false;
            switch (kind)
            {
                case BackupFolderKind.Manual:
                case BackupFolderKind.Scheduled:
                case BackupFolderKind.Month:
                case BackupFolderKind.Sell:
                case BackupFolderKind.Factor:
                case BackupFolderKind.File:
                case BackupFolderKind.Employee:
                case BackupFolderKind.Wage:
                case BackupFolderKind.Wage2:
                case BackupFolderKind.Member:
                case BackupFolderKind.Ieta:
                    IsData = true;
                    break;
            }
            if (IsData)
            {
                string[] dataFiles = new string[] { "Send.dll", "SM.dll", "Setting.xml", "Port.ini", "Config.config", "Config.ini", "Gat_Setting.ini" };
                // Each side file is copied in its own try, so a missing file is skipped and the
                // rest still reach path\data.
                foreach (string file in dataFiles)
                {
                    try
                    {
                        sourcePath = Path.Combine(ClubConfiguration.AppDirectory, file);
                        dbpath = Path.Combine(path, "data", file);
                        Directory.CreateDirectory(Path.Combine(path, "data"));
                        File.Copy(sourcePath, dbpath, true);
                    }
                    catch (Exception)
                    {
                    }
                }
                // A non-empty SettingText06 names a folder under AppDirectory that is copied whole
                // to the same relative place in the backup.
                if (ClubConfiguration.SettingText06 != "")
                {
                    sourcePath = Path.Combine(ClubConfiguration.AppDirectory, ClubConfiguration.SettingText06);
                    dbpath = Path.Combine(path, ClubConfiguration.SettingText06);
                    Utils.CopyDirectory(sourcePath, dbpath);
                }
            }
            string operation = array2[(int)kind];
            // Desc holds the path of the database copy, which is also the return value.
            Log log = new Log() { Name = operation, Type = 1, Desc = name };
            Log.Insert(log);
            return name;
        }

        /// <summary>
        /// Makes an Uninstall backup, then runs UpdateClu3.exe with an argument built from
        /// SettingText05 and SettingText10, reads the first line of its standard output and returns
        /// a fixed message for it. Codes "1" to "5" each have their own text; any other line, or
        /// none, gets the same text as "2". If the process cannot start, a separate message is
        /// returned.
        /// </summary>
        public static string GetUpdaterStatus()
        {
            CreateBackup(BackupFolderKind.Uninstall);
            string str = ClubConfiguration.SettingText05 + @"\sendfile\" + ClubConfiguration.SettingText10;
            try
            {
                // If this call throws, str keeps the plain path and is passed on as is.
                str = ApiCredentials.NQCWjRGmVf(str, "ENCRYPTION_KEY_PLACEHOLDER");
            }
            catch
            {
            }
            // The executable is started by bare file name; UseShellExecute must be false for
            // RedirectStandardOutput to work, and CreateNoWindow hides the console.
            Process process2 = new Process();
            ProcessStartInfo info2 = new ProcessStartInfo();
            info2.FileName = "UpdateClu3.exe";
            info2.Arguments = str;
            info2.UseShellExecute = false;
            info2.CreateNoWindow = true;
            info2.RedirectStandardOutput = true;
            process2.StartInfo = info2;
            try
            {
                process2.Start();
                // ReadLine blocks until the process writes a line or closes its output; it returns
                // null when the output ends first, which falls to the final else.
                string str3 = process2.StandardOutput.ReadLine();
                string str2 = "";
                if (str3 == "1")
                {
                    str2 = "تابلو اعلان (آنتی وایروس) غیرفعال است";
                }
                else if (str3 == "2")
                {
                    str2 = "تابلوی اعلان عدم کارائی آنتی وایروس را نشان می دهد";
                }
                else if (str3 == "3")
                {
                    str2 = "آنتی ویروس کارائی معیوب است";
                }
                else if (str3 == "4")
                {
                    str2 = "تابلو اعلان (آنتی وایروس) فعال است";
                }
                else if (str3 == "5")
                {
                    str2 = "تابلوی اعلان (آنتی وایروس) عدم وجود برنامه آنتی وایروس را نشان می دهد";
                }
                else
                {
                    str2 = "تابلوی اعلان عدم کارائی آنتی وایروس را نشان می دهد";
                }
                return str2;
            }
            catch
            {
                return "تابلو اعلان غیر قابل اجرا است";
            }
        }
    }
}
