/*
 * Maps rows of the receipt table to Receive objects and writes them back, and builds receipt SMS
 * text and an Excel import for receipts. Reads assemble SQL from Resources fragments and turn each
 * joined row into an object through CreateItemFromReader. Writes go through GetQueryFields into
 * DatabaseHelper. The bulk paths (InsertGroup and the Excel callback AddItem) open the shared
 * MainConnection once, take the current maximum ID plus one, give each new row the next ID, and
 * close the connection at the end. SMS text comes from the pattern of configuration section 2, and
 * delete checks vary with the selected software.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Forms;
using App.Database;
using App.Config;
using ComboHelpers;
using PersonPresenceMaintenance;
using Formatting;

namespace MiviZo {
    /// <summary>
    /// A single receipt: who paid, when, how much, by which method and bank, and who last edited
    /// it, with related person, group and bank data carried as nested objects.
    /// </summary>
    public class Receive : IEntity {
        public int ID { get; set; }

        public string Name { get; set; }

        public DateTime Date { get; set; }

        public PersonGroup PersonGroupInfo { get; set; }

        public Person PersonInfo { get; set; }

        public double Price { get; set; }

        public string Desc { get; set; }

        /// <summary>
        /// Holds a Constants.ReceiveTypes value cast to int, as AddItem sets it for Cash or ByRef.
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// When read, ID is -1 if the row's bank column is null; imported cash receipts are written
        /// with ID 0.
        /// </summary>
        public Bank BankInfo { get; set; }

        public DateTime RegTime { get; set; }

        public DateTime EditTime { get; set; }

        /// <summary>
        /// Only the ID is filled when read; writes ignore this property and record User.CurrentUser
        /// instead.
        /// </summary>
        public User UserInfo { get; set; }

        /// <summary>
        /// Read from the row but not written by GetQueryFields.
        /// </summary>
        public bool Deleted { get; set; }

        public Receive() { }

        /// <summary>
        /// Name is what ToString returns; rows read by CreateItemFromReader pass "", so their
        /// ToString is empty.
        /// </summary>
        public Receive(int id, string name) {
            ID = id;
            Name = name;
        }

        public override string ToString() {
            return Name;
        }

        /// <summary>
        /// The overloads below only set the fields they take; every other SearchFilter field keeps
        /// its default.
        /// </summary>
        public static List<Receive> GetList() {
            return GetList(new SearchFilter());
        }

        public static List<Receive> GetList(DateTime? from, DateTime? to) {
            return GetList(new SearchFilter() { DateFrom = from, DateTo = to });
        }

        public static List<Receive> GetList(string sort, bool asc) {
            return GetList(new SearchFilter() { Sort1 = sort, SortAsc1 = asc });
        }

        public static List<Receive> GetList(string sort, bool asc, DateTime? from, DateTime? to) {
            return GetList(new SearchFilter() { Sort1 = sort, SortAsc1 = asc, DateFrom = from, DateTo = to });
        }

        /// <summary>
        /// Builds the query in a fixed order: base select, then one formatted fragment for each
        /// non-null ID filter, then the deleted clause, then ordering. For example, PersonID 5 with
        /// the other IDs null gives Db_Receive + GetList + PersonID fragment(5) + WhereDeleted +
        /// order-by, so every filter must come before ordering.
        /// </summary>
        public static List<Receive> GetList(SearchFilter sf) {
            List<Receive> list = new List<Receive>();
            Utils.OpenConnection();
            string query = Resources.Db_Receive + Resources.Db_Receive_GetList;
            query += sf.PersonID == null ? "" : string.Format(Resources.Db_Receive_GetList_PersonID, sf.PersonID);
            query += sf.BankID == null ? "" : string.Format(Resources.Db_Receive_GetList_BankID, sf.BankID);
            query += sf.PersonGroupID == null ? "" : string.Format(Resources.Db_Receive_GetList_PersonGroupID, sf.PersonGroupID);
            query += Resources.Db_WhereDeleted;
            query += AttendanceBatch.BuildOrderBy(Resources.Db_Receive_GetListFinal, false, sf);
            // The date bounds are not appended here; they are handed to Utils.GetDateCmd with the
            // date column name.
            OleDbCommand cmd = Utils.GetDateCmd(query, Resources.Db_Col_Date, sf.DateFrom, sf.DateTo);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read()) {
                list.Add(CreateItemFromReader(dr));
            }
            // The reader is closed before the shared connection it runs on.
            dr.Close();
            DatabaseHelper.MainConnection.Close();
            return list;
        }

        /// <summary>
        /// Returns null when no row matches id; if several rows match, only the first is used.
        /// </summary>
        public static Receive Get(int id) {
            Receive item = null;
            Utils.OpenConnection();
            string query = Resources.Db_Receive + Resources.Db_Receive_Get + id.ToString();
            OleDbCommand cmd = new OleDbCommand(query, DatabaseHelper.MainConnection);
            OleDbDataReader dr = cmd.ExecuteReader();
            if (dr.Read()) {
                item = CreateItemFromReader(dr);
            }
            dr.Close();
            DatabaseHelper.MainConnection.Close();
            return item;
        }

        /// <summary>
        /// Lets DatabaseHelper choose the next ID and returns its result, unlike InsertPartial,
        /// which writes item.ID as given.
        /// </summary>
        public static int Insert(Receive item) {
            return DatabaseHelper.NextIdAndInsert(GetQueryFields(item, false), Resources.Db_TblReceive);
        }

        /// <summary>
        /// Used by the bulk paths after they have opened the connection and assigned IDs
        /// themselves.
        /// </summary>
        public static void InsertPartial(Receive item) {
            DatabaseHelper.InsertRecord(GetQueryFields(item, false), Resources.Db_TblReceive);
        }

        /// <summary>
        /// One Receive object is reused: for each person its PersonInfo and ID are overwritten
        /// before insert, so afterwards it holds the last person's values. SMS texts are built in
        /// the same pass, and the sending form is shown only after the connection is closed and
        /// only when the section is set to send automatically.
        /// </summary>
        public static void InsertGroup(List<Person> people, Receive receive) {
            List<SMSMessage> list = new List<SMSMessage>();
            // The same section number 2 is used by CreateSMS and SendSMS.
            SMSSection section = Array.Find(ClubConfiguration.SectionTable, s => s.ID == 2);
            Utils.OpenConnection();
            int id = 1;
            // Any exception from the query or the int cast leaves id at 1. Otherwise, with a
            // maximum of 40, three people get IDs 41, 42 and 43.
            try {
                id = (int)DatabaseHelper.QueryScalar(Resources.Db_MaxID) + 1;
            } catch { }
            foreach (Person p in people) {
                receive.PersonInfo = p;
                receive.ID = id;
                id++;
                InsertPartial(receive);
                string text = CreateSMS(receive, section.Text);
                list.Add(new SMSMessage(p.Name, p.Mobile, text));
            }
            DatabaseHelper.MainConnection.Close();
            if (section.AutoSend) {
                Tools.SMSSendingForm sms = new MiviZo.Tools.SMSSendingForm(list);
                sms.ShowDialog();
            }
        }

        /// <summary>
        /// Update returns DatabaseHelper.UpdateRecord's result; UpdatePartial calls
        /// UpdateRecordCore and returns nothing.
        /// </summary>
        public static int Update(Receive item) {
            return DatabaseHelper.UpdateRecord(GetQueryFields(item, true), Resources.Db_TblReceive);
        }

        public static void UpdatePartial(Receive item) {
            DatabaseHelper.UpdateRecordCore(GetQueryFields(item, true), Resources.Db_TblReceive);
        }

        public static void Delete(int id) {
            Delete(id, false);
        }

        /// <summary>
        /// With check false the row is deleted unconditionally. With check true, the flags from
        /// CanDelete must all be clear (OK) before the delete runs, and the flags are returned so
        /// the caller can tell which dependents blocked it.
        /// </summary>
        public static ReceiveDeleteState Delete(int id, bool check) {
            Utils.OpenConnection();
            ReceiveDeleteState state = ReceiveDeleteState.OK;
            if (check) {
                // The connection is already open, so CanDelete's OpenIfClosed reports false and
                // CanDelete leaves the connection for this method to close.
                state = CanDelete(id);
            }
            if (state == MiviZo.ReceiveDeleteState.OK) {
                DatabaseHelper.ExecuteCommand(Resources.Db_Receive + Resources.Db_Receive_Delete + id.ToString());
            }
            DatabaseHelper.MainConnection.Close();
            return state;
        }

        /// <summary>
        /// Looks for another row, excluding this id, whose name column equals the trimmed name;
        /// name must not be null because Trim is called on it.
        /// </summary>
        public static bool CheckDuplicate(int id, string name) {
            return DatabaseHelper.RecordExists(Resources.Db_Receive, Resources.Db_Col_Name, name.Trim(), Resources.Db_WhereIDNotEqual, id);
        }

        /// <summary>
        /// Expects a joined row carrying person, group, bank and user columns. Every cast column
        /// must be non-null except the bank key, whose null becomes Bank(-1, ""). The mobile column
        /// fills both the Person constructor argument and the Mobile property.
        /// </summary>
        private static Receive CreateItemFromReader(OleDbDataReader reader) {
            Receive item = new Receive((int)reader[Resources.Db_Col_R_ID], "") {
                PersonGroupInfo = new PersonGroup((int)reader[Resources.Db_Col_Table_ID], reader[Resources.Db_Col_PersonGroupName].ToString()),
                PersonInfo = new Person((int)reader[Resources.Db_Col_FID_Person], reader[Resources.Db_Col_FirstName].ToString(), reader[Resources.Db_Col_LastName].ToString(), 
                    reader[Resources.Db_Col_R_PhoneBook_Mobile].ToString(), reader[Resources.Db_Col_NationalCode].ToString(), reader[Resources.Db_Col_Code].ToString()) {
                        Sex = reader[Resources.Db_Col_Sex].ToString(),
                        Father = reader[Resources.Db_Col_ParentName].ToString(),
                        ShSh = reader[Resources.Db_Col_ShSh].ToString(),
                        Tel = reader[Resources.Db_Col_R_PhoneBook_Tel].ToString(),
                        Mobile = reader[Resources.Db_Col_R_PhoneBook_Mobile].ToString(),
                        Fax = reader[Resources.Db_Col_R_PhoneBook_Fax].ToString(),
                        Email = reader[Resources.Db_Col_R_PhoneBook_Email].ToString(),
                        PostalCode = reader[Resources.Db_Col_PostalCode].ToString(),
                        Address = reader[Resources.Db_Col_Address].ToString(),
                        Desc = reader[Resources.Db_Col_Desc].ToString()
                    },
                Date = (DateTime)reader[Resources.Db_Col_Date],
                Price = (double)reader[Resources.Db_Col_R_Price],
                Desc = reader[Resources.Db_Col_R_Desc].ToString(),
                Type = (int)reader[Resources.Db_Col_R_Type],
                BankInfo = reader[Resources.Db_Col_FID_Bank] == DBNull.Value ? new Bank(-1, "") : new Bank((int)reader[Resources.Db_Col_FID_Bank], reader[Resources.Db_Col_BankName].ToString()),
                Deleted = (bool)reader[Resources.Db_Col_Deleted],
                RegTime = (DateTime)reader[Resources.Db_Col_RegTime],
                EditTime = (DateTime)reader[Resources.Db_Col_EditTime],
                UserInfo = new User((int)reader[Resources.Db_Col_FID_User], "")
            };
            return item;
        }

        /// <summary>
        /// Both inserts and updates send the same list, including ID, with EditTime set to now and
        /// the user taken from User.CurrentUser. PersonInfo and BankInfo must be non-null because
        /// their IDs are read; RegTime and Deleted are not included.
        /// </summary>
        private static List<DBQueryField> GetQueryFields(Receive item, bool update) {
            List<DBQueryField> queryFields = new List<DBQueryField>() {
                new DBQueryField(Resources.Db_Col_R_ID, item.ID, DBDataType.Integer),
                new DBQueryField(Resources.Db_Col_FID_Person, item.PersonInfo.ID, DBDataType.Integer),
                new DBQueryField(Resources.Db_Col_Date, item.Date, DBDataType.Date),
                new DBQueryField(Resources.Db_Col_R_Price, item.Price, DBDataType.Double),
                new DBQueryField(Resources.Db_Col_R_Type, item.Type, DBDataType.Integer),
                new DBQueryField(Resources.Db_Col_FID_Bank, item.BankInfo.ID, DBDataType.Integer),
                new DBQueryField(Resources.Db_Col_R_Desc, item.Desc, DBDataType.String),
                new DBQueryField(Resources.Db_Col_EditTime, DateTime.Now, DBDataType.Now),
                new DBQueryField(Resources.Db_Col_FID_User, User.CurrentUser.ID, DBDataType.Integer)
            };
            return queryFields;
        }

        /// <summary>
        /// Combines flags for each dependent table that still references the receipt. For example,
        /// under Club with both service and class-detail rows it returns HasService |
        /// HasPersonClassDetail. Software values not listed leave it OK. OpenIfClosed and
        /// CloseIfOpened let it run alone or inside Delete's open connection.
        /// </summary>
        public static ReceiveDeleteState CanDelete(int id) {
            bool opened = ControlHelpers.OpenIfClosed();
            ReceiveDeleteState state = ReceiveDeleteState.OK;
            switch (ClubConfiguration.SelectedSoftware) {
                case Constants.Softwares.Club:
                case Constants.Softwares.Fitness:
                    state |= HasService(id) ? ReceiveDeleteState.HasService : ReceiveDeleteState.OK;
                    state |= HasPersonClassDetail(id) ? ReceiveDeleteState.HasPersonClassDetail : ReceiveDeleteState.OK;
                    break;
                case Constants.Softwares.GameClub:
                    state |= HasFactor(id) ? ReceiveDeleteState.HasFactor : ReceiveDeleteState.OK;
                    break;
            }
            ControlHelpers.CloseIfOpened(opened);
            return state;
        }

        /// <summary>
        /// Each of these three checks reports whether a dependent table has any row whose receipt
        /// key equals id.
        /// </summary>
        public static bool HasFactor(int id) {
            return DatabaseHelper.HasMatchingRecord(Resources.Db_Table_S_Factor, Resources.Db_Col_FID_Receive, id);
        }

        public static bool HasService(int id) {
            return DatabaseHelper.HasMatchingRecord(Resources.Db_Table_Service, Resources.Db_Col_FID_Receive, id);
        }

        public static bool HasPersonClassDetail(int id) {
            return DatabaseHelper.HasMatchingRecord(Resources.Db_Table_PersonClassDetails, Resources.Db_Col_FID_Receive, id);
        }

        /// <summary>
        /// The text is a SQL template from Resources, formatted with the sex-title expression and
        /// the receipt id, and sent with the listed tag columns to section 2. auto chooses the
        /// automatic sender, whose error text is discarded.
        /// </summary>
        public static bool SendSMS(int id, bool auto) {
            string[] tags = new string[] { Resources.E_SMS_SexTitle, Resources.Db_Col_Name, Resources.Db_Col_Code, Resources.Db_Col_Date, Resources.Db_Col_R_Price };
            string text = Resources.Sql_Receive_BalanceGreaterThan;
            text = string.Format(text, Person.GetSexTitleDB(), id.ToString());
            if (!auto) {
                return SMS.SendSectionSMS(2, text, tags);
            }
            string err;
            return SMS.SendAutoSectionSMS(2, text, tags, out err);
        }

        /// <summary>
        /// Sends ready text to one mobile number, manually or automatically, through section 2.
        /// </summary>
        public static bool SendSMS(string mobile, string text, bool auto) {
            if (!auto) {
                return SMS.SendSectionSMS(2, mobile, text);
            }
            string err;
            return SMS.SendAutoSectionSMS(2, mobile, text, out err);
        }

        /// <summary>
        /// Starts a thread and returns at once; the bool result of SendSMS is not reported to the
        /// caller.
        /// </summary>
        public static void SendSMSAsync(string mobile, string text, bool auto) {
            System.Threading.Thread t = new System.Threading.Thread(() => SendSMS(mobile, text, auto));
            t.Start();
        }

        /// <summary>
        /// Uses the text of section 2 as the pattern.
        /// </summary>
        public static string CreateSMS(Receive receive) {
            SMSSection section = Array.Find(ClubConfiguration.SectionTable, s => s.ID == 2);
            return CreateSMS(receive, section.Text);
        }

        /// <summary>
        /// Replaces each placeholder token with a value: the amount through Utils.ToNumberString,
        /// the date through FormatMMNM, and, when PersonInfo is set, the sex title, first name and
        /// last name. With PersonInfo null the person tokens stay in the text unchanged.
        /// </summary>
        public static string CreateSMS(Receive receive, string pattern) {
            string text = pattern.Replace(Resources.E_SMS_ReceiveAmount, Utils.ToNumberString(receive.Price, true));
            text = text.Replace(Resources.E_SMS_Date, receive.Date.FormatMMNM());
            if (receive.PersonInfo != null) {
                text = text.Replace(Resources.E_SMS_PersonSex, Person.GetSexTitle(receive.PersonInfo.Sex));
                text = text.Replace(Resources.E_SMS_PersonName, receive.PersonInfo.FirstName);
                text = text.Replace(Resources.E_SMS_PersonFamily, receive.PersonInfo.LastName);
            }
            return text;
        }

        /// <summary>
        /// The first column's caption depends on the software: Club, Fitness and Academy use
        /// E_Person_Excel. The 3×6 array gives headers, example values and requirement notes, and
        /// the field order fixes the row.Values indices AddItem reads: 0 person code, 1 date, 2
        /// amount, 3 method, 4 bank, 5 description.
        /// </summary>
        public static void ImportExcel() {
            string param = Resources.E_Person;
            if (ClubConfiguration.SelectedSoftware == Constants.Softwares.Club || ClubConfiguration.SelectedSoftware == Constants.Softwares.Fitness || ClubConfiguration.SelectedSoftware == Constants.Softwares.Academy) {
                param = Resources.E_Person_Excel;
            }
            var excelFields = new string[,] {
                {   param, Resources.E_DateDetails, Resources.E_Amount,                          Resources.E_ReceiveMethod, Resources.E_Bank,  Resources.E_Desc   },
                {   Resources.E_ImportExcel,Resources.E_ExcelTitleExample, Resources.E_AmountExample,  Resources.E_IsMandatory + Resources.E_Or + Resources.E_ByRef,  Resources.E_MandatoryIf + "'" + Resources.E_ByRef + "'",         "" },
                {   Resources.E_IsMandatory,    Resources.E_ForExample, Resources.E_IsMandatoryNumber,     Resources.E_IsMandatory + Resources.E_Or + Resources.E_ByRef,  Resources.E_MandatoryIf + "'" + Resources.E_ByRef + "'",  "" }
            };
            ExcelData excelData = new ExcelData(excelFields, AddItem);
            excelData.Fields.Add(new ExcelField(param, false));
            excelData.Fields.Add(new ExcelField(Resources.E_DateDetails, false, Resources.E_ExcelDateText, null, ExcelDataType.Date, DateTime.Today));
            excelData.Fields.Add(new ExcelField(Resources.E_Amount, false, Resources.E_Integer, null, ExcelDataType.Double, ""));
            excelData.Fields.Add(new ExcelField(Resources.E_ReceiveMethod, true, Resources.E_ReceiveMethodEx, null, ExcelDataType.String, ""));
            excelData.Fields.Add(new ExcelField(Resources.E_BankName, true, Resources.E_OptionalExample, null, ExcelDataType.String, ""));
            excelData.Fields.Add(new ExcelField(Resources.E_Desc, true, Resources.E_OptionalExample, null, ExcelDataType.String, ""));
            ExcelImportWizardForm excelForm = new ExcelImportWizardForm(excelData, false);
            excelForm.ShowDialog();
        }

        /// <summary>
        /// Loads all banks and people once, then handles only rows marked IsValid, giving each row
        /// Insert or Fail with a reason instead of stopping. id grows only after a successful
        /// insert, so failed rows use up no ID. It returns true whatever the rows' results.
        /// </summary>
        private static bool AddItem(List<ExcelRow> list, bool update) {
            List<Bank> banks = Bank.GetList();
            List<Person> people = Person.GetList();
            Utils.OpenConnection();
            int id = 1;
            try {
                id = (int)DatabaseHelper.QueryScalar(Resources.Db_Receive_MaxID) + 1;
            } catch { }
            foreach (ExcelRow row in list.Where(t => t.IsValid)) {
                try {
                    string code = row.Values[0].ToString().Trim();
                    // The person is matched by Code equal to the trimmed first cell; with
                    // duplicate codes FindIndex takes the first.
                    int pId = people.FindIndex(p => p.Code == code);
                    if (pId == -1) {
                        row.AddResult = AddDBResult.Fail;
                        row.Desc = Resources.Db_Err_NotFound;
                        continue;
                    }
                    // bankId starts at -1, but every path that reaches the insert has replaced it.
                    int type, bankId = -1;
                    string bankName = row.Values[4].ToString().Trim();
                    switch (row.Values[3].ToString().Trim()) {
                        // Cash receipts take bank ID 0 and a fixed name, so the Bank column is
                        // ignored for them.
                        case Resources.E_Cash:
                            type = (int)Constants.ReceiveTypes.Cash;
                            bankId = 0;
                            bankName = Resources.E_Query;
                            break;
                        case Resources.E_ByRef:
                            type = (int)Constants.ReceiveTypes.ByRef;
                            // ByRef receipts need a bank whose Name equals the trimmed cell
                            // exactly, as the sheet's note says; otherwise the row fails with a
                            // bank-not-found message.
                            int bId = banks.FindIndex(b => b.Name == bankName);
                            if (bId == -1) {
                                row.AddResult = AddDBResult.Fail;
                                row.Desc = Resources.Db_Err_BankNotFound;
                                continue;
                            }
                            bankId = banks[bId].ID;
                            break;
                        default:
                            row.AddResult = AddDBResult.Fail;
                            row.Desc = Resources.Db_ErrorReceiveMethod;
                            continue;
                    }
                    
                    // The cells are cast directly to DateTime and double; a cell of another type
                    // throws and the catch below marks the row as failed for an unknown cause.
                    Receive item = new Receive(0, "") {
                        PersonInfo = new Person(people[pId].ID, ""),
                        Date = (DateTime)row.Values[1],
                        Price = (double)row.Values[2],
                        Desc = row.Values[5].ToString(),
                        Type = type,
                        BankInfo = new Bank(bankId, bankName),
                        ID = id
                    };
                    InsertPartial(item);
                    id++;
                    row.AddResult = AddDBResult.Insert;
                }
                catch {
                    row.AddResult = AddDBResult.Fail;
                    row.Desc = Resources.Db_Err_UnknownCause;
                }
            }
            DatabaseHelper.MainConnection.Close();
            return true;
        }

        /// <summary>
        /// Each entry pairs a column name from Resources with its E_ caption, plus a flag.
        /// </summary>
        public static SortItem[] SortItems = new SortItem[] { 
            new SortItem(Resources.Db_Col_RegTime, Resources.E_RegTime, false),
            new SortItem(Resources.Db_Col_R_ID, Resources.E_ID, false),
            new SortItem(Resources.Db_Col_Date, Resources.E_DateDetails, true),
            new SortItem(Resources.Db_Col_PersonGroupName, Resources.E_PersonGroup, true),
            new SortItem(Resources.Db_Col_LastName, Resources.E_LastName, false),
            new SortItem(Resources.Db_Col_FullName, Resources.E_PersonName, true),
            new SortItem(Resources.Db_Col_ParentName, Resources.E_Father, false),
            new SortItem(Resources.Db_Col_Sex, Resources.E_Sex, false),
            new SortItem(Resources.Db_Col_FirstName, Resources.E_FirstName, false),
            new SortItem(Resources.Db_Col_ShSh, Resources.E_ShShNo, false),
            new SortItem(Resources.Db_Col_R_PhoneBook_Mobile, Resources.E_Mobile, false),
            new SortItem(Resources.Db_Col_R_PhoneBook_Tel, Resources.E_Tel, false),
            new SortItem(Resources.Db_Col_R_PhoneBook_Fax, Resources.E_Fax, false),
            new SortItem(Resources.Db_Col_R_PhoneBook_Email, Resources.E_Email, false),
            new SortItem(Resources.Db_Col_PostalCode, Resources.E_PostalCode, false),
            new SortItem(Resources.Db_Col_Address, Resources.E_Address, false),
            new SortItem(Resources.Db_Col_Desc, Resources.E_PersonDesc, false),
            new SortItem(Resources.Db_Col_R_Type, Resources.E_ReceiveMethod, true),
            new SortItem(Resources.Db_Col_BankName, Resources.E_BankName, true),
            new SortItem(Resources.Db_Col_R_Desc, Resources.E_Desc, true),
            new SortItem(Resources.Db_Col_R_Price, Resources.E_Price, true)
        };

        /// <summary>
        /// The price caption here is paired with the Count column.
        /// </summary>
        public static SortItem[] SortItemsPersonSum = new SortItem[] { 
            new SortItem(Resources.Db_Col_FullName, Resources.E_PersonName, true),
            new SortItem(Resources.Db_Col_Count, Resources.E_Price, true)
        };

        /// <summary>
        /// The bank total pairs the Total column with the price caption.
        /// </summary>
        public static SortItem[] SortItemsBankSum = new SortItem[] { 
            new SortItem(Resources.Db_Col_BankName, Resources.E_BankName, true),
            new SortItem(Resources.Db_Col_Total, Resources.E_Price, true)
        };
    }
}
