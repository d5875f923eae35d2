/*
 * Loads, saves, reports on and deletes a member's enrolment in a class, stored as a PersonClasses
 * row and joined with member, class and bank data. Every GetList overload builds a SearchFilter
 * for GetList(SearchFilter). Get and GetList map rows through Provide, and GetList_240 maps them
 * through ProvideSimple. Insert and Update write only identity, validity type, start dates and
 * edit stamps. The _240 methods recompute session totals and dates from the Sessions table and
 * write them back. Most methods share App.Database.DatabaseHelper.MainConnection, either through
 * the OpenIfClosed/CloseIfOpened flag pair or by opening and closing it directly.
 */
using System; 
using System.Collections.Generic; 
using System.Linq; 
using System.Text; using ValdaLor.Code; using System.Data.OleDb;
using ValdaLor.Localization;
using static ValdaLor.Localization.Terms;

namespace MiviZo
{
	/// <summary>
	/// An enrolment record that implements IEntity. Records built from database rows get an empty
	/// Name, because Provide and ProvideSimple pass "" to the constructor.
	/// </summary>
	public class PersonClass : ValdaLor.Classes.IEntity
    {
        public int ID { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// GetQueryFields and GetQueryFields_240 read PersonInfo.ID and ClassInfo.ID, so both must
        /// be set before Insert, Update or UpdatePartial_240.
        /// </summary>
        public Person PersonInfo { get; set; }
        public Class ClassInfo { get; set; }
        public double SumPrice { get; set; }
        public DateTime FirstStartDate { get; set; }
        public DateTime LastStartDate { get; set; }
        /// <summary>
        /// Null when no finish date is stored. HasCredit reads .Value for the time-based validity
        /// types, so those types need a value here.
        /// </summary>
        public DateTime? LastFinishDate { get; set; }
        public double SumSessions { get; set; }
        public double SumUsedSessions { get; set; }
        /// <summary>
        /// For LimitedCount, ComputeAndUpdate_240 sets this to class sessions minus attended
        /// sessions. With 10 class sessions and 12 attended it becomes -2.
        /// </summary>
        public double SumRemainSessions { get; set; }
        public double SumTaxPrice { get; set; }
        public double SumDiscountPrice { get; set; }
        public double SumMainPrice { get; set; }
        /// <summary>
        /// The validity type decides which fields GetStatus, HasCredit and ComputeAndUpdate_240
        /// use: the session sums for the Count types, the dates for the Time types.
        /// </summary>
        public ValidateTypes ValidateType { get; set; }
        public string Score { get; set; }
        public DateTime RegTime { get; set; }
        public DateTime EditTime { get; set; }
        public ValdaLor.Classes.User UserInfo { get; set; }
		public bool Deleted { get; set; }
		/// <summary>
		/// Provide overwrites the stored value with the rank from GetValidateTypeOrder, so a loaded
		/// record holds a validity-type rank rather than the DisplayOrder column.
		/// </summary>
		public int DisplayOrder { get; set; }

		public PersonClass() { }

		public PersonClass(int id, string name)
		{
			this.ID = id;
			this.Name = name;
		}

		public override string ToString()
		{
			// ClassInfo must be set or this throws. The text shown is the class name, not Name.
			return this.ClassInfo.Name;
		}

		public bool Search(string text)
		{
			// Text must not be null. The match ignores case and looks for a substring in the ID
			// digits or in Name. For records built by Provide, Name is empty, so only the ID can
			// match a non-empty text: "12" matches ID 312.
			text = text.ToLower();

			return
					this.ID.ToString().ToLower().Contains(text) ||
					this.Name.ToLower().Contains(text)
					;
		}

		public static List<PersonClass> GetList()
		{
			return GetList(new SearchFilter());
		}

		public static List<PersonClass> GetList(int classID)
		{
			return GetList(new SearchFilter() { ClassID = classID });
		}

		public static List<PersonClass> GetList(DateTime? from, DateTime? to)
		{
			return GetList(new SearchFilter() { DateFrom = from, DateTo = to });
		}

		public static List<PersonClass> GetList(string sort, bool asc)
		{
			return GetList(new SearchFilter() { Sort1 = sort, SortAsc1 = asc });
		}

		public static List<PersonClass> GetList(string sort, bool asc, DateTime? from, DateTime? to)
		{
			return GetList(new SearchFilter() { Sort1 = sort, SortAsc1 = asc, DateFrom = from, DateTo = to });
		}

        public static List<PersonClass> GetList(DateTime? from, DateTime? to, int? classID, int? memberID)
        {
            return GetList(new SearchFilter() { DateFrom = from, DateTo = to, ClassID = classID, MemberID = memberID });
        }

		/// <summary>
		/// Assembles the SQL from three shared query texts plus optional filters and the order
		/// clause. It applies the date range through GetDateCmd on PersonClasses.RegTime, then maps
		/// every returned row with Provide.
		/// </summary>
		public static List<PersonClass> GetList(SearchFilter sf)
		{
			List<PersonClass> list = new List<PersonClass>();

			bool state = ComboHelpers.ControlHelpers.OpenIfClosed();

			string sql = Class.CommonQueryProvider.QUERY;
			sql += Bank.BankQueryProvider.QUERY;
			sql += QueryProvider.Query;
			// The ClassID and MemberID filters are appended only when they have a value, each as
			// an " and" clause with the number formatted into the text.
			sql += sf.ClassID == null ? "" : string.Format(" and ClassID={0}", sf.ClassID);
            sql += sf.MemberID == null ? "" : string.Format(" and MemberID={0}", sf.MemberID);
			// The base order is DisplayOrder, then newest registration first, unless the filter
			// names another sort.
            sql += PersonPresenceMaintenance.AttendanceBatch.BuildOrderBy("PersonClasses.DisplayOrder,PersonClasses.RegTime", false, sf);

			// The DateFrom and DateTo bounds are handed to GetDateCmd together with the column
			// they apply to. This builds the command that is executed, instead of a plain
			// OleDbCommand.
			OleDbCommand cmd = Utils.GetDateCmd(sql, "PersonClasses.RegTime", sf.DateFrom, sf.DateTo);
            OleDbDataReader dr = cmd.ExecuteReader();
			while (dr.Read())
			{
				list.Add(Provide(dr));
			}
			dr.Close();

			ComboHelpers.ControlHelpers.CloseIfOpened(state);

			return list;
		}

        /// <summary>
        /// Maps a class to a validity type from two facts: ClassType picks the family (1, 2 or 3),
        /// and a CreditType other than Bank.BankObjects.NONE picks the Count variant over the Time
        /// variant.
        /// </summary>
        public static ValidateTypes GetValidateType(Class clas)
        {
            switch (clas.ClassType)
			{
				// موارد معین
				case 2:
					if (clas.CreditType != Bank.BankObjects.NONE)
						return ValidateTypes.PermanentCount;
					else
						return ValidateTypes.PermanentTime;

				// محدود
				case 1:
					if (clas.CreditType != Bank.BankObjects.NONE)
						return ValidateTypes.LimitedCount;
					else
						return ValidateTypes.LimitedTime;

				// خصوصی
				case 3:
					if (clas.CreditType != Bank.BankObjects.NONE)
						return ValidateTypes.PrivateCount;
					else
						return ValidateTypes.PrivateTime;
				// A ClassType outside 1 to 3 gives the enum's default value. GetStatus and
				// HasCredit then fall through to their empty or true results.
				default:
					return default(ValidateTypes);
            }
        }

        /// <summary>
        /// Returns "" when the class or member is missing, when the member ID is not positive, or
        /// when no enrolment exists for the pair. Otherwise it builds a status line from the stored
        /// enrolment according to its validity type.
        /// </summary>
        public static string GetStatus(Class clas, Person member)
        {
            if (clas == null || member == null || member.ID <= 0) return "";
            PersonClass pc = Get(clas.ID, member.ID);
            if (pc == null) return "";
            int days, remain;
            switch (pc.ValidateType)
            {
                case ValidateTypes.LimitedTime:
                    // Whole days from now until the class FinishDate, which must not be null here.
                    // A finish 10 days and 5 hours ahead gives 10; a date already past gives 0 or
                    // less and selects the out-of-date warning.
                    days = (int)TimeSpan.FromTicks(clas.FinishDate.Value.Ticks).Subtract(TimeSpan.FromTicks(DateTime.Now.Ticks)).Days;
                    return days <= 0 ? Terms.Warnings.ClassOutOfDate : Terms.Warnings.RemainDay + days.ToString() + ValdaLor.Localization.Terms.DaysSuffix;
                case ValidateTypes.LimitedCount:
					// The remaining count is shown only while used sessions do not exceed the
					// class's session total. With 12 used of 10, the remaining count shows as 0.
					remain = pc.SumUsedSessions <= clas.Sessions ? (int)pc.SumRemainSessions: 0;
					return string.Format(Terms.Warnings.UsedRemain, pc.SumUsedSessions, remain);
                case ValidateTypes.PermanentCount:
                case ValidateTypes.PrivateCount:
                    return string.Format(Terms.Warnings.SumUsedRemain, pc.SumSessions, pc.SumUsedSessions, pc.SumRemainSessions);
                case ValidateTypes.PermanentTime:
                case ValidateTypes.PrivateTime:
                    // Without a LastFinishDate the status is empty; otherwise the finish date is
                    // shown as a Persian calendar date after the ValidThrough text.
                    return pc.LastFinishDate == null ? "" : ValdaLor.Localization.Terms.ValidThrough + Formatting.DateFormatter.ToPersianDateString(pc.LastFinishDate.Value);
                default:
                    return "";
            }
        }

		/// <summary>
		/// Returns 0 when the query throws or its result cannot be cast to int, because the empty
		/// catch leaves a at 0. The connection is opened by Utils.OpenConnection and closed here
		/// unconditionally, not through the OpenIfClosed flag.
		/// </summary>
		public static int GetPersonClassID(int classID, int memberID)
		{
			Utils.OpenConnection();

			int a = 0;

			try { a = (int)App.Database.DatabaseHelper.QueryScalar(string.Format("select ID from PersonClasses where ClassID={0} and MemberID={1}", classID, memberID)); }
			catch { }

			App.Database.DatabaseHelper.MainConnection.Close();

			return a;
		}

        /// <summary>
        /// Returns null when no enrolment has this ID. The joined query text is the Bank query
        /// followed by the class-package query, filtered on PersonClasses.ID.
        /// </summary>
        public static PersonClass Get(int id)
        {
            PersonClass pcls = null;

            bool state = ComboHelpers.ControlHelpers.OpenIfClosed();

            string sql = Bank.BankQueryProvider.QUERY + ClassesPackage.ClassPackageQueryProvider.QUERY + " where PersonClasses.ID=" + id.ToString();
            OleDbCommand cmd = new OleDbCommand(sql, App.Database.DatabaseHelper.MainConnection);
            OleDbDataReader dr = cmd.ExecuteReader();
            if (dr.Read())
				pcls = Provide(dr);
            dr.Close();

            ComboHelpers.ControlHelpers.CloseIfOpened(state);

            return pcls;
        }

        /// <summary>
        /// Returns the first enrolment row for this class and member pair, or null when there is
        /// none. GetStatus relies on this lookup.
        /// </summary>
        public static PersonClass Get(int classID, int memberID)
        {
			PersonClass pcls = null;

			bool state = ComboHelpers.ControlHelpers.OpenIfClosed();

			string sql = ClassesPackage.ClassPackageQueryProvider.QUERY + Bank.BankQueryProvider.QUERY + QueryProvider.Query;
			sql += " where ClassID=" + classID.ToString() + " and MemberID=" + memberID.ToString();
			OleDbCommand cmd = new OleDbCommand(sql, App.Database.DatabaseHelper.MainConnection);
			OleDbDataReader dr = cmd.ExecuteReader();
			if (dr.Read())
				pcls = Provide(dr);
			dr.Close();

			ComboHelpers.ControlHelpers.CloseIfOpened(state);

			return pcls;
        }

		public static void SetScore(int id, string score)
		{
			Utils.OpenConnection();
			OleDbCommand cmd = new OleDbCommand(string.Format("update PersonClasses set Score=? where ID={0}", id.ToString()), App.Database.DatabaseHelper.MainConnection);
			// The score goes in as a positional OleDb parameter for the "?" placeholder, with null
			// stored as DBNull. The ID is formatted straight into the SQL text.
			cmd.Parameters.AddWithValue("@Score", (object)score ?? DBNull.Value);
			cmd.ExecuteNonQuery();
			App.Database.DatabaseHelper.MainConnection.Close();
		}

		/// <summary>
		/// Writes only the fields from GetQueryFields: ID, member, class, validity type, the two
		/// start dates, EditTime and EditUserID. Sums, prices and LastFinishDate are not written on
		/// this path.
		/// </summary>
		public static int Insert(PersonClass item)
		{
			return App.Database.DatabaseHelper.NextIdAndInsert(GetQueryFields(item, false), "PersonClasses");
		}

		public static void InsertPartial(PersonClass item)
		{
			App.Database.DatabaseHelper.InsertRecord(GetQueryFields(item, false), "PersonClasses");
		}

		/// <summary>
		/// The fields are the same as for Insert. GetQueryFields ignores its withID argument, so ID
		/// is always in the list.
		/// </summary>
		public static int Update(PersonClass item)
		{
			return App.Database.DatabaseHelper.UpdateRecord(GetQueryFields(item, true), "PersonClasses");
		}

		public static int UpdatePartial(PersonClass item)
		{
			return App.Database.DatabaseHelper.UpdateRecordCore(GetQueryFields(item, true), "PersonClasses");
		}

        /// <summary>
        /// Decides whether an enrolment may be used on a date; a null date means today. Time types
        /// compare the date with LastFinishDate, which must not be null. Count types compare the
        /// remaining sessions with zero. Any other type leaves status "" and returns true.
        /// </summary>
        public static bool HasCredit(PersonClass pc, DateTime? dateEntry, out string status)
        {
            status = "";
            DateTime date = dateEntry != null ? dateEntry.Value : DateTime.Today;
            switch (pc.ValidateType)
            {
                case ValidateTypes.PermanentTime:
                case ValidateTypes.LimitedTime:
                case ValidateTypes.PrivateTime:
                    // A date later than LastFinishDate fails; the finish day itself still has
                    // credit, with 0 days left.
                    if (date > pc.LastFinishDate.Value)
                    {
                        status = Warnings.ClassOver;
                        return false;
                    }
                    // Whole days left, truncated. A finish 2.5 days after the date gives 2.
                    int days = (int)(pc.LastFinishDate.Value - date).TotalDays;
					status = Terms.Warnings.RemainDay + days.ToString() + Terms.Warnings.DaysSuffix;
					break;
                case ValidateTypes.PermanentCount:
                case ValidateTypes.LimitedCount:
                case ValidateTypes.PrivateCount:
                    // Zero or negative remaining sessions mean no credit, which covers a
                    // LimitedCount enrolment that has been attended past its class total.
                    if (pc.SumRemainSessions <= 0)
                    {
                        status = Warnings.ClassOver;
                        return false;
                    }
					status = Warnings.RemainRecord + pc.SumRemainSessions.ToString() + Warnings.RecordSuffix;
					break;
			}
			return true;
        }

        /// <summary>
        /// Removes an enrolment and its dependent rows. The enrolment must exist, because its member and
        /// class IDs are read from the loaded record. Instalments and transfers are matched by the
        /// enrolment ID together with transaction type 501.
        /// </summary>
        public static void DeleteCascade(int pcID)
        {
            // The enrolment is loaded before the connection flag is taken, because its member and
            // class IDs are needed for the MarkCardHistory delete.
            PersonClass pc = Get(pcID);
            bool state = ComboHelpers.ControlHelpers.OpenIfClosed();

            // حذف اقساط
            App.Database.DatabaseHelper.ExecuteCommand("delete from Installments where TransactionID=" + pc.ID.ToString() + " and TransactionTypeID=501");

            // حذف هزینه های فرعی
            App.Database.DatabaseHelper.ExecuteCommand("delete from BankTransfers where TransactionTypeID=501 and TransactionID=" + pc.ID.ToString());

            // حذف هزینه دوره
            if (pc.ValidateType == ValidateTypes.PermanentTime)
            {
                string sql =
                    "delete from BankTransfers where TransactionID=" + pc.ID.ToString() +
                    " and TransactionTypeID=501";
                OleDbCommand cmd = new OleDbCommand(sql, App.Database.DatabaseHelper.MainConnection);
                cmd.Parameters.AddWithValue("@MemberID", pc.PersonInfo.ID.ToString());
                cmd.Parameters.AddWithValue("@del", "0");
                cmd.ExecuteNonQuery();
            }

            // حذف جلسات
            App.Database.DatabaseHelper.ExecuteCommand("delete from Sessions where PersonClassID=" + pc.ID.ToString());

            // سوابق نمره
            App.Database.DatabaseHelper.ExecuteCommand("delete from MarkCardHistory where ClassID=" + pc.ClassInfo.ID.ToString() + " and PersonID=" + pc.PersonInfo.ID.ToString());

            // حذف سند های مالی مالی مربوط به پرداخت پشت سری
            App.Database.DatabaseHelper.ExecuteCommand("delete from BankOpLog where PersonClassID=" + pcID.ToString());

            // The enrolment row is removed last, after the instalments, transfers, sessions, mark
            // history and BankOpLog rows that refer to it.
            App.Database.DatabaseHelper.ExecuteCommand("delete from PersonClasses where ID=" + pcID.ToString());

            ComboHelpers.ControlHelpers.CloseIfOpened(state);
        }

        /// <summary>
        /// Clears enrolments whose EditUserID is 0 and whose SumUsedSessions is 0, together with
        /// their sessions and BankOpLog rows. It opens the connection itself and closes it at the
        /// end.
        /// </summary>
        public static void DeletePCWithoutDetail()
        {
            ValdaLor.Code.Utils.OpenConnection();
            string sql = "select * from PersonClasses where EditUserID=0";
            List<int> clearList = new List<int>();
            List<int> checkList = new List<int>();

            OleDbCommand cmd = new OleDbCommand(sql, App.Database.DatabaseHelper.MainConnection);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                // The SumUsedSessions column must hold a double, or this cast throws. Rows with
                // any used sessions are kept.
                if ((double)dr["SumUsedSessions"] == 0)
                {
                    clearList.Add((int)dr["ID"]);
                    checkList.Add((int)dr["ClassID"]);
                }
            }
            dr.Close();

            // clearList and checkList are filled together, so the same index gives an enrolment ID
            // and its class ID.
            for (int i = 0; i < clearList.Count; i++)
            {
                App.Database.DatabaseHelper.ExecuteCommand("delete from Sessions where PersonClassID=" + clearList[i].ToString());
                // The enrolment row goes only while its class is the collected one and EditUserID
                // is still 0.
                App.Database.DatabaseHelper.ExecuteCommand("delete from PersonClasses where ClassID=" + checkList[i].ToString() + " and EditUserID=0 and ID=" + clearList[i].ToString());

                // حذف سند های مالی مالی مربوط به پرداخت پشت سری
                App.Database.DatabaseHelper.ExecuteCommand("delete from BankOpLog where PersonClassID=" + clearList[i].ToString());
            }

            App.Database.DatabaseHelper.MainConnection.Close();
        }

