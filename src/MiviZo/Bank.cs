/*
 * Reads and writes rows of the Banks table and works out each bank's current balance from the
 * money tables linked to it. GetSelectQuery builds one SELECT whose TotalAmount column is the
 * opening amount plus correlated subqueries, and the set of subqueries depends on the configured
 * software group. The list and single-row readers reuse that query and turn each row into a Bank
 * through GetEntity, while the Get*SumList methods total one kind of transaction per bank over a
 * date range. Most methods open the shared MainConnection with Utils.OpenConnection and close it
 * when done. CanDelete and HasTransfer instead use ControlHelpers.OpenIfClosed and CloseIfOpened,
 * passing the returned flag back, so Delete can call them while its connection is open.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValdaLor.Code;
using ValdaLor.Classes;
using System.Data.OleDb;
using PersonPresenceMaintenance;
using App.Config;
using ValdaLor.Classes.Constants;
using ComboHelpers;
using App.Database;

namespace MiviZo{

	/// <summary>
	/// One Banks row. Amount holds the computed TotalAmount, and SumPrice is filled only by the
	/// Get*SumList methods.
	/// </summary>
	public class Bank:IEntity{

		public const string TableName = "Banks";

		/// <summary>
		/// PersonClass puts QUERY ahead of, between and after whole enrolment queries (Get(int)
		/// sets it before the SELECT), so only the empty text keeps all three valid.
		/// </summary>
		public static class BankQueryProvider
		{
			public const string QUERY = "";
		}

		/// <summary>
		/// NONE is the Class.CreditType of a class without a session credit: its enrolments run
		/// on time, not on a count (PersonClass.GetValidateType).
		/// </summary>
		public static class BankObjects
		{
			public const string NONE = "ندارد";
		}

		public int ID{get;set;}
		public string Name{get;set;}
		/// <summary>
		/// Opening balance, stored in the FirstAmount column and used as the starting point of
		/// TotalAmount.
		/// </summary>
		public double FirstAmount{get;set;}
		/// <summary>
		/// Read from the computed TotalAmount column and never written back, because
		/// GetFieldCollection does not include it.
		/// </summary>
		public double Amount{get;set;}
		public string No{get;set;}
		public string Cart{get;set;}
		public string Shaba{get;set;}
		public string Desc{get;set;}
		/// <summary>
		/// An int rather than a bool. SetDefault writes 0 or 1, and GetEntity reads a NULL column
		/// as 1.
		/// </summary>
		public int Default{get;set;}
		public bool Status{get;set;}
		public DateTime RegTime{get;set;}
		public DateTime EditTime{get;set;}
		/// <summary>
		/// GetEntity sets only the editing user's id here and leaves the name empty, even though
		/// the query also selects UserName.
		/// </summary>
		public User UserInfo{get;set;}
		public bool Deleted{get;set;}
		public double SumPrice{get;set;}

		public Bank(){
		}

		public Bank(int id , string name){
			ID = id;
			Name = name;
		}

		public static SortItem[] SortItems = new SortItem[]
		{
			new SortItem("Code" , "Code" , false),
            new SortItem("Title" , "Title" , true),
			new SortItem("Master.FirstNo" , "Master.FirstNo" , true),
            new SortItem("Total" , "Total" , true),
			new SortItem("Master.Code" , "Master.Code" , true),
			new SortItem("Master.ShabaCode" , "Master.ShabaCode" , true),
			new SortItem("Desc" , "Desc" , true),
			new SortItem("Master.UserName" , "Master.UserName" , true)
		};

		#region Methods
		/// <summary>
		/// Returns the shared SELECT, with the {0} slot in TotalAmount already filled by the
		/// balance expression. Callers append their own where and order-by clauses.
		/// </summary>
		private static string GetSelectQuery()
		{
			// Nz turns a NULL opening amount into 0. {0} must be the only brace pair in this text,
			// or string.Format will fail.
			string q = @" select Banks.BankID , Banks.BankName , Banks.FirstAmount ,
				Nz(Banks.FirstAmount,0) + {0}  as TotalAmount ,
							Banks.BankNo , Banks.BankCart , Banks.BankShaba , Banks.Description ,Banks.[Default] , Banks.[Status] , Banks.Deleted ,
							Banks.RegTime , Banks.EditTime , users.id AS UserID , users.Name AS UserName  from Banks 
							left join users on Banks.EditUserID=users.id ";
			// Each sum counts only rows with Deleted=0. Transfers appear twice: they are
			// subtracted from the source bank (FromBankID) and added to the destination bank
			// (ToBankID).
			string[] parts = new string[]
			{
				"Nz((select SUM(Receives.Price) from Receives where (Receives.Bank=Banks.BankID) and Receives.Deleted=0),0)",
				"-Nz((select SUM(Payments.Price) from Payments where (Payments.Bank=Banks.BankID) and Payments.Deleted=0),0)",
				"-Nz((select SUM(office_cost.price) from office_cost where (office_cost.bank_id=Banks.BankID) and office_cost.deleted=0),0)",
				"-Nz((select SUM(Transfers.Price) from Transfers where (Transfers.FromBankID=Banks.BankID) and Transfers.Deleted=0),0)",
				"Nz((select SUM(Transfers.Price) from Transfers where (Transfers.ToBankID=Banks.BankID) and Transfers.Deleted=0),0)",
				"Nz((select SUM(SubscribeFactors.PricePayment) from SubscribeFactors where (SubscribeFactors.BankID=Banks.BankID) and SubscribeFactors.Confirm=1 and SubscribeFactors.Deleted=0),0)",
				"Nz((select SUM(Factors.PricePayment) from Factors where (Factors.BankID=Banks.BankID) and Factors.Confirm=1 and Factors.Deleted=0),0)",
				"Nz((select SUM(Factors.PricePayment) from Factors where (Factors.BankID=Banks.BankID) and Factors.Deleted=0),0)",
				"-Nz((select SUM(Factors.PriceBack) from Factors where (Factors.BankID=Banks.BankID) and Factors.Deleted=0),0)"
			};
			// The default picks receives, payments, costs, outgoing and incoming transfers,
			// confirmed SubscribeFactors and confirmed Factors. Charge swaps both factor parts for
			// all undeleted Factors payments minus PriceBack, ignoring Confirm. Club keeps
			// SubscribeFactors and drops Factors.
			int[] indexes = new int[]{0, 1, 2, 3, 4, 5, 6};
			if(ClubConfiguration.SelectedSoftwareGroup == SoftwareGroups.Charge)
				indexes = new int[]{0, 1, 2, 3, 4, 7, 8};
			else if(ClubConfiguration.SelectedSoftwareGroup == SoftwareGroups.Club)
				indexes = new int[]{0, 1, 2, 3, 4, 5};
			// Every index list starts with 0, so parts[0] seeds the text and the loop starts at 1.
			// For Club the result is parts[0] + parts[1] + … + parts[5]. Subtracted parts begin
			// with "-", so the join reads "+ -Nz(...)", which SQL treats as subtraction.
			string amount = parts[0];
			for(int i = 1; i < indexes.Length; i++)
			{
				amount = amount + " + " + parts[indexes[i]];
			}
			// After this, TotalAmount = Nz(FirstAmount,0) + the chosen subqueries, and the
			// subqueries are evaluated again for every returned bank row.
			q = string.Format(q , amount);
			return q;
		}

		public override string ToString(){
			return Name;
		}

		/// <summary>
		/// Sorts by BankName ascending and keeps only banks whose Status is true.
		/// </summary>
		public static List<Bank> GetList()
		{
			return GetList("BankName" , true);
		}

		public static List<Bank> GetList(string sort , bool asc)
		{
			return GetList(new SearchFilter(){
				Sort1 = sort,
				SortAsc1 = asc,
				Status = true
			} );
		}


		public static List<Bank> GetList(SearchFilter sf)
		{
			List<Bank> items = new List<Bank>();
			Utils.OpenConnection();
			string q = GetSelectQuery();
				
			// A null Status adds no filter at all. Otherwise the bool is formatted as True or
			// False and compared with the Status column.
			q += !sf.Status.HasValue?"":string.Format("  where ({0}Banks.Status = {1}) " , "" , sf.Status); 
			// The where clause comes before the order-by, so the ORDER BY text is always last.
			// Banks.BankName is passed as the fallback sort column.
			q += AttendanceBatch.BuildOrderBy("Banks.BankName" , true , sf);
			
			OleDbCommand cmd = new OleDbCommand(q , DatabaseHelper.MainConnection);
			var reader = cmd.ExecuteReader();
			while(reader.Read())
			{
				items.Add(GetEntity(reader));
			}
			// The reader is closed before the shared connection.
			reader.Close();
			DatabaseHelper.MainConnection.Close();
			return items;
		}

		/// <summary>
		/// The two updates run in this order, so at most one bank is left with Default=1. If no row
		/// has this id, every bank ends with Default=0.
		/// </summary>
		public static void SetDefault(int id)
		{
			Utils.OpenConnection();
			DatabaseHelper.ExecuteCommand("update Banks set [Default]=0");
            DatabaseHelper.ExecuteCommand("update Banks set [Default]=1 where BankID=" + id);
			DatabaseHelper.MainConnection.Close();
		}

		/// <summary>
		/// Sums Payments.Price per bank. The inner join and group by mean that only banks with at
		/// least one payment appear.
		/// </summary>
		public static List<Bank> GetPaySumList(SearchFilter sf)
		{
			List<Bank> items = new List<Bank>();
			Utils.OpenConnection();
			string q = "Select Banks.BankID , Banks.BankName , SUM(Payments.Price) as TotalPrice from Payments " +
						 "inner join Banks on Payments.Bank=Banks.BankID ";
            // "where 1=1" lets every later condition start with AND. The {date} token stays in the
            // text for Utils.GetDateCmd, which is given Payments.InsertTime and the filter's date
            // range. Unlike the balance in GetSelectQuery, this sum has no Deleted condition.
            q += " where 1=1 AND {date}" + (!sf.BankID.HasValue ? "" : string.Format(" and Payments.Bank = {0} ", sf.BankID));
			q += " group by Banks.BankID , Banks.BankName ";
            q += AttendanceBatch.BuildOrderBy("Banks.BankID", true, sf);
			OleDbCommand cmd = Utils.GetDateCmd(q , "Payments.InsertTime" , sf.DateFrom , sf.DateTo);
			var reader = cmd.ExecuteReader();
			while(reader.Read())
			{
				// The direct cast expects the SUM to come back as a double.
				items.Add(new Bank((int)reader["BankID"] , reader["BankName"].ToString()){SumPrice = (double) reader["TotalPrice"]});
			}
			reader.Close();
			DatabaseHelper.MainConnection.Close();
			return items;
		}

		/// <summary>
		/// Same shape as GetPaySumList, but over Receives and filtered on Receives.InsertTime.
		/// </summary>
		public static List<Bank> GetReceiveSumList(SearchFilter sf)
		{
			List<Bank> items = new List<Bank>();
			Utils.OpenConnection();
			string q = "Select Banks.BankID , Banks.BankName , SUM(Receives.Price) as TotalPrice from Receives " +
						 "inner join Banks on Receives.Bank=Banks.BankID ";
            q += " where 1=1 AND {date}" + (!sf.BankID.HasValue ? "" : string.Format(" and Receives.Bank = {0} ", sf.BankID));
			q += " group by Banks.BankID , Banks.BankName ";
            q += AttendanceBatch.BuildOrderBy("Banks.BankID", true, sf);
            OleDbCommand cmd = Utils.GetDateCmd(q, "Receives.InsertTime", sf.DateFrom, sf.DateTo);
			var reader = cmd.ExecuteReader();
			while(reader.Read())
			{
				items.Add(new Bank((int)reader["BankID"] , reader["BankName"].ToString()){SumPrice = (double) reader["TotalPrice"]});
			}
			reader.Close();
			DatabaseHelper.MainConnection.Close();
			return items;
		}

		/// <summary>
		/// Sums office_cost.price per bank, filtered on reg_time. The first join is in parentheses
		/// because Access SQL needs that nesting when a second join follows.
		/// </summary>
		public static List<Bank> GetCostSumList(SearchFilter sf)
		{
			List<Bank> items = new List<Bank>();
			Utils.OpenConnection();
			string q = "Select Banks.BankID , Banks.BankName , SUM(office_cost.price) as TotalPrice from (office_cost " +
						 "inner join Banks on office_cost.bank_id=Banks.BankID) ";
			// For the Charge group, this inner join also drops any cost whose CustomerID has no
			// matching Person row.
			if(ClubConfiguration.SelectedSoftwareGroup == SoftwareGroups.Charge)
				q += "inner join Person on office_cost.CustomerID=Person.ID ";
			q += " where 1=1 AND {date}" + (!sf.BankID.HasValue?"":string.Format(" and office_cost.bank_id = {0} " , sf.BankID)); 
			q += " group by Banks.BankID , Banks.BankName ";
            q += AttendanceBatch.BuildOrderBy("Banks.BankID", true, sf);
            OleDbCommand cmd = Utils.GetDateCmd(q, "office_cost.reg_time", sf.DateFrom, sf.DateTo);
			var reader = cmd.ExecuteReader();
			while(reader.Read())
			{
				items.Add(new Bank((int)reader["BankID"] , reader["BankName"].ToString()){SumPrice = (double) reader["TotalPrice"]});
			}
			reader.Close();
			DatabaseHelper.MainConnection.Close();
			return items;
		}

		/// <summary>
		/// Sums Factors.PricePayment per bank by FactorDate, with no Confirm condition. The Person
		/// join keeps only factors whose customer exists.
		/// </summary>
		public static List<Bank> GetIncomeSumList(SearchFilter sf)
		{
			List<Bank> items = new List<Bank>();
			Utils.OpenConnection();
			string q = "Select Banks.BankID , Banks.BankName , SUM(Factors.PricePayment) as TotalPrice from (Factors " +
						 "inner join Banks on Factors.BankID=Banks.BankID) " +
						 "inner join Person on Factors.CustomerID=Person.ID "; 
            q += " where 1=1 AND {date}" + (!sf.BankID.HasValue ? "" : string.Format(" and Factors.BankID = {0} ", sf.BankID));
			q += " group by Banks.BankID , Banks.BankName ";
            q += AttendanceBatch.BuildOrderBy("Banks.BankID", true, sf);
            OleDbCommand cmd = Utils.GetDateCmd(q, "Factors.FactorDate", sf.DateFrom, sf.DateTo);
            var reader = cmd.ExecuteReader();
			while(reader.Read())
			{
				items.Add(new Bank((int)reader["BankID"] , reader["BankName"].ToString()){SumPrice = (double) reader["TotalPrice"]});
			}
			reader.Close();
			DatabaseHelper.MainConnection.Close();
			return items;
		}

		/// <summary>
		/// Same as GetIncomeSumList, but over SubscribeFactors.
		/// </summary>
		public static List<Bank> GetServiceSumList(SearchFilter sf)
		{
			List<Bank> items = new List<Bank>();
			Utils.OpenConnection();
			string q = "Select Banks.BankID , Banks.BankName , SUM(SubscribeFactors.PricePayment) as TotalPrice from (SubscribeFactors " +
						 "inner join Banks on SubscribeFactors.BankID=Banks.BankID) " +
						 "inner join Person on SubscribeFactors.CustomerID=Person.ID "; 
            q += " where 1=1 AND {date}" + (!sf.BankID.HasValue ? "" : string.Format(" and SubscribeFactors.BankID = {0} ", sf.BankID));
			q += " group by Banks.BankID , Banks.BankName ";
            q += AttendanceBatch.BuildOrderBy("Banks.BankID", true, sf);
            OleDbCommand cmd = Utils.GetDateCmd(q, "SubscribeFactors.FactorDate", sf.DateFrom, sf.DateTo);
            var reader = cmd.ExecuteReader();
			while(reader.Read())
			{
				items.Add(new Bank((int)reader["BankID"] , reader["BankName"].ToString()){SumPrice = (double) reader["TotalPrice"]});
			}
			reader.Close();
			DatabaseHelper.MainConnection.Close();
			return items;
		}

		/// <summary>
		/// {1} receives an empty string, so the text ends "where Banks.BankID = 5". Returns null
		/// when no row matches.
		/// </summary>
		public static Bank Get(int id)
		{
			Bank item = null;
			Utils.OpenConnection();
			string q = string.Format("{0} where Banks.BankID = {1}{2} " ,
									   GetSelectQuery() ,"" , id);
			OleDbCommand cmd = new OleDbCommand(q , DatabaseHelper.MainConnection);
			var reader = cmd.ExecuteReader();
			if(reader.Read())
			{
				item = GetEntity(reader);
			}
			reader.Close();
			DatabaseHelper.MainConnection.Close();
			return item;
		}

		/// <summary>
		/// Returns the first row with Default=1, or null. A NULL Default column does not match this
		/// filter, even though GetEntity would read it as 1.
		/// </summary>
		public static Bank GetDefault()
		{
			Bank item = null;
			Utils.OpenConnection();
			string q = GetSelectQuery() + " where Banks.[Default]=1 ";
			OleDbCommand cmd = new OleDbCommand(q , DatabaseHelper.MainConnection);
			var reader = cmd.ExecuteReader();
			if(reader.Read())
			{
				item = GetEntity(reader);
			}
			reader.Close();
			DatabaseHelper.MainConnection.Close();
			return item;
		}

		public static double GetAmount(int id)
		{
			Utils.OpenConnection();
			// The select is wrapped as the derived table B so the computed TotalAmount alias can
			// be filtered by BankID. The id goes in as an OleDb parameter.
			string q = "Select TotalAmount from (" + GetSelectQuery() + ") AS B where BankID = @id";
			OleDbCommand cmd = new OleDbCommand(q , DatabaseHelper.MainConnection);
			cmd.Parameters.AddWithValue("@id" , id);
			// The cast assumes the balance is a double for every id.
			double amount = (double) cmd.ExecuteScalar();
			DatabaseHelper.MainConnection.Close();
			return amount;
		}

		/// <summary>
		/// Insert and InsertPartial send the same field list, which includes Status=1. Insert
		/// returns the int that NextIdAndInsert produces.
		/// </summary>
		public static int Insert(Bank item){
			return DatabaseHelper.NextIdAndInsert(GetFieldCollection(item , false) , "Banks");
		}

		public static void InsertPartial(Bank item){
			DatabaseHelper.InsertRecord(GetFieldCollection(item , false) , "Banks");
		}

		/// <summary>
		/// No Status field is sent on update, so a bank's Status changes only through ChangeStatus.
		/// </summary>
		public static int Update(Bank item){
			return DatabaseHelper.UpdateRecord(GetFieldCollection(item , true) , "Banks");
		}

		public static void UpdatePartial(Bank item){
			DatabaseHelper.UpdateRecordCore(GetFieldCollection(item , true) , "Banks");
		}

		/// <summary>
		/// Deletes without running CanDelete.
		/// </summary>
		public static void Delete(int id){
			Delete(id , false);
		}

		/// <summary>
		/// With check set, the row is removed only when CanDelete returns OK. Either way, the state
		/// is returned so the caller can show the reasons. The row is deleted outright, not marked
		/// Deleted.
		/// </summary>
		public static BankDeleteState Delete(int id , bool check)
		{
			Utils.OpenConnection();
			BankDeleteState state = BankDeleteState.OK;
			if(check)
				state = CanDelete(id);
			if(state == BankDeleteState.OK)
			{
				DatabaseHelper.ExecuteCommand("Delete from Banks where BankID =" + id);
			}
			DatabaseHelper.MainConnection.Close();
			return state;
		}

		public static bool CheckDuplicate(int id , string name)
		{
			// name must not be null because it is trimmed. The id is passed along with the name to
			// RecordExists.
			return DatabaseHelper.RecordExists("Banks" , "BankName" , name.Trim() , "BankID" , id);
		}

		/// <summary>
		/// Unlike GetList, this adds no Status filter, so inactive banks are included. The default
		/// sort is by BankID.
		/// </summary>
		public static List<Bank> GetListWithAmount()
		{
			return GetListWithAmount(new SearchFilter()
			 {
				 Sort1 = "BankID",
				 SortAsc1 = true
			 });
		}

		public static List<Bank> GetListWithAmount(SearchFilter sf)
		{
			List<Bank> items = new List<Bank>();
			Utils.OpenConnection();
			string q = GetSelectQuery();
			q += AttendanceBatch.BuildOrderBy("Banks.BankID" , true , sf);
			
			OleDbCommand cmd = new OleDbCommand(q , DatabaseHelper.MainConnection);
			var reader = cmd.ExecuteReader();
			while(reader.Read())
			{
				items.Add(GetEntity(reader));
			}
			reader.Close();
			DatabaseHelper.MainConnection.Close();
			return items;
		}

		/// <summary>
		/// Produces the same row as Get(int). The id is appended to the query directly.
		/// </summary>
		public static Bank GetWithAmount(int id)
		{
			Bank item = null;
			Utils.OpenConnection();
			string q = GetSelectQuery() + " where Banks.BankID = " + id;
			OleDbCommand cmd = new OleDbCommand(q , DatabaseHelper.MainConnection);
			var reader = cmd.ExecuteReader();
			if(reader.Read())
			{
				item = GetEntity(reader);
			}
			reader.Close();
			DatabaseHelper.MainConnection.Close();
			return item;
		}

		/// <summary>
		/// Flips True to False and False to True.
		/// </summary>
		public static void ChangeStatus(int id)
		{
			Utils.OpenConnection();
			// With id 7, the command text is "update Banks set Status = not Status where BankID =
			// 7".
			DatabaseHelper.ExecuteCommand(string.Format("update Banks set {0}Status = not {0}Status where {0}BankID = {1} " ,
									   "" , id));
			DatabaseHelper.MainConnection.Close();
		}

		#region Internal
		/// <summary>
		/// The reader must carry every column of GetSelectQuery. Only Default is checked for
		/// DBNull. A NULL in the other cast columns, or a missing users row behind the left join
		/// (which makes UserID NULL), makes its cast throw. TotalAmount is never NULL because every
		/// term is wrapped in Nz.
		/// </summary>
		private static Bank GetEntity(OleDbDataReader reader)
		{
			Bank info = new Bank((int)reader["BankID"] , reader["BankName"].ToString()){
				FirstAmount = (double)reader["FirstAmount"],
				Amount = (double)reader["TotalAmount"],
				No = reader["BankNo"].ToString(),
				Cart = reader["BankCart"].ToString(),
				Shaba = reader["BankShaba"].ToString(),
				Desc = reader["Description"].ToString(),
				Default = reader["Default"] == DBNull.Value?1:(int) reader["Default"],
				Status = (bool) reader["Status"],
				Deleted = (bool)reader["Deleted"],
				RegTime = (DateTime)reader["RegTime"],
				EditTime = (DateTime) reader["EditTime"],
				UserInfo = new User((int)reader["UserID"] , "")
			};
			return info;
		}


		/// <summary>
		/// Builds the columns to write. RegTime and Deleted are never sent. EditTime and EditUserID
		/// are stamped from the clock and User.CurrentUser on every insert and update.
		/// </summary>
		private static List<DBQueryField> GetFieldCollection(Bank info, bool isUpdate){
			List<DBQueryField> fc = new List<DBQueryField>();
			fc.Add(new DBQueryField("BankID" , info.ID , DBDataType.Integer));
			// Name must not be null. Apostrophes are replaced with backticks before storing, so
			// "Bob's" is saved as "Bob`s".
			fc.Add(new DBQueryField("BankName" , info.Name.Replace("'","`") , DBDataType.StringTrim));
			fc.Add(new DBQueryField("FirstAmount" , info.FirstAmount , DBDataType.Double));
			fc.Add(new DBQueryField("BankNo" , info.No  , DBDataType.StringTrim));
			fc.Add(new DBQueryField("BankCart" , info.Cart  , DBDataType.StringTrim));
			fc.Add(new DBQueryField("BankShaba" , info.Shaba  , DBDataType.StringTrim));
            fc.Add(new DBQueryField("Description" , info.Desc  , DBDataType.String));
			fc.Add(new DBQueryField("EditTime" , DateTime.Now , DBDataType.Now));
			fc.Add(new DBQueryField("EditUserID" , User.CurrentUser.ID , DBDataType.Integer));
			if(!isUpdate)
				fc.Add(new DBQueryField("Status" , 1 , DBDataType.Integer));
			return fc;
		}
		#endregion

		/// <summary>
		/// Each check ORs its flag into state, so one call can report several reasons. For example,
		/// bank 3 with both payments and transfers returns Payment | Transfer. Id 0 is always
		/// flagged as SystemBank.
		/// </summary>
		public static BankDeleteState CanDelete(int id)
		{
			bool existsOpen = ControlHelpers.OpenIfClosed();
			BankDeleteState state = (id==0?BankDeleteState.SystemBank:BankDeleteState.OK);
			state |= (HasPay(id) ? BankDeleteState.Payment : BankDeleteState.OK);
			state |= (HasReceive(id) ? BankDeleteState.Receive : BankDeleteState.OK);
			state |= (HasCost(id) ? BankDeleteState.Cost : BankDeleteState.OK);
			state |= (HasTransfer(id) ? BankDeleteState.Transfer : BankDeleteState.OK);
			// This switch uses SelectedSoftware, not the software group used in GetSelectQuery.
			// GameClub checks both Factors and SubscribeFactors, the charge and POS products check
			// Factors only, and the remaining products check neither.
			switch(ClubConfiguration.SelectedSoftware)
			{
				case Softwares.GameClub:
					state |= (HasIncome(id) ? BankDeleteState.Income : BankDeleteState.OK);
					state |= (HasFactor(id) ? BankDeleteState.Factor : BankDeleteState.OK);
					break;
				case Softwares.Charge:
				case Softwares.PcPos:
				case Softwares.PcPosCharge:
					state |= (HasIncome(id) ? BankDeleteState.Income : BankDeleteState.OK);
					break;
				default:
					break;
			}
			ControlHelpers.CloseIfOpened(existsOpen);
			return state;
		}

		public static bool HasPay(int id)
		{
			return DatabaseHelper.HasMatchingRecord("Payments" , "Bank" , id);
		}

		public static bool HasReceive(int id){
			return DatabaseHelper.HasMatchingRecord("Receives" , "Bank" , id);
		}

		public static bool HasCost(int id){
			return DatabaseHelper.HasMatchingRecord("office_cost" , "bank_id" , id);
		}

		public static bool HasTransfer(int id){
			bool existsOpen = ControlHelpers.OpenIfClosed();
			// A transfer in either direction counts, and deleted transfers are skipped. The
			// count(*) result is cast straight to int.
			int c = (int)DatabaseHelper.QueryScalar(string.Format("select count(*) from {0} where (FromBankID={1} or ToBankID={1}) and Deleted=0" , "Transfers" , id));
			ControlHelpers.CloseIfOpened(existsOpen);
			return c > 0;
		}

		public static bool HasIncome(int id){
			return DatabaseHelper.HasMatchingRecord("Factors" , "BankID" , id);
		}

		public static bool HasFactor(int id)
		{
			return DatabaseHelper.HasMatchingRecord("SubscribeFactors", "BankID", id);
		}

		#endregion
	}
}
