/*
 * Reads and writes Person rows and their FundDetail, Service and Attendance rows through the
 * shared DatabaseHelper.MainConnection, using OleDb SQL. Most methods open the connection with
 * Utils.OpenConnection, run one or more commands and close it again before returning. The
 * duplicate checks instead use OpenIfClosed and CloseIfOpened, so they leave an already open
 * connection open. The four sum lists group prices per PersonID and return lightweight Person
 * objects that carry only an ID, that ID as text and SumPrice. Code numbering lets callers clear
 * codes with DeletePersonCode and renumber them with UpdatePersonCode.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using App.Config;
using App.Database;
using ValdaLor.Classes;
using ValdaLor.Code;
using PersonPresenceMaintenance;
using SSP1126.Classes;

namespace MiviZo
{
    public partial class Person:IEntity
    {
        #region Methods

        /// <summary>
        /// Sums FundDetail prices per person over the CreateDate range in sf, leaving out rows
        /// whose Type equals the literal below. Each result Person gets the PersonID text as its
        /// second constructor argument, and SumPrice is read as a double.
        /// </summary>
        static public List<Person> GetReceiveSumList(SearchFilter sf)
        {
            List<Person> list = new List<Person>();

            Utils.OpenConnection();
            string sql = @"select PersonID,sum(Price) as SumPrice from FundDetail
                                where ";
            // With sf.PersonID = 7 this adds "(PersonID=7) and ", so only that person's rows are
            // summed; with no PersonID every person is grouped.
            sql += !sf.PersonID.HasValue ? "" :
                "(PersonID=" + sf.PersonID + ") and ";
            // The {date} placeholder is filled by GetDateCmd with the CreateDate range condition, so
            // it must stay the last part of the where clause.
            sql += @"[Type]<>'خروج' AND {date}";
            // The ordering suffix is built by AttendanceBatch.BuildOrderBy from the sum expression
            // and sf.
            sql += " group by PersonID" + AttendanceBatch.BuildOrderBy("sum(Price)", false, sf);

            OleDbCommand cmd = Utils.GetDateCmd(sql, "CreateDate", sf.DateFrom, sf.DateTo);

            OleDbDataReader reader = cmd.ExecuteReader();

            while (reader.Read())
                list.Add(
                    new Person(
                        (int)reader["PersonID"],
                        reader["PersonID"].ToString())
                    { SumPrice = (double)reader["SumPrice"] });
            DatabaseHelper.MainConnection.Close();

            return list;
        }

        /// <summary>
        /// Same grouping as GetReceiveSumList, but over the Service table, filtered on its Date
        /// column, with no condition on the row's type.
        /// </summary>
        public static List<Person> GetServiceSumList(SearchFilter sf)
        {
            List<Person> list = new List<Person>();

            Utils.OpenConnection();
            string sql = @"select PersonID,sum(Price) as SumPrice from Service
                                where ";
            sql += !sf.PersonID.HasValue ? "" :
                "(PersonID=" + sf.PersonID + ") and ";
            // True is an always-true condition, so the where clause reads the same as in the other
            // sum queries whether or not the person filter was added.
            sql += @" True AND {date}";
            sql += " group by PersonID" + AttendanceBatch.BuildOrderBy("sum(Price)", false, sf);

            OleDbCommand cmd = Utils.GetDateCmd(sql, "Date", sf.DateFrom, sf.DateTo);

            OleDbDataReader reader = cmd.ExecuteReader();

            while (reader.Read())
                list.Add(
                    new Person(
                        (int)reader["PersonID"],
                        reader["PersonID"].ToString())
                    { SumPrice = (double)reader["SumPrice"] });
            DatabaseHelper.MainConnection.Close();

            return list;
        }

        /// <summary>
        /// Sums FundDetail prices per person for rows whose State is '1', over the CreateDate
        /// range.
        /// </summary>
        public static List<Person> GetDebtorSumList(SearchFilter sf)
        {
            List<Person> list = new List<Person>();

            Utils.OpenConnection();
            string sql = @"select PersonID,sum(Price) as SumPrice from FundDetail
                                where ";
            sql += !sf.PersonID.HasValue ? "" :
                "(PersonID=" + sf.PersonID + ") and ";
            sql += @"[State]='1' AND {date}";
            sql += " group by PersonID" + AttendanceBatch.BuildOrderBy("sum(Price)", false, sf);

            OleDbCommand cmd = Utils.GetDateCmd(sql, "CreateDate", sf.DateFrom, sf.DateTo);

            OleDbDataReader reader = cmd.ExecuteReader();

            while (reader.Read())
                list.Add(
                    new Person(
                        (int)reader["PersonID"],
                        reader["PersonID"].ToString())
                    { SumPrice = (double)reader["SumPrice"] });
            DatabaseHelper.MainConnection.Close();

            return list;
        }

        /// <summary>
        /// Same as GetDebtorSumList, but for rows whose State is '2'.
        /// </summary>
        public static List<Person> GetCreditorSumList(SearchFilter sf)
        {
            List<Person> list = new List<Person>();

            Utils.OpenConnection();
            string sql = @"select PersonID,sum(Price) as SumPrice from FundDetail
                                where ";
            sql += !sf.PersonID.HasValue ? "" :
                "(PersonID=" + sf.PersonID + ") and ";
            sql += @"[State]='2' AND {date}";
            sql += " group by PersonID" + AttendanceBatch.BuildOrderBy("sum(Price)", false, sf);

            OleDbCommand cmd = Utils.GetDateCmd(sql, "CreateDate", sf.DateFrom, sf.DateTo);

            OleDbDataReader reader = cmd.ExecuteReader();

            while (reader.Read())
                list.Add(
                    new Person(
                        (int)reader["PersonID"],
                        reader["PersonID"].ToString())
                    { SumPrice = (double)reader["SumPrice"] });
            DatabaseHelper.MainConnection.Close();

            return list;
        }

        /// <summary>
        /// Returns the row with the given ID as built by FromDataReader, or null when no row
        /// matches.
        /// </summary>
        public static Person Get(int id)
        {
            Person item = null;

            Utils.OpenConnection();
            string sql = ListQuery + @"
                                where ID=" + id.ToString();
            OleDbCommand cmd = new OleDbCommand(sql, DatabaseHelper.MainConnection);
            OleDbDataReader reader = cmd.ExecuteReader();
            if (reader.Read())
                item = FromDataReader(reader);
            reader.Close();
            DatabaseHelper.MainConnection.Close();
            return item;
        }

        /// <summary>
        /// Returns the member-type person with the latest CreateDate, or null when there is no
        /// member.
        /// </summary>
        public static Person GetLast()
        {
            Person item = null;

            Utils.OpenConnection();
            string sql = @"select top 1 * from Person where Type='" +
                SoftConst.PERSON_TYPE_MEMBER + "' order by CreateDate Desc";
            OleDbCommand cmd = new OleDbCommand(sql, DatabaseHelper.MainConnection);
            OleDbDataReader reader = cmd.ExecuteReader();
            if (reader.Read())
                item = FromDataReader(reader);
            reader.Close();
            DatabaseHelper.MainConnection.Close();
            return item;
        }

        /// <summary>
        /// Asks DatabaseHelper for the next Code value under the coach pattern when type is the
        /// coach constant; any other type, null included, uses the member pattern.
        /// </summary>
        static public string GetCodePattern(string type)
        {
            Utils.OpenConnection();

            string item;

            if (type == SoftConst.PERSON_TYPE_COACH)
                item = DatabaseHelper.GetNextFactorNumber("Person", "ID", "RegTime", "Code", ValdaLor.Classes.Constants.FactorPatterns.Coach);
            else
                item = DatabaseHelper.GetNextFactorNumber("Person", "ID", "RegTime", "Code", ValdaLor.Classes.Constants.FactorPatterns.Member);

            DatabaseHelper.MainConnection.Close();
            return item;
        }

        /// <summary>
        /// Toggles the Status column of one Person row in SQL, without reading it first.
        /// </summary>
        static public void ChangeStatus(int id)
        {
            Utils.OpenConnection();

            // Flips Status, so calling it twice restores the original state.
            DatabaseHelper.ExecuteCommand(string.Format(@"UPDATE [{0}] SET
                                    [{1}]={2} WHERE [{3}]={4}",
                    "Person", "Status", "NOT [Status]", "ID", id));
            DatabaseHelper.MainConnection.Close();
        }

        /// <summary>
        /// Assigns codes built from pattern, counting up from start, to the persons that match
        /// groupID and type. With update true every matching person is renumbered; otherwise only
        /// those whose Code is empty.
        /// </summary>
        static public void UpdatePersonCode(
            string type, int? groupID, bool update,
                string pattern, int start)
        {
            // all holds every person and is used to keep new codes from colliding with existing
            // ones.
            List<Person> all = Person.GetList(null, "", null);
            List<Person> list = GetList(groupID, type, true);

            // Clearing the matching entries in all frees their old codes, so the numbering may
            // hand them out again.
            if (update)
            {
                foreach (Person o in all)
                {
                    bool ok = true;

                    if (!string.IsNullOrEmpty(type))
                    {
                        if (o.Type != type)
                            ok = false;
                    }

                    // A person is kept only when both the type filter and the group filter, where
                    // given, match.
                    if (groupID != null)
                        if ((o.GroupInfo.ID != groupID))
                            ok = false;

                    if (ok)
                        o.Code = "";
                }

                foreach (Person o in list)
                    o.Code = "";
            }
            else
                list = list.FindAll(delegate(Person e)
                             { return e.Code == ""; });

            // Example: pattern "M{0}", start 1, and an existing code "M1": the first person gets
            // M2 and the second gets M3, because code keeps increasing across the list.
            int code = start;
            foreach (Person item in list)
            {
                string finalCode;
                do
                {
                    finalCode = string.Format(pattern, code);
                    code++;
                    // After 999999999 the counter wraps back to 1, and numbers that are taken are
                    // skipped by the Exists check.
                    if (code > 999999999) code = 1;
                } while (all.Exists(e => e.Code == finalCode));
                item.Code = finalCode;
            }

            Utils.OpenConnection();
            foreach (Person item in list)
            {
                // Single quotes in the code are doubled so the SQL literal stays intact, and
                // UpdateUser records the current user's ID.
                string sql = string.Format(@"UPDATE [{0}] SET [Code]='{1}',[UpdateUser]={2}
						        WHERE [ID]={3}",
                    "Person", item.Code.Replace("'", "''"), User.CurrentUser.ID, item.ID);
                DatabaseHelper.ExecuteCommand(sql);
                // Each row update is followed by a 20 ms pause.
                System.Threading.Thread.Sleep(20);

            }
            DatabaseHelper.MainConnection.Close();
        }

        /// <summary>
        /// Clears Code for every person, or only for those in the given group and/or of the given
        /// type, and stamps UpdateUser.
        /// </summary>
        static public void DeletePersonCode(string type, int? groupID)
        {
            Utils.OpenConnection();

            // The "where 1=1" base lets each optional filter be appended as " and ...". Example:
            // groupID 3 with type "X" gives "where 1=1 and [GroupID]=3 and [Type]='X'".
            string sql = string.Format(@"UPDATE [{0}] SET [Code]=''
						        ,[UpdateUser]={1} where 1=1",
                "Person", User.CurrentUser.ID);
            sql += groupID == null ? "" : string.Format(" and [GroupID]={0}", groupID);
            if (!string.IsNullOrEmpty(type))
            {
                // When both a group and a type are given, only people matching both lose their
                // code, as UpdatePersonCode renumbers them.
                sql += " and";
                sql += string.IsNullOrEmpty(type) ? "" : " [Type]='" + type.Replace("'", "''") + "'";
            }

            DatabaseHelper.ExecuteCommand(sql);
            DatabaseHelper.MainConnection.Close();
        }

        /// <summary>
        /// Inserts through NextIdAndInsert and returns the ID it gives back; ToQueryFields is
        /// called with false for inserts and true for updates.
        /// </summary>
        static public int Insert(Person item)
        {
            return DatabaseHelper.NextIdAndInsert(ToQueryFields(item, false), "Person");
        }

        /// <summary>
        /// Inserts the same fields through InsertRecord without returning an ID.
        /// </summary>
        static public void InsertPartial(Person item)
        {
            DatabaseHelper.InsertRecord(ToQueryFields(item, false), "Person");
        }

        /// <summary>
        /// Updates through UpdateRecord and returns its result.
        /// </summary>
        static public int Update(Person item)
        {
            return DatabaseHelper.UpdateRecord(ToQueryFields(item, true), "Person");
        }

        /// <summary>
        /// Updates through UpdateRecordCore and returns nothing.
        /// </summary>
        static public void UpdatePartial(Person item)
        {
            DatabaseHelper.UpdateRecordCore(ToQueryFields(item, true), "Person");
        }

        /// <summary>
        /// Deletes without calling CanDelete and discards the resulting state.
        /// </summary>
        public static void Delete(int id)
        {
            Delete(id, false);
        }

        /// <summary>
        /// With check true, CanDelete runs first and nothing is removed unless it returns OK; the
        /// returned state tells the caller which case occurred.
        /// </summary>
        public static PersonDeleteState Delete(int id, bool check)
        {
            Utils.OpenConnection();

            PersonDeleteState flag = PersonDeleteState.OK;
            if (check)
                flag = CanDelete(id);

            if (flag == PersonDeleteState.OK)
            {
                // The fund, service and, for Club, attendance rows are deleted with the person.
                DatabaseHelper.ExecuteCommand("DELETE FROM [FundDetail] WHERE [PersonID]=" + id.ToString());
                DatabaseHelper.ExecuteCommand("DELETE FROM [Service] WHERE [PersonID]=" + id.ToString());
                if (ClubConfiguration.SelectedSoftwareGroup == ValdaLor.Classes.Constants.SoftwareGroups.Club)
                    DatabaseHelper.ExecuteCommand("DELETE FROM [Attendance] WHERE [PersonID]=" + id.ToString());
                DatabaseHelper.ExecuteCommand("DELETE FROM [Person] WHERE [ID]=" + id.ToString());
            }

            DatabaseHelper.MainConnection.Close();

            return flag;
        }

        /// <summary>
        /// Counts other persons with the same trimmed national code. OleDb binds the ? placeholders
        /// by position, so NationalCode fills the first and ID the second.
        /// </summary>
        static public bool CheckDuplicateNational(int idValue, string nationalCode)
        {
            bool opened = ComboHelpers.ControlHelpers.OpenIfClosed();

            string sql = @"SELECT count(*) FROM [Person] 
                            WHERE NationalCode=? ";
            // An idValue of zero or less means a record not yet saved, so every row is counted;
            // otherwise the record itself is excluded. Example: editing person 5 without changing
            // its code returns false.
            sql += idValue <= 0 ? "" : "and (ID<>?)";

            OleDbCommand cmd = new OleDbCommand(sql, DatabaseHelper.MainConnection);
            cmd.Parameters.AddWithValue("NationalCode", nationalCode.Trim());
            cmd.Parameters.AddWithValue("ID", idValue);

            int result = (int)cmd.ExecuteScalar();

            ComboHelpers.ControlHelpers.CloseIfOpened(opened);
            return result > 0;
        }

        /// <summary>
        /// Same check as CheckDuplicateNational, applied to the trimmed Code column.
        /// </summary>
        static public bool CheckDuplicateCode(int idValue, string code)
        {
            bool opened = ComboHelpers.ControlHelpers.OpenIfClosed();

            string sql = @"SELECT count(*) FROM [Person] 
                            WHERE [Code]=? ";
            sql += idValue <= 0 ? "" : "and (ID<>?)";

            OleDbCommand cmd = new OleDbCommand(sql, DatabaseHelper.MainConnection);
            cmd.Parameters.AddWithValue("Code", code.Trim());
            cmd.Parameters.AddWithValue("ID", idValue);

            int result = (int)cmd.ExecuteScalar();

            ComboHelpers.ControlHelpers.CloseIfOpened(opened);
            return result > 0;
        }

        /// <summary>
        /// Same check, applied to the trimmed RFID column.
        /// </summary>
        static public bool CheckDuplicateRFID(int idValue, string rfid)
        {
            bool opened = ComboHelpers.ControlHelpers.OpenIfClosed();

            string sql = @"SELECT count(*) FROM [Person] 
                            WHERE [RFID]=? ";
            sql += idValue <= 0 ? "" : "and (ID<>?)";

            OleDbCommand cmd = new OleDbCommand(sql, DatabaseHelper.MainConnection);
            cmd.Parameters.AddWithValue("RFID", rfid.Trim());
            cmd.Parameters.AddWithValue("ID", idValue);

            int result = (int)cmd.ExecuteScalar();

            ComboHelpers.ControlHelpers.CloseIfOpened(opened);
            return result > 0;
        }

        /// <summary>
        /// Returns true when another person has the same trimmed first and last name, both of which
        /// must match.
        /// </summary>
        static public bool CheckDuplicate(int idValue, string firstName, string lastName)
        {
            bool opened = ComboHelpers.ControlHelpers.OpenIfClosed();

            string sql = @"SELECT count(*) FROM [Person] 
                            WHERE [FirstName]=? and [LastName]=? ";
            sql += idValue <= 0 ? "" : "and (ID<>?)";

            OleDbCommand cmd = new OleDbCommand(sql, DatabaseHelper.MainConnection);
            cmd.Parameters.AddWithValue("FirstName", firstName.Trim());
            cmd.Parameters.AddWithValue("LastName", lastName.Trim());
            cmd.Parameters.AddWithValue("ID", idValue);

            int result = (int)cmd.ExecuteScalar();

            ComboHelpers.ControlHelpers.CloseIfOpened(opened);
            return result > 0;
        }

        #endregion Methods
    }
}
