/*
 * Loads and saves one person's registration in a class, with its coach, dates, session count,
 * prices, receive and bank data, through the shared OleDb connection. SQL text is built from
 * resource strings: GetList filters by a SearchFilter, Get and GetLast read one row by id, and
 * every read maps columns to objects through Read. Writes go through GetItems, which turns an
 * object into a field list for the DatabaseHelper insert and update calls. Delete chains Get,
 * GetRegisterCount, an optional PersonClass.DeleteCascade and several delete commands, reopening
 * the connection that the earlier calls close.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;

namespace MiviZo
{
	/// <summary>
	/// One registration row joined with its person, coach, class, receive, bank and user data.
	/// </summary>
	public class PersonClassDetail : ValdaLor.Classes.IEntity
	{
		private int _ID;
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}

		private string _Name;
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		private Class _ClassInfo;
		public Class ClassInfo
		{
			get { return _ClassInfo; }
			set { _ClassInfo = value; }
		}

		private int _PersonClassID;
		public int PersonClassID
		{
			get { return _PersonClassID; }
			set { _PersonClassID = value; }
		}

		private Person _PersonInfo;
		public Person PersonInfo
		{
			get { return _PersonInfo; }
			set { _PersonInfo = value; }
		}

		private Person _CoachInfo;
		public Person CoachInfo
		{
			get { return _CoachInfo; }
			set { _CoachInfo = value; }
		}

		private string _CoachName;
		public string CoachName
		{
			get { return _CoachName; }
			set { _CoachName = value; }
		}

		/// <summary>
		/// Read unboxes this column straight to double, so the column must hold a double value.
		/// </summary>
		private double _Sessions;
		public double Sessions
		{
			get { return _Sessions; }
			set { _Sessions = value; }
		}

		private DateTime _StartDate;
		public DateTime StartDate
		{
			get { return _StartDate; }
			set { _StartDate = value; }
		}

		/// <summary>
		/// Null means no finish date. GetItems writes it as DBNull and Read maps DBNull back to
		/// null. Delete runs its extra parameterized command only when this has a value.
		/// </summary>
		private DateTime? _FinishDate;
		public DateTime? FinishDate
		{
			get { return _FinishDate; }
			set { _FinishDate = value; }
		}

		/// <summary>
		/// The four price fields are stored independently; nothing in this class derives one from
		/// another, and GetItems writes each one as it is set.
		/// </summary>
		private double _Price;
		public double Price
		{
			get { return _Price; }
			set { _Price = value; }
		}

		private double _TaxPrice;
		public double TaxPrice
		{
			get { return _TaxPrice; }
			set { _TaxPrice = value; }
		}

		private double _DiscountPrice;
		public double DiscountPrice
		{
			get { return _DiscountPrice; }
			set { _DiscountPrice = value; }
		}

		private double _MainPrice;
		public double MainPrice
		{
			get { return _MainPrice; }
			set { _MainPrice = value; }
		}

		/// <summary>
		/// GetItems dereferences ReceiveInfo and ReceiveInfo.BankInfo, so both must be set before
		/// Insert or Update. Read always builds one.
		/// </summary>
		private Receive _ReceiveInfo;
		public Receive ReceiveInfo
		{
			get { return _ReceiveInfo; }
			set { _ReceiveInfo = value; }
		}

		/// <summary>
		/// The bank id that gets saved comes from ReceiveInfo.BankInfo, not from this property.
		/// Read points both at the same Bank object.
		/// </summary>
		private Bank _BankInfo;
		public Bank BankInfo
		{
			get { return _BankInfo; }
			set { _BankInfo = value; }
		}

		private string _Desc;
		public string Desc
		{
			get { return _Desc; }
			set { _Desc = value; }
		}

		/// <summary>
		/// RegTime, Deleted and UserInfo are filled by Read but are not written by GetItems.
		/// EditTime is written as the current time instead of this value.
		/// </summary>
		private DateTime _RegTime;
		public DateTime RegTime
		{
			get { return _RegTime; }
			set { _RegTime = value; }
		}

		private DateTime _EditTime;
		public DateTime EditTime
		{
			get { return _EditTime; }
			set { _EditTime = value; }
		}

		/// <summary>
		/// On save, GetItems writes User.CurrentUser.ID, not this user's id.
		/// </summary>
		private ValdaLor.Classes.User _UserInfo;
		public ValdaLor.Classes.User UserInfo
		{
			get { return _UserInfo; }
			set { _UserInfo = value; }
		}

		private bool _Deleted;
		public bool Deleted
		{
			get { return _Deleted; }
			set { _Deleted = value; }
		}

		/// <summary>
		/// Needed for the object initializers used by Read and the SearchFilter-style callers.
		/// </summary>
		public PersonClassDetail() { }

		public PersonClassDetail(int id, string name)
		{
			this.ID = id;
			this.Name = name;
		}

        /// <summary>
        /// Rows loaded through Read get an empty Name, so this returns an empty string for them,
        /// and null for an object made with the parameterless constructor.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Each convenience overload fills only some SearchFilter fields and forwards the filter,
        /// so every field not named keeps its default value.
        /// </summary>
        public static List<PersonClassDetail> GetList()
        {
            return GetList(new SearchFilter());
        }

        public static List<PersonClassDetail> GetList(int classID)
        {
            return GetList(new SearchFilter() { ClassID = classID });
        }

        public static List<PersonClassDetail> GetList(DateTime? from, DateTime? to)
        {
            return GetList(new SearchFilter() { DateFrom = from, DateTo = to });
        }

        public static List<PersonClassDetail> GetList(string sort, bool asc)
        {
            return GetList(new SearchFilter() { Sort1 = sort, SortAsc1 = asc });
        }

        public static List<PersonClassDetail> GetList(string sort, bool asc, DateTime? from, DateTime? to)
        {
            return GetList(new SearchFilter() { Sort1 = sort, SortAsc1 = asc, DateFrom = from, DateTo = to });
        }

        /// <summary>
        /// A coachID of -1 selects rows with no coach; see the CoachID handling below.
        /// </summary>
        public static List<PersonClassDetail> GetList(DateTime? from, DateTime? to, int? classID, int? memberID, int? coachID)
        {
            return GetList(new SearchFilter() { DateFrom = from, DateTo = to, ClassID = classID, MemberID = memberID, CoachID = coachID });
        }

        /// <summary>
        /// Each filter clause is appended only when its filter value is not null, so an empty
        /// filter returns every row the base statement selects.
        /// </summary>
        public static List<PersonClassDetail> GetList(SearchFilter sf)
        {
            List<PersonClassDetail> pcs = new List<PersonClassDetail>();
            // op records whether this call opened the connection, so that the close below releases
            // it only in that case and leaves a caller's open connection alone.
            bool op = ComboHelpers.ControlHelpers.OpenIfClosed();

            string statement = Resources.Strings.S_PERSON_CLASSES_DETAIL;
            statement += sf.ClassID == null ? "" : string.Format(Resources.Strings.A_AND_CDID_EQUAL, sf.ClassID);
            statement += sf.MemberID == null ? "" : string.Format(Resources.Strings.A_AND_PDID_EQUAL, sf.MemberID);
            // CoachID has three cases: null adds no clause, -1 adds the IS NULL clause for rows
            // without a coach, and any other value, such as 5, is formatted into the equality
            // clause.
            statement += sf.CoachID == null ? "" : sf.CoachID == -1 ? Resources.Strings.A_AND_CI_IS_NULL : string.Format(Resources.Strings.A_AND_CI_EQUAL, sf.CoachID);
            // The date range goes in here; rows are ordered by the filter's own sort, which falls
            // back to PCD_P_DATE.
            statement += Resources.Strings.A_AND_ORDER_BY_START_DATE;
            statement += PersonPresenceMaintenance.AttendanceBatch.BuildOrderBy(Resources.Strings.PCD_P_DATE, false, sf);

            // GetDateCmd receives the assembled statement, the registration-time BETWEEN clause
            // and both nullable bounds, and returns the command that is executed.
            OleDbCommand command = ValdaLor.Code.Utils.GetDateCmd(statement, Resources.Strings.A_WHERE_PD_REG_TIME_BETWEEN, sf.DateFrom, sf.DateTo);
            OleDbDataReader dataReader = command.ExecuteReader();
            while (dataReader.Read())
            {
                pcs.Add(Read(dataReader));
            }

            // The reader is closed before the connection is released, because the connection
            // cannot be closed cleanly while a reader is still open on it.
            dataReader.Close();
            ComboHelpers.ControlHelpers.CloseIfOpened(op);

            return pcs;
        }

		/// <summary>
		/// Counts the detail rows registered under one person class. The scalar result is unboxed
		/// to int, and the shared connection is closed at the end whether or not it was open before
		/// the call.
		/// </summary>
		public static int GetRegisterCount(int pcID)
		{
			ValdaLor.Code.Utils.OpenConnection();
			int ret = (int)App.Database.DatabaseHelper.QueryScalar(
				Resources.Strings.A_SELECT_COUNT_ALL_PDS + pcID.ToString()
			);
			App.Database.DatabaseHelper.MainConnection.Close();
			return ret;
		}

		/// <summary>
		/// Returns null when no row matches the id; otherwise returns the first row, mapped by
		/// Read.
		/// </summary>
		public static PersonClassDetail Get(int id)
		{
			PersonClassDetail ret = null;

			ValdaLor.Code.Utils.OpenConnection();
			string statement = Resources.Strings.S_PERSON_CLASS_DETAIL_BY_ID + id.ToString();

			OleDbCommand command = new OleDbCommand(statement, App.Database.DatabaseHelper.MainConnection);
			OleDbDataReader dataReader = command.ExecuteReader();
			if (dataReader.Read())
			{
				ret = Read(dataReader);
			}

			dataReader.Close();
			App.Database.DatabaseHelper.MainConnection.Close();

			return ret;
		}

		/// <summary>
		/// The statement is ordered by detail id descending and only the first row is read, so this
		/// returns the detail with the highest id for the person class, or null if there is none.
		/// </summary>
		public static PersonClassDetail GetLast(int pcID)
		{
			PersonClassDetail ret = null;
			ValdaLor.Code.Utils.OpenConnection();
			string statement = Resources.Strings.S_PERSON_CLASS_DETAIL_BY_PCID + pcID.ToString() +
				Resources.Strings.A_ORDER_BY_PDID_DESC;
			OleDbCommand command = new OleDbCommand(statement, App.Database.DatabaseHelper.MainConnection);
			OleDbDataReader dataReader = command.ExecuteReader();
			if (dataReader.Read())
			{
				ret = Read(dataReader);
			}

			dataReader.Close();
			App.Database.DatabaseHelper.MainConnection.Close();

			return ret;
		}

		/// <summary>
		/// Insert and InsertPartial send the same field list. Insert goes through NextIdAndInsert
		/// and returns its int, while InsertPartial uses InsertRecord and returns nothing.
		/// </summary>
		public static int Insert(PersonClassDetail item)
		{
			return App.Database.DatabaseHelper.NextIdAndInsert(GetItems(item, false), Resources.Strings.M_PERSON_CLASS_DETAILS);
		}

		public static void InsertPartial(PersonClassDetail item)
		{
            App.Database.DatabaseHelper.InsertRecord(GetItems(item, false), Resources.Strings.M_PERSON_CLASS_DETAILS);
		}

		/// <summary>
		/// Update and UpdatePartial differ only in the helper they call, UpdateRecord versus
		/// UpdateRecordCore, and both return that helper's int.
		/// </summary>
		public static int Update(PersonClassDetail item)
		{
			int ret = App.Database.DatabaseHelper.UpdateRecord(GetItems(item, true), Resources.Strings.M_PERSON_CLASS_DETAILS);
			
			return ret;
		}

		public static int UpdatePartial(PersonClassDetail item)
		{
			return App.Database.DatabaseHelper.UpdateRecordCore(GetItems(item, true), Resources.Strings.M_PERSON_CLASS_DETAILS);
		}

		public static ValdaLor.Classes.DeleteStates Delete(int id)
		{
			return Delete(id, true);
		}

		/// <summary>
		/// As shown, CanDelete returns OK for every id, so check currently does not change the
		/// outcome. The id must exist, because Get returns null for an unknown id and pcd is
		/// dereferenced right after.
		/// </summary>
		public static ValdaLor.Classes.DeleteStates Delete(int id, bool check)
		{
            ValdaLor.Classes.DeleteStates ds = ValdaLor.Classes.DeleteStates.OK;
            if (check) ds = CanDelete(id);
            if (ds != ValdaLor.Classes.DeleteStates.OK) return ds;
			PersonClassDetail pcd = Get(id);
			int rc = GetRegisterCount(pcd.PersonClassID);
			// A count of 1 means this detail is the only one registered under its person class.
			// The whole person class is then removed through DeleteCascade, before the receive
			// and detail deletes below.
			if (rc == 1)
			{
				PersonClass.DeleteCascade(pcd.PersonClassID);
			}
			{
				// The connection is opened again here because Get and GetRegisterCount each close
				// it before returning.
				ValdaLor.Code.Utils.OpenConnection();
                // The linked receive is removed only when ReceiveInfo is set. A detail loaded by
                // Get always has one, because Read builds it.
                if(pcd.ReceiveInfo != null)
				App.Database.DatabaseHelper.ExecuteCommand(
					Resources.Strings.R_RECEIVE + pcd.ReceiveInfo.ID.ToString()
				);

                if (pcd.FinishDate != null)
                {
                    string stt = Resources.Strings.D_PERSON_CLASS_DETAIL;
                    OleDbCommand cmd = new OleDbCommand(stt, App.Database.DatabaseHelper.MainConnection);
                    // OleDb binds parameters by position, so these three values must stay in the
                    // order that the statement's placeholders expect: person id, the PCD_FAKE
                    // value, then the finish date.
                    cmd.Parameters.AddWithValue(Resources.Strings.PCD_PD_ID, pcd.PersonInfo.ID);
                    cmd.Parameters.AddWithValue(Resources.Strings.PCD_FINISH_PARAM, Resources.Strings.PCD_FAKE);
                    cmd.Parameters.AddWithValue(Resources.Strings.PCD_END_TIME, pcd.FinishDate.Value);
                    cmd.ExecuteNonQuery();
                }

				// The detail row itself is deleted last, after its receive and the finish-date
				// command.
				App.Database.DatabaseHelper.ExecuteCommand(
					Resources.Strings.R_PERSON_CLASSES_DETAIL + id.ToString()
				);

				App.Database.DatabaseHelper.MainConnection.Close();
			}

            return ds;
		}
		
		/// <summary>
		/// Columns are unboxed with direct casts, so every non-nullable column must be present and
		/// of the exact type. Only the coach and finish columns are checked for DBNull. With no
		/// coach, CoachInfo is null and CoachName is empty. A bank id of -1 yields Bank(-1, "")
		/// without reading the bank name.
		/// </summary>
		private static PersonClassDetail Read(OleDbDataReader dataReader)
		{
			PersonClassDetail pcd = new PersonClassDetail((int)dataReader[Resources.Strings.PCD_DETAIL_ID], "")
			{
				PersonClassID = (int)dataReader[Resources.Strings.PCD_P_CLASS_ID],
				PersonInfo = new Person(
					(int)dataReader[Resources.Strings.PCD_P_D_ID],
                    dataReader[Resources.Strings.PCD_P_NAME].ToString(),
                    dataReader[Resources.Strings.PCD_P_LAST_NAME].ToString(),
					"",
					"",
					dataReader[Resources.Strings.PCD_P_IMAGE].ToString()
				),
				CoachInfo = dataReader[Resources.Strings.PCD_C_ID] == DBNull.Value ? null : new Person(
					(int)dataReader[Resources.Strings.PCD_C_ID],
					dataReader[Resources.Strings.PCD_CG_NAME].ToString()
				),
				CoachName = dataReader[Resources.Strings.PCD_C_ID] == DBNull.Value ? "" : dataReader[Resources.Strings.PCD_CG_NAME].ToString(),
				ClassInfo = new MiviZo.Class((int)dataReader[Resources.Strings.PCD_C_D_ID], dataReader[Resources.Strings.PCD_C_NAME].ToString())
				{
					ClassType = (int)dataReader[Resources.Strings.PCD_CT_ID],
					CreditType = dataReader[Resources.Strings.PCD_CT_NAME].ToString(),
					Sex = dataReader[Resources.Strings.PCD_C_SEX].ToString(),
					MaxCapacity = (int)dataReader[Resources.Strings.PCD_C_MAX_CAPACITY]
				},
				StartDate = (DateTime)dataReader[Resources.Strings.PCD_P_DATE],
                FinishDate = dataReader[Resources.Strings.PCD_P_FINISH] == DBNull.Value ? (DateTime?)null : (DateTime?)dataReader[Resources.Strings.PCD_P_FINISH],
				Sessions = (double)dataReader[Resources.Strings.PCD_P_SESSIONS],
				Desc = dataReader[Resources.Strings.PCD_P_DESC].ToString(),
				Price = (double)dataReader[Resources.Strings.PCD_P_PRICE],
                TaxPrice = (double)dataReader[Resources.Strings.PCD_P_TAX_PRICE],
				DiscountPrice = (double)dataReader[Resources.Strings.PCD_P_DISCOUNT_PRICE],
				MainPrice = (double)dataReader[Resources.Strings.PCD_P_MAIN_PRICE],
				ReceiveInfo = new Receive()
				{
					ID = (int)dataReader[Resources.Strings.PCD_R_ID],
					Type = (int)dataReader[Resources.Strings.PCD_R_TYPE],
					Desc = dataReader[Resources.Strings.PCD_R_DESC].ToString()
				},
				BankInfo = (int)dataReader[Resources.Strings.PCD_BANK_ID] == -1 ? new Bank(-1, "") :
                              new Bank((int)dataReader[Resources.Strings.PCD_BANK_ID], dataReader[Resources.Strings.PCD_BANK_NAME].ToString()),
				Deleted = (bool)dataReader[Resources.Strings.PCD_P_DELETED],
				RegTime = (DateTime)dataReader[Resources.Strings.PCD_P_TIME],
				EditTime = (DateTime)dataReader[Resources.Strings.PCD_P_ETIME],
				
				UserInfo = new ValdaLor.Classes.User((int)dataReader[Resources.Strings.PCD_U_ID], "")
			};
			// Shares the same Bank object, so the bank id that GetItems reads from
			// ReceiveInfo.BankInfo is the one that was loaded.
			pcd.ReceiveInfo.BankInfo = pcd.BankInfo;

			return pcd;
		}

		/// <summary>
		/// Maps each property to a column, value and type triple for the DatabaseHelper calls. Null
		/// values become DBNull: for example, a null CoachInfo is written as DBNull.Value, while a
		/// coach with ID 7 is written as a boxed 7.
		/// </summary>
		private static List<ValdaLor.Code.DBQueryField> GetItems(PersonClassDetail item, bool useUpdateTime)
		{
            List<ValdaLor.Code.DBQueryField> qfs = new List<ValdaLor.Code.DBQueryField>() 
			{
                new ValdaLor.Code.DBQueryField(Resources.Strings.PCD_ID, item.ID, ValdaLor.Code.DBDataType.Integer),
				new ValdaLor.Code.DBQueryField(Resources.Strings.PCD_P_CLASS_ID, item.PersonClassID, ValdaLor.Code.DBDataType.Integer),
                new ValdaLor.Code.DBQueryField(Resources.Strings.PCD_C_ID, item.CoachInfo == null ? DBNull.Value : (object)item.CoachInfo.ID, ValdaLor.Code.DBDataType.Integer),
				new ValdaLor.Code.DBQueryField(Resources.Strings.PCD_SESSIONS, item.Sessions, ValdaLor.Code.DBDataType.Double),
				new ValdaLor.Code.DBQueryField(Resources.Strings.PCD_START_DATE, item.StartDate, ValdaLor.Code.DBDataType.Date), 
                new ValdaLor.Code.DBQueryField(Resources.Strings.PCD_END_DATE, item.FinishDate == null ? DBNull.Value : (object)item.FinishDate, ValdaLor.Code.DBDataType.Date),
				new ValdaLor.Code.DBQueryField(Resources.Strings.PCD_PRICE, item.Price, ValdaLor.Code.DBDataType.Double),
                new ValdaLor.Code.DBQueryField(Resources.Strings.PCD_TAX_PRICE, item.TaxPrice, ValdaLor.Code.DBDataType.Double),
				new ValdaLor.Code.DBQueryField(Resources.Strings.PCD_DISCOUNT_PRICE, item.DiscountPrice, ValdaLor.Code.DBDataType.Double),
				new ValdaLor.Code.DBQueryField(Resources.Strings.PCD_MAIN_PRICE, item.MainPrice, ValdaLor.Code.DBDataType.Double), 
                new ValdaLor.Code.DBQueryField(Resources.Strings.PCD_DESC, item.Desc, ValdaLor.Code.DBDataType.String),
				new ValdaLor.Code.DBQueryField(Resources.Strings.PCD_RID, item.ReceiveInfo.ID, ValdaLor.Code.DBDataType.Integer), 
                new ValdaLor.Code.DBQueryField(Resources.Strings.PCD_RTYPE, item.ReceiveInfo.Type, ValdaLor.Code.DBDataType.Integer),
                new ValdaLor.Code.DBQueryField(Resources.Strings.PCD_BANK_ID, item.ReceiveInfo.BankInfo.ID, ValdaLor.Code.DBDataType.Integer),
				new ValdaLor.Code.DBQueryField(Resources.Strings.PCD_EDIT_TIME, System.DateTime.Now, ValdaLor.Code.DBDataType.Now),
                new ValdaLor.Code.DBQueryField(Resources.Strings.PCD_UID, ValdaLor.Classes.User.CurrentUser.ID, ValdaLor.Code.DBDataType.Integer)
			};

            return qfs;
		}

        /// <summary>
        /// Returns OK for any id, so Delete never stops at this check.
        /// </summary>
        public static ValdaLor.Classes.DeleteStates CanDelete(int id)
        {
            return ValdaLor.Classes.DeleteStates.OK;
        }

        /// <summary>
        /// Builds the registration message and sends it either through the automatic SMS path or
        /// through the regular section-SMS path, both under the P_REGISTER_CLASS section type.
        /// </summary>
        public static void SendSMS(int id, bool auto)
		{
			// These field names are passed unchanged to both send paths, along with the message
			// body.
			string[] fields = new string[] {
				Resources.Strings.PD_FIELD_SX,
				Resources.Strings.PD_FIELD_NAME,
				Resources.Strings.PD_FIELD_LASTNAME,
				Resources.Strings.PD_FIELD_PHONE,
				Resources.Strings.PD_FIELD_MOBILE,
				Resources.Strings.PD_FIELD_CID,
				Resources.Strings.PD_FIELD_CODE
			};

            string body = Resources.Strings.MSG_REGISTER;
            // MSG_REGISTER is formatted with the sex title from Person.GetSexTitleDB as argument 0
            // and the registration id as argument 1.
            body = string.Format(body, Person.GetSexTitleDB(), id.ToString());

			if (auto)
			{
				// The status returned through the out parameter is not used after the call.
				string status = "";
				ValdaLor.Code.SMS.SendAutoSectionSMS(
					(int)ValdaLor.Code.SMS.SectionTypes.P_REGISTER_CLASS, body, fields, out status
				);
			}
			else
			{
				ValdaLor.Code.SMS.SendSectionSMS(
					(int)ValdaLor.Code.SMS.SectionTypes.P_REGISTER_CLASS, body, fields
				);
			}
		}

		/// <summary>
		/// Pairs a column key with a display title for each sortable column; several keys, such as
		/// PCD_P_DATE and PCD_P_PRICE, are the same names that Read uses.
		/// </summary>
		public static ValdaLor.Code.SortItem[] SortItems =
		{
            new ValdaLor.Code.SortItem(Resources.Strings.PCD_SORT_FIELD_1, Resources.Strings.PCD_NAME, false), 
            new ValdaLor.Code.SortItem(Resources.Strings.PCD_C_NAME, Resources.Strings.PCD_CLASS_NAME, true), 
            new ValdaLor.Code.SortItem(Resources.Strings.PCD_SORT_FIELD_3, Resources.Strings.PCD_SORT_TITLE_3, false), 
            new ValdaLor.Code.SortItem(Resources.Strings.PCD_SORT_FIELD_4, Resources.Strings.PCD_SORT_TITLE_4, true), 
            new ValdaLor.Code.SortItem(Resources.Strings.PCD_SORT_FIELD_5, Resources.Strings.PCD_SORT_TITLE_5, true), 
            new ValdaLor.Code.SortItem(Resources.Strings.PCD_SORT_FIELD_6, Resources.Strings.PCD_SORT_TITLE_6, true),
            new ValdaLor.Code.SortItem(Resources.Strings.PCD_CT_ID, Resources.Strings.PCD_CLASS_TYPE, true),
            new ValdaLor.Code.SortItem(Resources.Strings.PCD_CT_NAME, Resources.Strings.PCD_CREDIT_TYPE, false),
            new ValdaLor.Code.SortItem(Resources.Strings.PCD_P_DATE, Resources.Strings.PCD_START_DATE_TITLE, true),
            new ValdaLor.Code.SortItem(Resources.Strings.PCD_P_FINISH, Resources.Strings.PCD_END_DATE_TITLE, true),
            new ValdaLor.Code.SortItem(Resources.Strings.PCD_P_SESSIONS, Resources.Strings.PCD_SESSIONS_TITLE, true),
            new ValdaLor.Code.SortItem(Resources.Strings.PCD_R_TYPE, Resources.Strings.PCD_RECEIVE_TYPE, false),
            new ValdaLor.Code.SortItem(Resources.Strings.PCD_SORT_FIELD_13, Resources.Strings.PCD_SORT_TITLE_13, false),
            new ValdaLor.Code.SortItem(Resources.Strings.PCD_P_DESC, Resources.Strings.PCD_DESC_TITLE, true),
            new ValdaLor.Code.SortItem(Resources.Strings.PCD_P_MAIN_PRICE, Resources.Strings.PCD_MAIN_PRICE_TITLE, true),
            new ValdaLor.Code.SortItem(Resources.Strings.PCD_P_DISCOUNT_PRICE, Resources.Strings.PCD_DISCOUNT_PRICE_TITLE, true),
            new ValdaLor.Code.SortItem(Resources.Strings.PCD_SORT_FIELD_17, Resources.Strings.PCD_SORT_TITLE_17, true),
            new ValdaLor.Code.SortItem(Resources.Strings.PCD_P_PRICE, Resources.Strings.PCD_PRICE_TITLE, true)
        };
	}
}