        /// <summary>
        /// Ranks validity types for DisplayOrder: PermanentCount 1, PrivateCount 2, PermanentTime
        /// 3, PrivateTime 4, LimitedTime 5, LimitedCount 6, anything else 7.
        /// </summary>
        private static int GetValidateTypeOrder(ValidateTypes vt)
        {
            switch (vt)
            {
                case ValidateTypes.PermanentTime:
                    return 3;
                case ValidateTypes.PermanentCount:
                    return 1;
                case ValidateTypes.LimitedTime:
                    return 5;
                case ValidateTypes.LimitedCount:
                    return 6;
                case ValidateTypes.PrivateTime:
                    return 4;
                case ValidateTypes.PrivateCount:
                    return 2;
                default:
                    return 7;
            }
        }

		private static PersonClass Provide(OleDbDataReader dr)
		{
			// Maps one row of the joined query to a full record. The row must supply member, class
			// and enrolment columns, and the casts require exactly int, double, DateTime and bool
			// column types. LastFinishDate is read back through its string form and
			// DateTime.Parse, unlike the direct cast in ProvideSimple.
			PersonClass pcls = new PersonClass((int)dr["ID"], "")
			{
				PersonInfo = new Person((int)dr["MemberID"], dr["FirstName"].ToString(), dr["LastName"].ToString(), "",
							dr["PPrice"].ToString(), dr["RegShNo"].ToString())
				{
					Sex = dr["Sex"].ToString(),
					Father = dr["Father"].ToString(),
					ShSh = dr["ShSh"].ToString(),
					Tel = dr["Tel"].ToString(),
					Mobile = dr["Mobile"].ToString(),
					Fax = dr["Fax"].ToString(),
					Email = dr["Email"].ToString(),
					PostalCode = dr["PostalCode"].ToString(),
					Address = dr["Address"].ToString(),
					Desc = dr["Notes"].ToString()
				},
				ClassInfo = new Class((int)dr["ClassID"], dr["cName"].ToString())
				{
					CreditType = dr["cbDiscount"].ToString(),
					ClassType = (int)dr["ClassType"],
					StartDate = (DateTime)dr["cStartDate"],
					FinishDate = dr["cFinishDate"] == DBNull.Value ? null : (DateTime?)dr["cFinishDate"],
					Sessions = (double)dr["cSessions"]
				},
				FirstStartDate = (DateTime)dr["FirstStartDate"],
				LastStartDate = (System.DateTime)dr["LastStartDate"],
				LastFinishDate = dr["LastFinishDate"] == DBNull.Value ? null : (DateTime?)DateTime.Parse(dr["LastFinishDate"].ToString()),
				SumPrice = (double)dr["SumPrice"],
				SumTaxPrice = (double)dr["SumTaxPrice"],
				SumDiscountPrice = (double)dr["SumDiscount"],
				SumMainPrice = (double)dr["SumMainPrice"],
				ValidateType = (ValidateTypes)(int)dr["ValidateType"],
                Score = dr["Score"].ToString(),
                DisplayOrder = (int)dr["DisplayOrder"],
                SumSessions = (double)dr["SumSessions"],
                SumUsedSessions = (double)dr["SumUsedSessions"],
                SumRemainSessions = (double)dr["SumRemainSessions"],
                Deleted = (bool)dr["Deleted"],
                RegTime = (DateTime)dr["RegTime"],
                EditTime = (DateTime)dr["EditTime"],
                UserInfo = new ValdaLor.Classes.User((int)dr["EditUserID"], "")
			};

            // A PermanentTime enrolment has its session sums set to 0 in memory, whatever the row
            // holds.
            if (pcls.ValidateType == ValidateTypes.PermanentTime)
                pcls.SumUsedSessions = pcls.SumRemainSessions = pcls.SumSessions = 0;
            // This replaces the DisplayOrder just read from the row with the validity-type rank,
            // so sorting in memory on DisplayOrder groups records by type.
            pcls.DisplayOrder = GetValidateTypeOrder(pcls.ValidateType);

			return pcls;
		}

