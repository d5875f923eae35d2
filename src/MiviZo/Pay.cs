/*
 * Loads, saves, soft-deletes, imports and texts payment records kept in the Payments table of an
 * OleDb database. GetList and Get join each payment to its bank, person and person group, and
 * GetFromReader turns each joined row into a Pay. Insert and update go through GetFields, which
 * maps a Pay onto column values. InsertGroup and the Excel import number new rows themselves from
 * the table's highest PaymentID and write them with InsertPartial. Each public database method
 * opens the shared main connection through Utils.OpenConnection and closes it before returning, so
 * these methods are not meant to nest.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using App.Config;
using App.Database;
using MiviZo.Tools;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Forms;
using Formatting;
using PersonPresenceMaintenance;

namespace MiviZo
{
    /// <summary>
    /// A payment row together with the bank, person and group it joins to; the static members do
    /// all database work and take or return these objects.
    /// </summary>
    public class Pay : IEntity
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public DateTime Date { get; set; }
        public PersonGroup PersonGroupInfo { get; set; }
        public Person PersonInfo { get; set; }
        public double Price { get; set; }
        /// <summary>
        /// Filled from the payment's own Desc column, not the person's, which is read separately as
        /// PersonDesc.
        /// </summary>
        public string Desc { get; set; }
        /// <summary>
        /// The Excel import stores 1 when the sheet's type is "0" and 2 when it is "1".
        /// </summary>
        public int Type { get; set; }
        /// <summary>
        /// GetFromReader sets ID -1 with an empty name when the payment has no bank.
        /// </summary>
        public Bank BankInfo { get; set; }
        public DateTime RegTime { get; set; }
        public DateTime EditTime { get; set; }
        public User UserInfo { get; set; }
        public bool Deleted { get; set; }

        public Pay()
        {
        }

        /// <summary>
        /// The name is only what ToString shows; GetFromReader always passes an empty string.
        /// </summary>
        public Pay(int id, string name)
        {
            ID = id;
            Name = name;
        }

        public override string ToString()
        {
            return Name;
        }

        #region GetList
        public static List<Pay> GetList()
        {
            return GetList(new SearchFilter());
        }

        public static List<Pay> GetList(string sort, bool asc)
        {
            return GetList(new SearchFilter { Sort1 = sort, SortAsc1 = asc });
        }

        /// <summary>
        /// Either bound may be null, and both are handed on to Utils.GetDateCmd with the Date
        /// column.
        /// </summary>
        public static List<Pay> GetList(DateTime? from, DateTime? to)
        {
            return GetList(new SearchFilter {DateFrom = from, DateTo = to});
        }

        /// <summary>
        /// A payment's columns with its bank's name and its person's and group's columns, which
        /// GetFromReader takes.
        /// </summary>
        private const string Columns = "A.*, B.BankName, PER.*, PER.ID AS PersonID, PER.Code AS PersonCode, PER.[Desc] AS PersonDesc, PER.GroupID AS PersonGroup, G.Name AS PersonGroupName";

        /// <summary>
        /// Builds one SQL text from the filter's optional person, bank and group IDs, always keeps
        /// out soft-deleted rows, then reads every matching row into a list.
        /// </summary>
        public static List<Pay> GetList(SearchFilter sf)
        {
            var items = new List<Pay>();
            Utils.OpenConnection();

            // The {date} placeholder stays in the text; Utils.GetDateCmd is given the Date column
            // name and the filter's bounds along with it.
            var mySql = @"SELECT " + Columns + @" FROM ((Payments AS A
LEFT JOIN Banks AS B ON A.Bank = B.BankID)
LEFT JOIN Person AS PER ON A.Person = PER.ID) LEFT JOIN PersonGroup AS G ON PER.GroupID = G.ID WHERE 1=1 AND {date}";

            // Each optional ID adds its condition only when set, so an empty SearchFilter returns
            // every undeleted payment.
            mySql += !sf.PersonID.HasValue ? "" : string.Format(" AND Person = {0}", sf.PersonID);
            mySql += !sf.BankID.HasValue ? "" : string.Format(" AND Bank = {0}", sf.BankID);
            mySql += !sf.PersonGroupID.HasValue ? "" : string.Format(" AND PER.GroupID = {0}", sf.PersonGroupID);
            // Delete only sets this flag, so this condition is what hides deleted payments from
            // lists.
            mySql += " AND A.Deleted = False ";

            // Without a sort of the filter's own, the newest payment comes first.
            mySql += AttendanceBatch.BuildOrderBy("A.PaymentID", false, sf);

            var cmd = Utils.GetDateCmd(mySql, "Date", sf.DateFrom, sf.DateTo);

            OleDbDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                items.Add(GetFromReader(reader));
            }
            reader.Close();
            DatabaseHelper.MainConnection.Close();

            return items;
        }
        #endregion

        #region Get
        /// <summary>
        /// Returns null when no row has the given PaymentID; unlike GetList, it does not test
        /// Deleted, so a soft-deleted payment is still returned with Deleted set to true.
        /// </summary>
        public static Pay Get(int id)
        {
            Pay item = null;
            Utils.OpenConnection();
            const string qs = @"SELECT {0} FROM (({1} AS A
LEFT JOIN Banks AS B ON A.Bank = B.BankID)
LEFT JOIN Person AS PER ON A.Person = PER.ID) LEFT JOIN PersonGroup AS G ON PER.GroupID = G.ID WHERE PaymentID={2}";

            // The table name fills {1}, the id fills {2} and the shared column list fills {0}, so
            // a row here has the same shape as a GetList row.
            string mySql = string.Format(qs, Columns, "Payments", id);
            var cmd = new OleDbCommand(mySql, DatabaseHelper.MainConnection);
            OleDbDataReader reader = cmd.ExecuteReader();

            if (reader.Read())
            {
                item = GetFromReader(reader);
            }
            reader.Close();
            DatabaseHelper.MainConnection.Close();

            return item;
        }
        #endregion

        #region Insert
        /// <summary>
        /// Takes the next ID and inserts through DatabaseHelper.NextIdAndInsert, returning its int
        /// result; the ID already on the item is replaced there or ignored.
        /// </summary>
        public static int Insert(Pay item)
        {
            return DatabaseHelper.NextIdAndInsert(GetFields(item, false), "Payments");
        }

        /// <summary>
        /// Writes the item with the PaymentID it already carries, so the caller must have set a
        /// unique ID first.
        /// </summary>
        public static void InsertPartial(Pay item)
        {
            DatabaseHelper.InsertRecord(GetFields(item, false), "Payments");
        }

        /// <summary>
        /// Inserts one payment per person by reusing the same Pay object: only PersonInfo and ID
        /// change between rows, so every row shares date, price, type, bank and description.
        /// </summary>
        public static void InsertGroup(List<Person> people, Pay pay)
        {
            var messages = new List<SMSMessage>();
            // The text pattern and the AutoSend flag both come from section 1 of the club
            // configuration.
            SMSSection section = Array.Find(ClubConfiguration.SectionTable, s => s.ID == 1);

            Utils.OpenConnection();

            int counter = 1;
            try
            {
                // On an empty table MAX returns no number and the cast throws, so the catch leaves
                // numbering at 1. With a highest PaymentID of 41 and three people, the rows get
                // 42, 43 and 44.
                counter = (int)DatabaseHelper.QueryScalar("SELECT MAX(PaymentID) FROM Payments") + 1;
            }
            catch { }

            foreach (var person in people)
            {
                pay.PersonInfo = person;
                pay.ID = counter;
                counter++;
                Pay.InsertPartial(pay);

                // Each message is built right after its insert, while pay still holds this person,
                // so the text names the right person.
                string sms = Pay.CreateSMS(pay, section.Text);
                messages.Add(new SMSMessage(person.Name, person.Mobile, sms));
            }

            DatabaseHelper.MainConnection.Close();

            // The sending form opens only after the connection is closed; when AutoSend is off,
            // the messages are built but not shown.
            if (section.AutoSend)
            {
                var form = new SMSSendingForm(messages);
                form.ShowDialog();
            }
        }
        #endregion

        #region Update
        public static int Update(Pay item)
        {
            return DatabaseHelper.UpdateRecord(GetFields(item, true), "Payments");
        }

        public static void UpdatePartial(Pay item)
        {
            DatabaseHelper.UpdateRecordCore(GetFields(item, true), "Payments");
        }
        #endregion

        #region Delete
        public static void Delete(int id)
        {
            Delete(id, false);
        }

        /// <summary>
        /// With check false the row is flagged at once; with check true, CanDelete decides, and the
        /// returned state tells whether the flag was set.
        /// </summary>
        public static DeleteStates Delete(int id, bool check)
        {
            Utils.OpenConnection();

            var state = DeleteStates.OK;
            if (check)
            {
                state = CanDelete(id);
            }

            if (state == DeleteStates.OK)
                DatabaseHelper.ExecuteCommand(string.Format("UPDATE {0} SET Deleted=True WHERE {1}={2}", "Payments", "PaymentID", id));
            DatabaseHelper.MainConnection.Close();
            return state;
        }
        #endregion

        public static bool CheckDuplicate(int id, string name)
        {
            // The name is trimmed before the lookup, and the current id is passed so a record's
            // own row can be told apart from a duplicate.
            return DatabaseHelper.RecordExists("Payments", "Name", name.Trim(), "PaymentID", id);
        }

        #region Classes
        #region GetFromReader
        /// <summary>
        /// Reads one row of the Columns query; the person's ID, code, description and group come
        /// from the aliased names so they are not mixed up with the payment's own columns of the
        /// same names.
        /// </summary>
        private static Pay GetFromReader(OleDbDataReader reader)
        {
            // The payment's ID comes from PaymentID; the group is taken from the joined
            // PersonGroup row through the PersonGroup and PersonGroupName aliases.
            Pay item = new Pay((int)reader["PaymentID"], "") {PersonGroupInfo = new PersonGroup((int)reader["PersonGroup"], reader["PersonGroupName"].ToString())};

            Pay p = item;
            Person pr = new Person((int)reader["PersonID"], reader["FirstName"].ToString(), reader["LastName"].ToString(), reader["Mobile"].ToString(), reader["NationalCode"].ToString(), reader["PersonCode"].ToString());
            pr.Sex = reader["Sex"].ToString();
            pr.Father = reader["Father"].ToString();
            pr.ShSh = reader["ShSh"].ToString();

            pr.Tel = reader["Tel"].ToString();
            pr.Mobile = reader["Mobile"].ToString();
            pr.Fax = reader["Fax"].ToString();
            pr.Email = reader["Email"].ToString();
            pr.PostalCode = reader["PostalCode"].ToString();
            pr.Address = reader["Address"].ToString();
            pr.Desc = reader["PersonDesc"].ToString();

            p.PersonInfo = pr;

            item.Date = (DateTime)reader["Date"];
            item.Price = (double)reader["Price"];
            
            item.Desc = reader["Desc"].ToString();
            item.Type = (int)reader["Type"];
            // A payment with no bank has a null Bank column, which becomes a placeholder bank with
            // ID -1 so BankInfo is never null.
            item.BankInfo = reader["Bank"] != DBNull.Value ? new Bank((int)reader["Bank"], reader["BankName"].ToString()) : new Bank(-1, "");
            item.Deleted = (bool)reader["Deleted"];

            item.RegTime = (DateTime)reader["InsertTime"];
            item.EditTime = (DateTime)reader["EditTime"];
            // Only the registrar's ID is known from this row, so the user is built with an empty
            // name.
            item.UserInfo = new User((int)reader["Registrar"], "");

            return item;
        }
        #endregion

        #region GetFields
        /// <summary>
        /// Maps a Pay to column values for insert and update; EditTime is set to the current time
        /// and Registrar to the logged-in user on every call, so any save records who last saved
        /// it.
        /// </summary>
        private static List<DBQueryField> GetFields(Pay a, bool edit)
        {
            var fields = new List<DBQueryField>
                 {
                     new DBQueryField("PaymentID", a.ID, DBDataType.Integer),
                     new DBQueryField("Person", a.PersonInfo.ID, DBDataType.Integer),
                     new DBQueryField("Date", a.Date, DBDataType.Date),
                     new DBQueryField("Price", a.Price, DBDataType.Double),
                     new DBQueryField("Type", a.Type, DBDataType.Integer),
                     new DBQueryField("Bank", a.BankInfo.ID, DBDataType.Integer),
                     new DBQueryField("Desc", a.Desc, DBDataType.String),
                     new DBQueryField("EditTime", DateTime.Now, DBDataType.Now),
                     new DBQueryField("Registrar", User.CurrentUser.ID, DBDataType.Integer)
                 };
            return fields;
        }
        #endregion
        #endregion

        #region CanDelete
        /// <summary>
        /// Every id is reported as deletable, so Delete with check true behaves like Delete with
        /// check false.
        /// </summary>
        public static DeleteStates CanDelete(int id)
        {
            return DeleteStates.OK;
        }
        #endregion

        #region SMS
        /// <summary>
        /// The section-1 sender fills the text from the query's columns the tags name, in the
        /// order amount, date, title, name, family, and sends it to the person's Mobile.
        /// </summary>
        public static bool SendSMS(int id, bool auto)
        {
            // Each tag names a column of the query below; the section-1 sender reads these columns
            // from the returned row.
            string[] tags = new string[] { "Price", "Date", "SexTitle", "FirstName", "LastName" };
            // The SexTitle column is an expression from Person.GetSexTitleDB, so the title is
            // worked out inside the query rather than in code.
            string query = string.Format(@"SELECT Payments.PaymentID, Payments.Date, Payments.Price, Person.FirstName, Person.LastName, {0} AS SexTitle, Person.Mobile FROM Person INNER JOIN Payments ON Person.ID = Payments.Person WHERE ((Payments.PaymentID={1}));", Person.GetSexTitleDB(), id);

            if (auto)
            {
                string message;
                // The automatic path gives back a message through an out parameter, which is
                // discarded here; only the success flag is returned.
                return SMS.SendAutoSectionSMS(1, query, tags, out message);
            }
            else
            {
                return SMS.SendSectionSMS(1, query, tags);
            }
        }

        /// <summary>
        /// Sends ready-made text to one mobile number through section 1, with the same automatic
        /// and manual choice as the query overload.
        /// </summary>
        public static bool SendSMS(string mobile, string text, bool auto)
        {
            if (auto)
            {
                string message;
                return SMS.SendAutoSectionSMS(1, mobile, text, out message);
            }
            else
            {
                return SMS.SendSectionSMS(1, mobile, text);
            }
        }

        /// <summary>
        /// Starts a new thread and returns at once; the send result is not reported back to the
        /// caller.
        /// </summary>
        public static void SendSMSAsync(string mobile, string text, bool auto)
        {
            var t = new System.Threading.Thread(delegate() { SendSMS(mobile, text, auto); });
            t.Start();
        }

        public static string CreateSMS(Pay pay)
        {
            SMSSection section = Array.Find(ClubConfiguration.SectionTable, s => s.ID == 1);
            return CreateSMS(pay, section.Text);
        }

        /// <summary>
        /// Replaces the &lt;ValueNumber&gt; and &lt;Date&gt; tags always, and the &lt;Sex&gt;,
        /// &lt;Name&gt; and &lt;LastName&gt; tags only when a person is attached; otherwise those
        /// tags stay in the text as written.
        /// </summary>
        public static string CreateSMS(Pay pay, string pattern)
        {
            var sms = pattern.Replace("<ValueNumber>", Utils.ToNumberString(pay.Price, true));
            // The date is shown in Persian calendar form through DateFormatter.ToPersianString.
            sms = sms.Replace("<Date>", DateFormatter.ToPersianString(pay.Date));

            if (pay.PersonInfo != null)
            {
                sms = sms.Replace("<Sex>", Person.GetSexTitle(pay.PersonInfo.Sex));
                sms = sms.Replace("<Name>", pay.PersonInfo.FirstName);
                sms = sms.Replace("<LastName>", pay.PersonInfo.LastName);
            }

            return sms;
        }
        #endregion

        #region Excel
        /// <summary>
        /// Opens the Excel import wizard with six payment columns; CheckExcelItems is the callback
        /// that checks and saves the rows.
        /// </summary>
        public static void ImportExcel()
        {
            // For the Club, Fitness and Academy software choices, the person column is named
            // PersonCode instead of Code.
            string code = "Code";
            if (ClubConfiguration.SelectedSoftware == Constants.Softwares.Club || ClubConfiguration.SelectedSoftware == Constants.Softwares.Fitness || ClubConfiguration.SelectedSoftware == Constants.Softwares.Academy)
            {
                code = "PersonCode";
            }

            // Row one holds column names, row two their data types and row three the result
            // columns for Type and Bank; CheckExcelItems reads each row's values by these
            // positions.
            var schema = new string[,]
                             {
                                 {code, "Date", "Price", "Type", "Bank", "Desc"},
                                 {"String", "Date", "Double", "String", "String", ""},
                                 {"", "", "", "ResultType", "ResultBank", ""},
                             };

            var data = new ExcelData(schema, CheckExcelItems);

            data.Fields.Add(new ExcelField(code, false, "", null, ExcelDataType.String, ""));
            data.Fields.Add(new ExcelField("Date", false, "تاریخ", null, ExcelDataType.Date, DateTime.Today));
            data.Fields.Add(new ExcelField("Price", false, "مبلغ", null, ExcelDataType.Double, ""));
            data.Fields.Add(new ExcelField("Type", true, "ResultType", null, ExcelDataType.String, ""));
            data.Fields.Add(new ExcelField("Bank", true, "ResultBank", null, ExcelDataType.String, ""));
            data.Fields.Add(new ExcelField("Desc", true, "توضیحات", null, ExcelDataType.String, ""));
            
            var form = new ExcelImportWizardForm(data, false);
            form.ShowDialog();
        }

        /// <summary>
        /// Inserts every valid row whose person code and payment type can be resolved, marking each
        /// row Insert or Fail with a message; it always returns true, even when some rows fail.
        /// </summary>
        static bool CheckExcelItems(List<ExcelRow> rows, bool save)
        {
            // Banks and people are loaded once up front so each row is matched in memory instead
            // of by a query.
            List<Bank> banks = Bank.GetList();
            List<Person> persons = Person.GetList();


            Utils.OpenConnection();

            int counter = 1;
            try
            {
                // Same numbering as InsertGroup: one past the highest PaymentID, or 1 when the
                // table is empty.
                counter = (int)DatabaseHelper.QueryScalar("SELECT MAX(PaymentID) FROM Payments") + 1;
            }
            catch { }


            // Rows marked invalid are skipped and keep whatever result they already had.
            foreach (ExcelRow r in rows.Where(t => t.IsValid))
            {
                try
                {
                    string personCode = r.Values[0].ToString().Trim();
                    // The sheet's first column is matched against each person's Code after
                    // trimming; no match fails the row.
                    int index = persons.FindIndex(p => p.Code == personCode);
                    if (index == -1)
                    {
                        r.AddResult = AddDBResult.Fail;
                        r.Desc = "کد عضو یافت نشد";
                        continue;
                    }

                    int type = -1;
                    int tBank = -1;
                    string bank = r.Values[4].ToString().Trim();
                    string typeString = r.Values[3].ToString().Trim();
                    // Type "0" becomes Type 1 with bank ID 0, and the bank name is set to "0"
                    // instead of the sheet's bank cell.
                    if (typeString == "0")
                    {
                        type = 1;
                        tBank = 0;
                        bank = typeString;
                    }
                    else if (typeString == "1")
                    {
                        // Type "1" becomes Type 2 and needs the bank cell to match a bank's name
                        // exactly; any other type text fails the row.
                        type = 2;
                        int bankIndex = banks.FindIndex(b => b.Name == bank);
                        if (bankIndex == -1)
                        {
                            r.AddResult = AddDBResult.Fail;
                            r.Desc = "بانک یافت نشد";
                            continue;
                        }
                        tBank = banks[bankIndex].ID;
                    }
                    else
                    {
                        r.AddResult = AddDBResult.Fail;
                        r.Desc = "نوع پرداخت مشخص نیست";
                        continue;
                    }

                   
                    // The Date and Price cells are cast straight to DateTime and double; a cell of
                    // another type throws and the catch below marks the row failed.
                    Pay i = new Pay(0, "")
                                {
                                    PersonInfo = new Person(persons[index].ID, ""),
                                    Date = (DateTime)r.Values[1],
                                    Price = (double)r.Values[2],
                                    Desc = r.Values[5].ToString(),
                                    Type = type,
                                    BankInfo = new Bank(tBank, bank),
                                    ID = counter
                                };
                    InsertPartial(i);
                    // The counter moves on only after a successful insert, so failed rows leave no
                    // gaps in the new PaymentIDs.
                    counter++;

                    r.AddResult = AddDBResult.Insert;
                }
                catch
                {
                    r.AddResult = AddDBResult.Fail;
                    r.Desc = "مشخصات پرداخت اشتباه است";
                }
            }

            DatabaseHelper.MainConnection.Close();
            return true;
        }
        #endregion

        #region SortItems
        /// <summary>
        /// Sort choices offered for the payments list, each pairing an SQL column expression with
        /// the label shown to the user.
        /// </summary>
        public static SortItem[] SortItems = new[]
                                             {
                                                 new SortItem("Payments.Date", "تاریخ", false),
                                                 new SortItem("Price", "مبلغ", false),
                                                 new SortItem("Banks.BankName", "بانک", true),
                                                 new SortItem("FirstName, LastName", "نام خانوادگی", true),
                                                 new SortItem("Payments.Type", "نوع پرداخت", false),

                                                 new SortItem("PaymentID", "شماره پرداخت", true),
                                                 new SortItem("Father", "نام پدر عضو", false),
                                                 new SortItem("Persons.Sex", "جنسیت عضو", false),
                                                 new SortItem("PersonGroupName", "گروه", false),
                                                 new SortItem("ShSh", "شماره شناسنامه عضو", false),

                                                 new SortItem("PersonCode", "کد عضو", false),
                                                 new SortItem("Tel", "تلفن عضو", false),
                                                 new SortItem("Fax", "فکس عضو", false),
                                                 new SortItem("Email", "ایمیل عضو", false),
                                                 new SortItem("PostalCode", "کد پستی عضو", false),

                                                 new SortItem("Address", "آدرس عضو", false),
                                                 new SortItem("PersonDesc", "توضیحات عضو", false),
                                                 new SortItem("Payments.Deleted", "حذف شده", true),
                                                 new SortItem("Payments.InsertTime", "زمان ثبت", true),
                                                 new SortItem("Payments.EditTime", "زمان ویرایش", true),

                                                 new SortItem("Payments.Registrar", "ثبت کننده", true),
                                             };

        public static SortItem[] SortItemsPersonSum = new[]
                                                      {
                                                          new SortItem("FirstName, LastName", "نام خانوادگی", true),
                                                          new SortItem("Banks.BankName", "بانک", true),
                                                      };

        /// <summary>
        /// The first choice sorts on the summed price, so it only fits queries that group payments
        /// by bank.
        /// </summary>
        public static SortItem[] SortItemsBankSum = new[]
                                                      {
                                                          new SortItem("SUM(Payments.Price)", "جمع مبالغ", true),
                                                          new SortItem("Banks.BankName", "بانک", true),
                                                      };
        #endregion
    }
}
