/*
 * Reads, writes and deletes service records in an OleDb database and builds their SMS texts. Reads
 * run the shared joined query and turn each reader row into a Service with its type, person, group
 * and bank filled in. Writes turn a Service into a field list that DatabaseHelper inserts or
 * updates. Most database methods open the shared connection through Utils.OpenConnection and close
 * DatabaseHelper.MainConnection themselves before returning. The group insert hands out new IDs
 * itself, writes one service per person with an optional receipt and reminder, and can open a send
 * dialog for the texts it builds.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Data.OleDb;
using ValdaLor.Code;
using ValdaLor.Classes;
using MiviZo.Tools;
using App.Database;
using App.Config;
using PersonPresenceMaintenance;

namespace MiviZo
{
    /// <summary>
    /// A service charged to a person: its type, date, price, optional validity end date, optional
    /// bank and receipt link, and audit fields.
    /// </summary>
    public class Service : IEntity
    {
        /// <summary>
        /// A service with its type, person, the person's group and the bank; the conditions follow
        /// with " and ".
        /// </summary>
        private const string ListQuery = "select *,s.ID as ID, pg.ID as PersonGroupID, st.ID as ServiceTypeID, p.ID as PersonID, st.Name as ServiceTypeName, pg.Name as PersonGroupName"
            + " from (((Service s inner join ServiceType st on s.ServiceTypeID = st.ID) inner join Person p on s.PersonID = p.ID)"
            + " inner join PersonGroup pg on p.GroupID = pg.ID) left join Banks b on s.BankID = b.BankID where True";

        public int ID { get; set; }
        public string Name { get; set; }

        // Core
        public ServiceType ServiceTypeInfo { get; set; }
        public PersonGroup PersonGroupInfo { get; set; }
        public Person PersonInfo { get; set; }
        public DateTime Date { get; set; }
        public double Price { get; set; }
        public string Detail { get; set; }
        public DateTime? Validate { get; set; }
        public string Desc { get; set; }
        public int ReceiveID { get; set; }
        public int ReceiveType { get; set; }
        public Bank BankInfo { get; set; }

        // Auto
        public DateTime RegTime { get; set; }
        public DateTime EditTime { get; set; }
        public User UserInfo { get; set; }
        public bool Deleted { get; set; }

        public Service()
        {
        }

        public Service(int id, string name)
        {
            ID = id;
            Name = name;
        }

        public override string ToString()
        {
            return Name;
        }

        public static List<Service> GetList()
        {
            return GetList(new SearchFilter());
        }

        public static List<Service> GetList(DateTime? from, DateTime? to)
        {
            return GetList(new SearchFilter() { DateFrom = from, DateTo = to });
        }

        public static List<Service> GetList(string sort, bool asc)
        {
            return GetList(new SearchFilter() { Sort1 = sort, SortAsc1 = asc });
        }

        public static List<Service> GetList(string sort, bool asc, DateTime? from, DateTime? to)
        {
            return GetList(new SearchFilter() { Sort1 = sort, SortAsc1 = asc, DateFrom = from, DateTo = to });
        }

        /// <summary>
        /// The "{date}" token is left in the text for Utils.GetDateCmd, which gets the "s.Date"
        /// column and the range. Filters go in before the ORDER BY, which must come last. For
        /// example, PersonID 5 and BankID 2 give "...where True AND {date} and p.ID=5 and
        /// b.BankID=2" followed by the sort clause.
        /// </summary>
        public static List<Service> GetList(SearchFilter sf)
        {
            List<Service> list = new List<Service>();

            Utils.OpenConnection();

            string sql = ListQuery + " AND {date}";

            sql += !sf.ServiceTypeID.HasValue ? "" : string.Format(" and st.ID={0}", sf.ServiceTypeID);

            sql += !sf.PersonID.HasValue ? "" : string.Format(" and p.ID={0}", sf.PersonID);

            // Banks is left-joined, so this filter also drops services that have no bank row: a
            // NULL b.BankID never equals a number.
            sql += !sf.BankID.HasValue ? "" : string.Format(" and b.BankID={0}", sf.BankID);

            sql += !sf.PersonGroupID.HasValue ? "" : string.Format(" and pg.ID={0}", sf.PersonGroupID);

            // Appended last, after every condition, so the clause stays valid SQL.
            sql += AttendanceBatch.BuildOrderBy("Date", false, sf);

            OleDbCommand objCmd = Utils.GetDateCmd(sql, "s.Date", sf.DateFrom, sf.DateTo);

            OleDbDataReader objDataReader = objCmd.ExecuteReader();
            while (objDataReader.Read())
            {
                list.Add(GetFieldValues(objDataReader));
            }
            objDataReader.Close();

            DatabaseHelper.MainConnection.Close();

            return list;
        }

        public static Service Get(int id)
        {
            Service rec = null;
            Utils.OpenConnection();

            string sql = ListQuery + " and s.ID=" + id.ToString();
            OleDbCommand objCmd = new OleDbCommand(sql, DatabaseHelper.MainConnection);

            OleDbDataReader objDataReader = objCmd.ExecuteReader();
            if (objDataReader.Read())
            {
                rec = GetFieldValues(objDataReader);
            }
            objDataReader.Close();

            DatabaseHelper.MainConnection.Close();
            return rec;
        }

        /// <summary>
        /// Returns the newest matching service, since rows are ordered by ID descending and only
        /// the first is read. Returns null when the person has no service of that type.
        /// </summary>
        public static Service Get(int serviceTypeID, int personID)
        {
            Service rec = null;
            Utils.OpenConnection();

            string sql = ListQuery;
            sql += " and s.ServiceTypeID=" + serviceTypeID.ToString() + " ";
            sql += "and s.PersonID=" + personID.ToString();
            sql += " order by s.ID desc";

            OleDbCommand objCmd = new OleDbCommand(sql, DatabaseHelper.MainConnection);

            OleDbDataReader objDataReader = objCmd.ExecuteReader();
            if (objDataReader.Read())
            {
                rec = GetFieldValues(objDataReader);
            }
            objDataReader.Close();

            DatabaseHelper.MainConnection.Close();
            return rec;
        }

        public static int Insert(Service item)
        {
            return DatabaseHelper.NextIdAndInsert(GetFieldValues(item, false), "Service");
        }

        /// <summary>
        /// Inserts with whatever ID the caller already put on the item. InsertGroup relies on this
        /// after handing out IDs itself.
        /// </summary>
        public static void InsertPartial(Service item)
        {
            DatabaseHelper.InsertRecord(GetFieldValues(item, false), "Service");
        }
        
        /// <summary>
        /// The same service, rec and rem objects are changed and reinserted for each person, so
        /// after the call they hold the last person's values. New IDs start at max+1 and rise by
        /// one per person: with max(ID)=40 and three people, the services get 41, 42 and 43.
        /// </summary>
        public static void InsertGroup(List<Person> people, Service service, Reminder rem, Receive rec)
        {
            List<SMSMessage> list = new List<SMSMessage>();
            // Section 12 supplies the message template (Text) and the AutoSend switch checked
            // after the loop.
            SMSSection sec = Array.Find<SMSSection>(ClubConfiguration.SectionTable, s => s.ID == 12);

            // The base name is kept before the loop because rem.Name is overwritten with base +
            // person name on each pass; without it the names would pile up.
            string remName = rem == null ? "" : rem.Name;

            Utils.OpenConnection();

            int id = 1;
            // If the query throws or its result can't be cast to int (for example an empty table),
            // the catch keeps the start ID at 1. The next two blocks do the same for receipts and
            // reminders.
            try
            {
                id = (int)DatabaseHelper.QueryScalar("select max(ID) from Service") + 1;
            }
            catch
            {
            }

            int recID = 1;
            try
            {
                recID = (int)DatabaseHelper.QueryScalar("select max(ReceiveID) from Receives") + 1;
            }
            catch
            {
            }
            
            int remID = 1;
            try
            {
                remID = (int)DatabaseHelper.QueryScalar("select max(ID) from Reminder") + 1;
            }
            catch
            {
            }

            foreach (Person p in people)
            {
                service.PersonInfo = p;
                if (rec != null)
                {
                    rec.PersonInfo = p;
                    // The receipt and the service share this ID, which links the service to its
                    // receipt.
                    rec.ID = service.ReceiveID = recID;
                    recID++;
                    Receive.InsertPartial(rec);
                }
                else
                {
                    // With no receipt the link is stored as 0. A NULL in the column reads back as
                    // -1 instead.
                    service.ReceiveID = 0;
                }
                if (rem != null)
                {
                    rem.PersonInfo = p;
                    rem.ID = remID;
                    rem.Name = remName + p.Name;
                    remID++;
                    Reminder.InsertPartial(rem);
                }

                service.ID = id;
                id++;
                
                InsertPartial(service);
                
                // PersonInfo is already set to this person, so the name and sex placeholders are
                // filled.
                string txt = Service.CreateSMS(service, sec.Text);
                list.Add(new SMSMessage(p.Name, p.Mobile, txt));
            }

            DatabaseHelper.MainConnection.Close();
            // The built messages are only used when the section auto-sends. Otherwise the list is
            // dropped.
            if (sec.AutoSend)
            {
                SMSSendingForm f = new SMSSendingForm(list);
                f.ShowDialog();
            }
            
        }

        public static int Update(Service item)
        {
            return DatabaseHelper.UpdateRecord(GetFieldValues(item, true), "Service");
        }

        public static void UpdatePartial(Service item)
        {
            DatabaseHelper.UpdateRecordCore(GetFieldValues(item, true), "Service");
        }

        public static void Delete(int id)
        {
            Delete(id, false);
        }

        /// <summary>
        /// When check is false the row is deleted without asking CanDelete. The connection is
        /// opened before the check and closed whatever the outcome.
        /// </summary>
        public static DeleteStates Delete(int id, bool check)
        {
            Utils.OpenConnection();

            DeleteStates state = DeleteStates.OK;

            if (check)
            {
                state = Service.CanDelete(id);
            }

            if (state == DeleteStates.OK)
            {
                DatabaseHelper.ExecuteCommand("delete from Service where ID=" + id.ToString());
            }

            DatabaseHelper.MainConnection.Close();

            return state;
        }

        /// <summary>
        /// The name is trimmed before the lookup, so a null name throws. The ID is passed along
        /// with the name column.
        /// </summary>
        public static bool CheckDuplicate(int id, string name)
        {
            return DatabaseHelper.RecordExists("Service", "Name", name.Trim(), "ID", id);
        }

        /// <summary>
        /// Expects the columns of the shared query. The aliases (ID, PersonID, ServiceTypeID,
        /// PersonGroupID and the names) tell apart the ID and Name columns that "select *" repeats
        /// across the joined tables. Name is set to "", so ToString returns an empty string for
        /// loaded records.
        /// </summary>
        private static Service GetFieldValues(OleDbDataReader r)
        {
             Service item =  new Service((int)r["ID"], "")
            {
                ServiceTypeInfo = new ServiceType((int)r["ServiceTypeID"], r["ServiceTypeName"].ToString()),
                PersonGroupInfo = new PersonGroup((int)r["PersonGroupID"], r["PersonGroupName"].ToString()),
            };

            item.PersonInfo = new Person((int)r["PersonID"], r["FirstName"].ToString(), r["LastName"].ToString(), r["Mobile"].ToString(), r["NationalCode"].ToString(), r["Code"].ToString()) 
            {
                Sex = r["Sex"].ToString(),
                Father = r["Father"].ToString(),
                ShSh = r["ShSh"].ToString(),
                Tel = r["Tel"].ToString(),
                Mobile = r["Mobile"].ToString(),
                Fax = r["Fax"].ToString(),
                Email = r["Email"].ToString(),
                PostalCode = r["PostalCode"].ToString(),
                Address = r["Address"].ToString(),
                Desc = r["Desc"].ToString()
            }; 

            item.Date = (DateTime)r["Date"];
            item.Price = (double)r["Price"];
            item.Detail = r["Detail"].ToString();
            // Null columns get fixed fallbacks here and below: Validate becomes null, ReceiveType
            // 0, ReceiveID -1, and a missing bank becomes Bank(-1, "").
            item.Validate = r["Validate"] == DBNull.Value ? null : (DateTime?)r["Validate"];
            item.Desc = r["Description"].ToString();
            item.ReceiveType = r["ReceiveType"] == DBNull.Value ? 0 : (int)r["ReceiveType"];
            // BankInfo is never null after a read, so a record loaded and saved again writes -1 as
            // its BankID.
            item.BankInfo = r["BankID"] == DBNull.Value ? new Bank(-1, "") : new Bank((int)r["BankID"], r["BankName"].ToString());
            item.ReceiveID = r["ReceiveID"] == DBNull.Value ? -1 : (int)r["ReceiveID"];

            item.Deleted = (bool)r["Deleted"];
            item.RegTime = (DateTime)r["RegTime"];
            item.EditTime = (DateTime)r["EditTime"];
            item.UserInfo = new User((int)r["UserID"], "");

            return item;
        }

        /// <summary>
        /// ServiceTypeInfo, PersonInfo and BankInfo must be non-null, since their IDs are read
        /// directly. RegTime and Deleted are not in the list, so inserts and updates never set them
        /// here. EditTime is sent as DBDataType.Now and UserID comes from the current user, so
        /// every write stamps the editor.
        /// </summary>
        private static List<DBQueryField> GetFieldValues(Service a, bool WithID)
        {
            List<DBQueryField> arr = new List<DBQueryField>()
            { 
                new DBQueryField("ID", a.ID, DBDataType.Integer),
                new DBQueryField("ServiceTypeID", a.ServiceTypeInfo.ID, DBDataType.Integer),
                new DBQueryField("PersonID", a.PersonInfo.ID, DBDataType.Integer),
                new DBQueryField("Date", a.Date, DBDataType.Date),
                new DBQueryField("Price", a.Price, DBDataType.Double),
                new DBQueryField("Detail", a.Detail, DBDataType.String),
                new DBQueryField("Validate", !a.Validate.HasValue ? DBNull.Value : (object)a.Validate, DBDataType.Date),
                new DBQueryField("Description", a.Desc, DBDataType.String),
                new DBQueryField("ReceiveID", a.ReceiveID, DBDataType.Integer),
                new DBQueryField("ReceiveType", a.ReceiveType, DBDataType.Integer),
                new DBQueryField("BankID", a.BankInfo.ID, DBDataType.Integer),

                new DBQueryField("EditTime", DateTime.Now, DBDataType.Now),
                new DBQueryField("UserID", User.CurrentUser.ID, DBDataType.Integer)
            };

            return arr;
        }

        #region Delete

        /// <summary>
        /// Every service is reported as deletable, so a checked Delete always removes the row.
        /// </summary>
        public static DeleteStates CanDelete(int id)
        {
            return DeleteStates.OK;
        }

        #endregion

        #region SMS

        /// <summary>
        /// {0} takes the database expression for the sex title from Person.GetSexTitleDB and {1}
        /// the service ID. The fields array names the selected columns by their aliases, so the two
        /// must stay in step. Both paths use section 12. In the auto path the result text is
        /// discarded and only the bool comes back.
        /// </summary>
        public static bool SendSMS(int id, bool auto)
        {
            string[] fields = { "SexTitle", "FirstName", "LastName", "ServiceTypeName", "Date", "Price", "Validate" };
            
            string sql = "select {0} AS SexTitle, FirstName, LastName, ServiceType.Name AS ServiceTypeName, Service.Date, Service.Price, Service.Validate, Mobile from Service, Person, ServiceType where Service.PersonID=Person.ID and Service.ServiceTypeID=ServiceType.ID and Service.ID={1}";
            sql = string.Format(sql, Person.GetSexTitleDB(), id.ToString());
            
            if (!auto)
            {
                return SMS.SendSectionSMS(12, sql, fields);
            }
            else
            {
                string res;
                return SMS.SendAutoSectionSMS(12, sql, fields, out res);
            }
        }

        /// <summary>
        /// Sends ready text to one number through section 12. The auto path's result text is
        /// discarded.
        /// </summary>
        public static bool SendSMS(string mobile, string text, bool auto)
        {
            string res = "";

            if (!auto)
            {
                return SMS.SendSectionSMS(12, mobile, text);
            }
            else
            {
                return SMS.SendAutoSectionSMS(12, mobile, text, out res);
            } 
        }

        /// <summary>
        /// Runs on a new thread and returns at once. The send result never reaches the caller.
        /// </summary>
        public static void SendSMSAsync(string mobile, string text, bool auto)
        {
            Thread t = new Thread(delegate()
            {
                Service.SendSMS(mobile, text, auto);
            });
            t.Start();
        }

        /// <summary>
        /// Uses section 12's template text, the same one the group insert uses.
        /// </summary>
        public static string CreateSMS(Service service)
        {
            SMSSection sec = Array.Find<SMSSection>(ClubConfiguration.SectionTable, s => s.ID == 12);

            return CreateSMS(service, sec.Text);
        }

        /// <summary>
        /// Each placeholder is replaced on every occurrence. #TO# becomes empty when there is no
        /// validity date. The #SEX#, #NAME# and #SUR# tokens are filled only when PersonInfo is
        /// set; otherwise they stay in the text as written.
        /// </summary>
        public static string CreateSMS(Service service, string pattern)
        {
            string s = pattern.Replace("#SERVICETYPE#", service.ServiceTypeInfo.Name);
            s = s.Replace("#PRICE#", Utils.ToNumberString(service.Price, true));
            s = s.Replace("#FROM#", Formatting.DateFormatter.GetLatinDatePersian(service.Date));
            s = s.Replace("#TO#", !service.Validate.HasValue ? "" : Formatting.DateFormatter.GetLatinDatePersian(service.Validate.Value));

            if (service.PersonInfo != null)
            {
                s = s.Replace("#SEX#", Person.GetSexTitle(service.PersonInfo.Sex));
                s = s.Replace("#NAME#", service.PersonInfo.FirstName);
                s = s.Replace("#SUR#", service.PersonInfo.LastName);
            }

            return s;
        }

        #endregion

        /// <summary>
        /// Maps each sort key to the SQL expression it orders by. Some keys point at differently
        /// named columns: "Name" sorts by LastName, "Username" by p.Code, "Pin2" by p.NationalCode
        /// and "Event" by the ServiceTypeName alias. Desc is bracketed because it is an SQL
        /// keyword.
        /// </summary>
        public static SortItem[] SortItems = 
        {
            new SortItem("RegTime", "s.RegTime", false),
            new SortItem("ID", "s.ID", false),
            new SortItem("Name", "LastName", true),
            new SortItem("Date", "s.Date", true),
            new SortItem("PersonGroupName", "pg.Name", true),
            new SortItem("Username", "p.Code", false),
            new SortItem("Event", "ServiceTypeName", true),
            new SortItem("Father", "p.Father", false),
            new SortItem("Sex", "p.Sex", false),
            new SortItem("Pin2", "p.NationalCode", false),
            new SortItem("ShSh", "p.ShSh", false),
            new SortItem("Mobile", "p.Mobile", false),
            new SortItem("Tel", "p.Tel", false),
            new SortItem("Fax", "p.Fax", false),
            new SortItem("Email", "p.Email", false),
            new SortItem("PostalCode", "p.PostalCode", false),
            new SortItem("Address", "p.Address", false),
            new SortItem("PersonDescription", "p.[Desc]", false),
            new SortItem("Detail", "s.Detail", true),
            new SortItem("Validate", "s.Validate", true),
            new SortItem("ReceiveType", "s.ReceiveType", true),
            new SortItem("Bank", "BankName", true),
            new SortItem("Description", "s.Description", true),
            new SortItem("Price", "s.Price", true)
        };

        /// <summary>
        /// Sort options for totals grouped by service type, ordering on the aggregated sum or count
        /// of Price.
        /// </summary>
        public static SortItem[] SortItemsTypeSum =
        {
            new SortItem("Sum", "sum(Price)", true),
            new SortItem("Count", "count(Price)", true)
        };

        /// <summary>
        /// Same sum and count sort options, for totals grouped by person.
        /// </summary>
        public static SortItem[] SortItemsPersonSum =
        {
            new SortItem("Sum", "sum(Price)", true),
            new SortItem("Count", "count(Price)", true)
        };

        /// <summary>
        /// Same sum and count sort options, for totals grouped by bank.
        /// </summary>
        public static SortItem[] SortItemsBankSum =
        {
            new SortItem("Sum", "sum(Price)", true),
            new SortItem("Count", "count(Price)", true)
        };
    }
}