		/// <summary>
		/// EditTime is taken from DateTime.Now and EditUserID from the current user, so every
		/// Insert or Update stamps the caller as the editor.
		/// </summary>
		private static List<DBQueryField> GetQueryFields(PersonClass item, bool withID)
		{
			List<DBQueryField> list = new List<DBQueryField>()
			{
				new DBQueryField("ID", item.ID, DBDataType.Integer),
				new DBQueryField("MemberID", item.PersonInfo.ID, DBDataType.Integer),
				new DBQueryField("ClassID", item.ClassInfo.ID, DBDataType.Integer),
				new DBQueryField("ValidateType", item.ValidateType, DBDataType.Integer),
				new DBQueryField("FirstStartDate", item.FirstStartDate, DBDataType.Date),
				new DBQueryField("LastStartDate", item.LastStartDate, DBDataType.Date),
				new DBQueryField("EditTime", DateTime.Now, DBDataType.Now),
				new DBQueryField("EditUserID", ValdaLor.Classes.User.CurrentUser.ID, DBDataType.Integer)
			};
		    return list;
		}

		/// <summary>
		/// Loads the enrolments of one class, ordered by DisplayOrder and then ID, with
		/// only the fields needed for recomputation.
		/// </summary>
		public static List<PersonClass> GetList_240(int classID)
		{
            List<PersonClass> list = new List<PersonClass>();

            bool state = ComboHelpers.ControlHelpers.OpenIfClosed();

            string sql = ClassesPackage.ClassPackageQueryProvider.QUERY;
            sql += " where PersonClasses.ClassID=" + classID.ToString();
            sql += " order by PersonClasses.DisplayOrder,PersonClasses.ID";
            // Both date bounds are null, so this command carries only the class filter and the
            // fixed DisplayOrder, ID order.
            OleDbCommand cmd = ValdaLor.Code.Utils.GetDateCmd(sql, "PersonClasses.RegTime", null, null);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                list.Add(ProvideSimple(dr));
            }

