/*
 * Supplies the static database checks and mappings behind the Person entity: duplicate-name
 * lookups, sex-title text, row-to-object and object-to-field conversion, and the dependency scan
 * used before deleting a person. Each query method first calls ControlHelpers.OpenIfClosed and
 * finally passes the returned flag to ControlHelpers.CloseIfOpened, working on the shared
 * DatabaseHelper.MainConnection. CanDelete builds a flag set by running the Has* probes chosen by
 * the configured software, and some probes check the configuration again themselves.
 * FromDataReader and ToQueryFields map columns to properties in opposite directions; a column
 * added to one usually needs the same change in the other.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using ValdaLor.Code;
using ValdaLor.Classes;
using App.Config;
using App.Database;
using ComboHelpers;

namespace MiviZo
{
    public partial class Person : IEntity
    {
        /// <summary>
        /// Returns true when another row with the same first name, last name and mobile exists. A
        /// positive idValue adds an ID exclusion so that an edited record does not match itself;
        /// zero or less counts every match, as when adding. Inputs are not trimmed here, unlike the
        /// DuplicateCount methods. There is no try block, so query exceptions reach the caller.
        /// </summary>
        public static bool CheckDuplicateMobile(int idValue, string firstName, string lastName, string mobile)
        {
            bool opened = ControlHelpers.OpenIfClosed();
            string sql = "SELECT Count(*) As Total FROM Person WHERE (FirstName=@fname) AND (LastName=@lname) AND Mobile=@mobile ";
            // The trailing spaces in both SQL fragments keep the concatenated clauses apart.
            sql += idValue <= 0 ? "" : "AND ( ID <> @id ) ";
            OleDbCommand cm = new OleDbCommand(sql, DatabaseHelper.MainConnection);
            cm.Parameters.AddWithValue("@fname", firstName);
            cm.Parameters.AddWithValue("@lname", lastName);
            cm.Parameters.AddWithValue("@mobile", mobile);
            cm.Parameters.AddWithValue("@id", idValue);
            int id = (int)cm.ExecuteScalar();
            ControlHelpers.CloseIfOpened(opened);
            return id > 0;
        }
        /// <summary>
        /// Counts rows with the same trimmed first and last name. Any exception is swallowed and
        /// yields 0. A null name also yields 0, because Trim throws inside the try.
        /// </summary>
        public static int DuplicateCount(string firstName, string lastName)
        {
            bool opened = ControlHelpers.OpenIfClosed();
            int count = 0;
            try
            {
                string sql = "Select Count(*) AS [Total] From [People] Where (FirstName=@fname) AND (LastName=@lname)";
                OleDbCommand cm = new OleDbCommand(sql, DatabaseHelper.MainConnection);
                cm.Parameters.AddWithValue("@fname", firstName.Trim());
                cm.Parameters.AddWithValue("@lname", lastName.Trim());
                count = (int)cm.ExecuteScalar();
            }
            catch { }
            ControlHelpers.CloseIfOpened(opened);
            return count;
        }
        /// <summary>
        /// Same as DuplicateCount, with the trimmed national code also required to match. A failure
        /// or a null argument returns 0.
        /// </summary>
        public static int DuplicateCountNational(string firstName, string lastName, string nationalCode)
        {
            bool opened = ControlHelpers.OpenIfClosed();
            int count = 0;
            try
            {
                string sql = "Select Count(*) AS [Total] From [People] Where (FirstName=@fname) AND (LastName=@lname) AND [NationalCode]=@n";
                OleDbCommand cm = new OleDbCommand(sql, DatabaseHelper.MainConnection);
                cm.Parameters.AddWithValue("@fname", firstName.Trim());
                cm.Parameters.AddWithValue("@lname", lastName.Trim());
                cm.Parameters.AddWithValue("@n", nationalCode.Trim());
                count = (int)cm.ExecuteScalar();
            }
            catch { }
            ControlHelpers.CloseIfOpened(opened);
            return count;
        }
        /// <summary>
        /// Same as DuplicateCount, with the trimmed mobile also required to match. A failure or a
        /// null argument returns 0.
        /// </summary>
        public static int DuplicateCountMobile(string firstName, string lastName, string mobile)
        {
            bool opened = ControlHelpers.OpenIfClosed();
            int count = 0;
            try
            {
                string sql = "Select Count(*) AS [Total] From [People] Where (FirstName=@fname) AND (LastName=@lname) AND [Mobile]=@m";
                OleDbCommand cm = new OleDbCommand(sql, DatabaseHelper.MainConnection);
                cm.Parameters.AddWithValue("@fname", firstName.Trim());
                cm.Parameters.AddWithValue("@lname", lastName.Trim());
                cm.Parameters.AddWithValue("@m", mobile.Trim());
                count = (int)cm.ExecuteScalar();
            }
            catch { }
            ControlHelpers.CloseIfOpened(opened);
            return count;
        }

        /// <summary>
        /// Maps the stored sex code to a display title. "0" and "1" each have a title, and any
        /// other value, including null, gives an empty string.
        /// </summary>
        public static string GetSexTitle(string sex)
        {
            if (sex == "0")
                return "اقا";
            if (sex == "1")
                return "خانم";
            return "";
        }
        /// <summary>
        /// Returns an SQL iif expression for use inside a SELECT. Unlike GetSexTitle, it gives the
        /// second title for every value other than '0', including NULL or unknown codes.
        /// </summary>
        public static string GetSexTitleDB()
        {
            return "iif(Sex='0','اقا','خانم') ";
        }


        /// <summary>
        /// Builds a Person from the current reader row. Text columns use ToString, so a DBNull
        /// becomes an empty string. The three nullable dates map DBNull to null. ID, GroupID,
        /// PreDebt, Status, Deleted, RegTime, EditTime and UserID are cast directly, so each must
        /// be non-null and of exactly that type, or the cast throws.
        /// </summary>
        private static Person FromDataReader(OleDbDataReader dr)
        {
            Person p = new Person((int)dr["ID"], dr["FirstName"].ToString(), dr["LastName"].ToString(), dr["Mobile"].ToString(), dr["NationalCode"].ToString(), dr["Code"].ToString())
            {
                RFID = dr["RFID"].ToString(),
                GroupInfo =
                    new PersonGroup((int)dr["GroupID"], dr["GroupName"].ToString()),
                Father = dr["Father"].ToString(),
                Sex = dr["Sex"].ToString(),
                Tel = dr["Tel"].ToString(),
                Fax = dr["Fax"].ToString(),
                Email = dr["Email"].ToString(),
                PostalCode = dr["PostalCode"].ToString(),
                Address = dr["Address"].ToString(),
                ShSh = dr["ShSh"].ToString(),
                Marital = dr["Marital"].ToString(),
                Birthday = dr["Birthday"] != DBNull.Value ? (DateTime?)dr["Birthday"] : null,
                Type = dr["Type"].ToString(),
                FileNo = dr["FileNo"].ToString(),
                PreDebt = (double)dr["PreDebt"],
                Insurance = dr["Insurance"].ToString(),
                Blood = dr["Blood"].ToString(),
                Desc = dr["Desc"].ToString()
            };

            p.ClubRegDate = dr["ClubRegDate"] != DBNull.Value ? (DateTime?)dr["ClubRegDate"] : null;
            p.Validate = dr["Validate"] != DBNull.Value ? (DateTime?)dr["Validate"] : null;
            p.Status = (bool)dr["Status"];
            p.Deleted = (bool)dr["Deleted"];

            p.RegTime = (DateTime)dr["RegTime"];
            p.EditTime = (DateTime)dr["EditTime"];
            // Only the user ID is loaded; the user name is left empty.
            p.UserInfo = new User((int)dr["UserID"], "");
            return p;
        }

        /// <summary>
        /// Produces the column/value/type list that a save uses, in the reverse direction of
        /// FromDataReader. Null dates are sent as DBNull.Value. RegTime is stamped with the current
        /// time, and UserID comes from User.CurrentUser, so both GroupInfo and a current user must
        /// be set. EditTime is not in the list.
        /// </summary>
        private static List<DBQueryField> ToQueryFields(Person person, bool add)
        {
            List<DBQueryField> fields = new List<DBQueryField>
                { 
                    new DBQueryField("ID",
                    person.ID, DBDataType.Integer),
                    new DBQueryField("GroupID",
                    person.GroupInfo.ID, DBDataType.Integer),
                    new DBQueryField("Sex", person.Sex, DBDataType.String),
                    new DBQueryField("FirstName",
                    person.FirstName, DBDataType.StringTrim),
                    new DBQueryField("LastName",
                    person.LastName, DBDataType.StringTrim),
                    new DBQueryField("Father",
                    person.Father, DBDataType.StringTrim),
                    new DBQueryField("Mobile",
                    person.Mobile, DBDataType.StringTrim),
                    new DBQueryField("Tel",
                    person.Tel, DBDataType.StringTrim),
                    new DBQueryField("Fax",
                    person.Fax, DBDataType.StringTrim),
                    new DBQueryField("Email",
                    person.Email, DBDataType.StringTrim),
                    new DBQueryField("PostalCode",
                    person.PostalCode, DBDataType.StringTrim),
                    new DBQueryField("Address",
                    person.Address, DBDataType.String),
                    new DBQueryField("NationalCode",
                    person.NationalCode, DBDataType.StringTrim),
                    new DBQueryField("ShSh",
                    person.ShSh, DBDataType.StringTrim),
                    new DBQueryField("Marital",
                    person.Marital, DBDataType.String),
                    new DBQueryField("Birthday",
                    person.Birthday.HasValue ? (object)person.Birthday : DBNull.Value, DBDataType.Date),
                    new DBQueryField("Type",
                    person.Type, DBDataType.String),
                    new DBQueryField("FileNo",
                    person.FileNo, DBDataType.StringTrim),
                    new DBQueryField("PreDebt",
                    person.PreDebt, DBDataType.Double),
                    new DBQueryField("Insurance",
                    person.Insurance, DBDataType.StringTrim),
                    new DBQueryField("Blood",
                    person.Blood, DBDataType.String),
                    new DBQueryField("Desc",
                    person.Desc, DBDataType.String),
                    new DBQueryField("Code",
                    person.Code, DBDataType.StringTrim),
                    new DBQueryField("RFID",
                    person.RFID, DBDataType.StringTrim),
                    new DBQueryField("ClubRegDate",
                    person.ClubRegDate.HasValue ? (object)person.ClubRegDate : DBNull.Value, DBDataType.Date),
                    new DBQueryField("Validate",
                    person.Validate.HasValue ? (object)person.Validate : DBNull.Value, DBDataType.Date),
                    new DBQueryField("RegTime", DateTime.Now, DBDataType.Now),
                    new DBQueryField("UserID",
                                     User.CurrentUser.ID, DBDataType.Integer)
                };
            return fields;
        }

        /// <summary>
        /// Returns a flag set of reasons the person cannot be deleted, where Free means no reason
        /// was found. ID 1 always gets Admin. The other probes run only for the configured
        /// software. For example, in the Queue software a person with a queue entry gets Queue, or
        /// Admin|Queue if the ID is 1. A software value with no case adds nothing further.
        /// </summary>
        public static PersonDeleteState CanDelete(int id)
        {
            // The connection is opened once around all the probes and closed afterwards through
            // the returned flag.
            bool opened = ControlHelpers.OpenIfClosed();
            var r = PersonDeleteState.Free;
            if (id == 1)
                r |= PersonDeleteState.Admin;

            switch (ClubConfiguration.SelectedSoftware)
            {
                case Constants.Softwares.Club:
                case Constants.Softwares.Academy:
                case Constants.Softwares.Fitness:
                    {
                        // The literal 0 converts implicitly to the enum, so a false probe leaves r
                        // unchanged.
                        r |= HasPay(id) ? PersonDeleteState.Pay : 0;
                        r |= HasReceive(id) ? PersonDeleteState.Receive : 0;
                        r |= HasService(id) ? PersonDeleteState.Service : 0;
                        // HasWork filters again by software. Under Academy it returns false, so
                        // Academy never sets the Work flag even though this case calls it.
                        r |= HasWork(id) ? PersonDeleteState.Work : 0;
                        r |= HasPersonClass(id) ? PersonDeleteState.PersonClass : 0;
                        r |= HasCoachPersonClass(id) ? PersonDeleteState.CoachPersonClass : 0;
                        r |= HasCoachClass(id) ? PersonDeleteState.CoachClass : 0;
                        r |= HasReminder(id) ? PersonDeleteState.Reminder : 0;


                    }
                    break;
                case Constants.Softwares.Queue:
                    {
                        r |= HasQueue(id) ? PersonDeleteState.Queue : 0;
                        r |= HasReminder(id) ? PersonDeleteState.Reminder : 0;
                    }
                    break;
                case Constants.Softwares.Charge:
                case Constants.Softwares.Apartment:
                case Constants.Softwares.Building:
                    r |= HasPay(id) ? PersonDeleteState.Pay : 0;
                    r |= HasReceive(id) ? PersonDeleteState.Receive : 0;
                    r |= HasHome(id) ? PersonDeleteState.Home : 0;
                    r |= HasCharge(id) ? PersonDeleteState.Charge : 0;
                    r |= HasReminder(id) ? PersonDeleteState.Reminder : 0;
                    break;
                case Constants.Softwares.GameClub:
                    {
                        r |= HasPay(id) ? PersonDeleteState.Pay : 0;
                        r |= HasReceive(id) ? PersonDeleteState.Receive : 0;
                        r |= HasFactor(id) ? PersonDeleteState.Factor : 0;
                        r |= HasReminder(id) ? PersonDeleteState.Reminder : 0;
                    }
                    break;
                case Constants.Softwares.Shift:
                    {
                        r |= HasSection(id) ? PersonDeleteState.Section : 0;
                        r |= HasSchedule(id) ? PersonDeleteState.Schedule : 0;
                        r |= HasReminder(id) ? PersonDeleteState.Reminder : 0;
                    }
                    break;
            }
            ControlHelpers.CloseIfOpened(opened);
            return r;
        }



        /// <summary>
        /// True when the Factors table has a record matching the given id in its ID column, as
        /// decided by DatabaseHelper.HasMatchingRecord.
        /// </summary>
        public static bool HasPay(int id)
        {
            return DatabaseHelper.HasMatchingRecord("Factors", "ID", id);
        }

        /// <summary>
        /// True when the Receipts table has a record matching the given id in its ID column.
        /// </summary>
        public static bool HasReceive(int id)
        {
            return DatabaseHelper.HasMatchingRecord("Receipts", "ID", id);
        }

        /// <summary>
        /// Returns false outside the Club software group, whatever the data, so callers in other
        /// groups never see Service dependencies.
        /// </summary>
        public static bool HasService(int id)
        {
            if (ClubConfiguration.SelectedSoftwareGroup != Constants.SoftwareGroups.Club)
                return false;
            return DatabaseHelper.HasMatchingRecord("PersonServices", "ID", id);
        }
        /// <summary>
        /// Only the Club and Fitness software look at WorkTimes. Every other selection returns
        /// false without querying.
        /// </summary>
        public static bool HasWork(int id)
        {
            if (ClubConfiguration.SelectedSoftware != Constants.Softwares.Club &&
                ClubConfiguration.SelectedSoftware != Constants.Softwares.Fitness)
                return false;
            // The table name is passed already bracketed, unlike the other calls to
            // HasMatchingRecord here.
            return DatabaseHelper.HasMatchingRecord("[WorkTimes]", "ID", id);
        }



    }
}