            ComboHelpers.ControlHelpers.CloseIfOpened(state);

            return list;
		}

		/// <summary>
		/// Writes the fields from GetQueryFields_240 with withID true, so EditTime is left
		/// unchanged by a recomputation.
		/// </summary>
		public static int UpdatePartial_240(PersonClass item)
		{
			return App.Database.DatabaseHelper.UpdateRecordCore(GetQueryFields_240(item, true), "PersonClasses");
		}

        /// <summary>
        /// Loads the whole class first, then recomputes and writes each enrolment in list order,
        /// inside one connection-flag scope.
        /// </summary>
        public static void ComputeAndUpdateClass_240(int clasID)
        {
            List<PersonClass> list = GetList_240(clasID);

            bool state = ComboHelpers.ControlHelpers.OpenIfClosed();

            foreach (PersonClass pc in list)
            {
                ComputeAndUpdate_240(pc);
            }

            ComboHelpers.ControlHelpers.CloseIfOpened(state);
        }

        /// <summary>
        /// Recomputes dates and session totals for one enrolment from its Sessions rows, then saves
        /// them with UpdatePartial_240. Each validity type uses a different source: counted
        /// sessions, predicted sessions or the class itself.
        /// </summary>
        public static void ComputeAndUpdate_240(PersonClass pc)
        {
            bool state = ComboHelpers.ControlHelpers.OpenIfClosed();

            #region هندل کردن تلفات

            // Only sessions with State other than -1 and IsPredicted 0 are counted here.
            string sql = "select count(ID), Min(StartTime) as minDate, Max(StartTime) as maxDate, MAX(FinishTime) as maxfinish " +
                "from Sessions where State<>-1 and IsPredicted=0 and PersonClassID=" + pc.ID;

            OleDbCommand cmd = new OleDbCommand(sql, App.Database.DatabaseHelper.MainConnection);
            OleDbDataReader dr = cmd.ExecuteReader();
            // An aggregate query returns one row even when no sessions match. The count is then 0
            // and the date columns are DBNull.
            dr.Read();
            // Count, earliest start, latest start and latest finish all come from the same set of
            // counted sessions; with none yet, the enrolment keeps its own start dates.
            double count = (int)dr[0];
            DateTime firstdate = dr["minDate"] == DBNull.Value ? pc.FirstStartDate : (DateTime)dr["minDate"];
            DateTime lastdate = dr["maxDate"] == DBNull.Value ? pc.LastStartDate : (DateTime)dr["maxDate"];
            DateTime? lastFinish = dr["maxfinish"] == DBNull.Value? default(DateTime?): (DateTime?)dr["maxfinish"];
            dr.Close();

            switch (pc.ValidateType)
            {
				case ValidateTypes.PermanentTime:
                case ValidateTypes.PrivateTime:
					pc.FirstStartDate = firstdate;
					pc.LastStartDate = lastdate;
					pc.LastFinishDate = lastFinish;
                    // Time-based permanent and private enrolments keep no session totals; only
                    // their dates come from the counted sessions.
                    pc.SumSessions = 0;
                    pc.SumUsedSessions = 0;
                    pc.SumRemainSessions = 0;
                    break;
                case ValidateTypes.PermanentCount:
                case ValidateTypes.PrivateCount:
                    string delCount = "";
                    try
                    {
						// The Count types use predicted sessions as "used". If the query throws,
						// delCount stays empty and del becomes 0.
						delCount = App.Database.DatabaseHelper.QueryScalar("select count(ID) from Sessions where IsPredicted=1 and State<>-1 and PersonClassID=" + pc.ID.ToString()).ToString();
                    }
                    catch { }
                    double del = (string.IsNullOrEmpty(delCount) ? 0 : double.Parse(delCount));
					pc.FirstStartDate = firstdate;
					pc.LastStartDate = lastdate;
					pc.LastFinishDate = lastFinish;
					pc.SumSessions = count;
                    pc.SumUsedSessions = del;
                    // With 10 counted sessions and 3 predicted ones, the totals become 10
                    // sessions, 3 used and 7 remaining.
                    pc.SumRemainSessions = count - del;
                    break;
                case ValidateTypes.LimitedTime:
                    // LimitedTime enrolments take both start dates and the finish date from the
                    // class, not from sessions.
                    pc.FirstStartDate = pc.LastStartDate = pc.ClassInfo.StartDate;
                    pc.LastFinishDate = pc.ClassInfo.FinishDate;
                    pc.SumSessions = 0;
                    pc.SumUsedSessions = 0;
                    pc.SumRemainSessions = 0;
                    break;
                case ValidateTypes.LimitedCount:
                    string val = "";
                    try
                    {
                        val = App.Database.DatabaseHelper.QueryScalar(string.Format(@"select count(ID) from Sessions where State<>-1 and IsPredicted=0 and PersonClassID={0}", pc.ID)).ToString();
                    }
                    catch { }

                    // For LimitedCount, the total comes from the class and the used count is the
                    // counted sessions. With 12 class sessions and 5 attended, 7 remain, and
                    // LastFinishDate is cleared.
                    double sess = (string.IsNullOrEmpty(val) ? 0 : double.Parse(val));
                    double sumSess = pc.ClassInfo.Sessions;

					pc.FirstStartDate = pc.LastStartDate = pc.ClassInfo.StartDate;
					pc.LastFinishDate = default(DateTime?);
                    pc.SumSessions = sumSess;
                    pc.SumUsedSessions = sess;
                    pc.SumRemainSessions = sumSess - sess;
                    break;
            }
            #endregion

            // The write happens for every validity type, so a type no case handles is still saved
            // with its values unchanged.
            UpdatePartial_240(pc);

            ComboHelpers.ControlHelpers.CloseIfOpened(state);
        }

        /// <summary>
        /// A lighter mapping for GetList_240: Score, DisplayOrder, Deleted, EditTime and UserInfo
        /// keep their defaults, PermanentTime sums are not zeroed, and DisplayOrder is not replaced
        /// by the type rank.
        /// </summary>
        private static PersonClass ProvideSimple(OleDbDataReader dr)
        {
            PersonClass pcls = new PersonClass((int)dr["ID"], "")
            {
                PersonInfo = new Person((int)dr["MemberID"], dr["FirstName"].ToString(), dr["LastName"].ToString(), "", "", dr["RegShNo"].ToString()),
                ClassInfo = new Class((int)dr["ClassID"], dr["cName"].ToString())
                {
                    CreditType = dr["cbDiscount"].ToString(),
                    ClassType = (int)dr["ClassType"],
                    StartDate = (DateTime)dr["cStartDate"],
                    FinishDate = dr["cFinishDate"] == DBNull.Value ? null : (DateTime?)dr["cFinishDate"],
                    Sessions = (double)dr["cSessions"]
                },
                FirstStartDate = (DateTime)dr["FirstStartDate"],
                LastStartDate = (System.DateTime)dr["LastStartDate"],
                LastFinishDate = dr["LastFinishDate"] == DBNull.Value ? null : (DateTime?)dr["LastFinishDate"],
                SumPrice = (double)dr["SumPrice"],
                SumTaxPrice = (double)dr["SumTaxPrice"],
                SumDiscountPrice = (double)dr["SumDiscount"],
                SumMainPrice = (double)dr["SumMainPrice"],
                ValidateType = (ValidateTypes)(int)dr["ValidateType"],
                SumSessions = (double)dr["SumSessions"],
                SumUsedSessions = (double)dr["SumUsedSessions"],
                SumRemainSessions = (double)dr["SumRemainSessions"],
                RegTime = (DateTime)dr["RegTime"],
            };
            return pcls;
        }

		/// <summary>
		/// Unlike GetQueryFields, this list carries the session sums and LastFinishDate, with null
		/// written as DBNull. It has no EditUserID.
		/// </summary>
		private static List<DBQueryField> GetQueryFields_240(PersonClass item, bool withID)
		{
			List<DBQueryField> list = new List<DBQueryField>()
			{
				new DBQueryField("ID", item.ID, DBDataType.Integer),
				new DBQueryField("MemberID", item.PersonInfo.ID, DBDataType.Integer),
				new DBQueryField("ClassID", item.ClassInfo.ID, DBDataType.Integer),
				new DBQueryField("SumSessions", item.SumSessions, DBDataType.Double),
				new DBQueryField("SumUsedSessions", item.SumUsedSessions, DBDataType.Double),
				new DBQueryField("SumRemainSessions", item.SumRemainSessions, DBDataType.Double),
				new DBQueryField("ValidateType", item.ValidateType, DBDataType.Integer),
				new DBQueryField("FirstStartDate", item.FirstStartDate, DBDataType.Date),
				new DBQueryField("LastStartDate", item.LastStartDate, DBDataType.Date),
				new DBQueryField("LastFinishDate", item.LastFinishDate==null? DBNull.Value: (object)item.LastFinishDate, DBDataType.Date)
			};
            // EditTime is added only when withID is false; UpdatePartial_240 passes true, so its
            // updates leave EditTime alone.
            if (!withID)
            {
                list.Add(new DBQueryField("EditTime", DateTime.Now, DBDataType.Now));
            }
            return list;
		}

        /// <summary>
        /// Reports OK for any ID without querying anything.
        /// </summary>
        public static ValdaLor.Classes.DeleteStates CanDelete(int id)
		{
            return ValdaLor.Classes.DeleteStates.OK;
		}

        /// <summary>
        /// Sortable columns offered for enrolment lists, each pairing a qualified SQL column with
        /// its grid header. The table prefixes must match the tables joined by the list queries.
        /// </summary>
        public static SortItem[] SortItems =
        {
            new SortItem("PersonClasses.ID", Terms.GridHeaders.ID, false),
            new SortItem("PersonClasses.EditTime", Terms.GridHeaders.EditTime, true),
            new SortItem("PersonClasses.RegTime", Terms.GridHeaders.RegTime, false),
            new SortItem("PersonClasses.ValidateType", Terms.GridHeaders.ValidityType, true),
            new SortItem("PersonClasses.SumTaxPrice", Terms.GridHeaders.TotalTax, true),
            new SortItem("PersonClasses.DisplayOrder", Terms.GridHeaders.DisplayOrder, false),
            new SortItem("PersonClasses.SumSessions", Terms.GridHeaders.Sessions, false),
            new SortItem("PersonClasses.SumUsedSessions", Terms.GridHeaders.UsedSessionCount, false),
            new SortItem("PersonClasses.SumRemainSessions", Terms.GridHeaders.RemainSessionCount, false),
            new SortItem("Classes.Name", Terms.GridHeaders.ClassName, false),
            new SortItem("Members.LastName", Terms.GridHeaders.LastName, false),
            new SortItem("Members.LastName", Terms.GridHeaders.LastName, false),
            new SortItem("Members.FirstName", Terms.GridHeaders.FirstName, false),
            new SortItem("Banks.ID", Terms.GridHeaders.Bank, false),
            new SortItem("PersonClasses.Score", Terms.GridHeaders.Score, false),
            new SortItem("Members.PostalCode", Terms.GridHeaders.PostalCode, false),
            new SortItem("Banks.Name", Terms.GridHeaders.Bank, true),
            new SortItem("PersonClasses.SumPrice", Terms.GridHeaders.Price, true),
            new SortItem("PersonClasses.SumMainPrice", Terms.GridHeaders.BillAmount, true),
            new SortItem("PersonClasses.SumDiscount", Terms.GridHeaders.Discount, true),
            new SortItem("PersonClasses.LastFinishDate", Terms.GridHeaders.LastFinishDate, true),
            new SortItem("PersonClasses.LastStartDate", Terms.GridHeaders.LastStartDate, true),
            new SortItem("PersonClasses.FirstStartDate", Terms.GridHeaders.FirstStartDate, true),
            new SortItem("Members.RegShNo", Terms.GridHeaders.RegShNo, true),
            new SortItem("Members.PPrice", Terms.GridHeaders.PPrice, true),
            new SortItem("Users.Username", "نام کاربر", true),
            new SortItem("MembersOfGroups.Pos", Terms.GridHeaders.Pos, true),
            new SortItem("MembersOfGroups.GroupID", Terms.GridHeaders.Group, true)
        };
	}
}
