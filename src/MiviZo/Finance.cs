/*
 * Gathers finance rows for a report from several transaction tables in one database query. The
 * configured software type picks which tables are possible, and the caller's checked indices pick
 * which of those are combined with union all. The query is filtered by person and bank, joined to
 * bill details, then ordered and limited to a date range. Each row becomes a Finance object. A
 * bank's opening balance can also be returned through a ref argument. The method opens the shared
 * connection itself and closes it before returning.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValdaLor.Code;
using ValdaLor.Classes;
using System.Data.OleDb;
using App.Config;
using App.Database;
using ComboHelpers;
using PersonPresenceMaintenance;

namespace MiviZo
{
    /// <summary>
    /// One row of the combined finance listing; GetList fills every property except ID, which it
    /// always sets to 0.
    /// </summary>
    public class Finance : IEntity
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public string OperationType { get; set; }
        public DateTime Date { get; set; }
        public string Brief { get; set; }
        public string PayType { get; set; }
        public string Desc { get; set; }
        public double Price { get; set; }
        public DateTime RegTime { get; set; }

        /// <summary>
        /// Each value in indices is a position in the table array chosen for the current software,
        /// so the checked list must follow that array's order; Club, Academy and Fitness have 9
        /// tables, GameClub 7, Charge 10, Apartment and Building 8.
        /// </summary>
        public static List<Finance> GetList(SearchFilter sf,
												  CheckedListBox.CheckedIndexCollection indices,
												  bool computePreValue,
												  ref double preValue)
        {

            List<Finance> retVal = new List<Finance>();
            
            
            string[] tbls = null;
            string colName = "";
            // For Queue, Factor and AS no case sets a value, so tbls stays null and colName stays
            // empty.
            switch(ClubConfiguration.SelectedSoftware)
			{
			case Constants.Softwares.Club:
            case Constants.Softwares.Academy:
            case Constants.Softwares.Fitness:
				tbls = new string[] {
					tblBill,
					tblGain,
					tblCost,
					tblIncomeCredit,
					tblService,
					tblPayment,
					tblSalary,
					tblPackagePurchase,
					tblSuggestion
				};
                colName = "AMOUNTPAID";
				break;
			case Constants.Softwares.GameClub:
				tbls = new string[] {
					tblBill,
					tblService,
					tblIncomeCredit,
					tblGameBill,
					tblPayment,
					tblGameGain,
					tblSuggestion
			};
                // GameClub is the only case that uses PRICE for colName; every other case with
                // tables uses AMOUNTPAID.
                colName = "PRICE";
				break;
			case Constants.Softwares.Charge:
				tbls = new string[] {
					tblBill,
					tblGain,
					tblIncomeCredit,
					tblDonation,
					tblRelease,
					tblPayment,
					tblSalary,
					tblSuggestion,
					tblSubscription,
					tblVisa
			};
                colName = "AMOUNTPAID";
				break;
			case Constants.Softwares.Apartment:
			case Constants.Softwares.Building:
				tbls = new string[] {
					tblBill,
					tblIncomeCredit,
					tblDonation,
					tblRelease,
					tblPayment,
					tblSuggestion,
					tblSubscription,
					tblVisa
				};
                colName = "AMOUNTPAID";
				break;
			case Constants.Softwares.Queue:
				break;
			case Constants.Softwares.Factor:
				break;
			case Constants.Softwares.AS:
				break;
			}
            
            
            ValdaLor.Code.Utils.OpenConnection();
            // preValue is reset first, so callers get 0 when no opening balance is computed or no
            // bank is selected.
            preValue = 0;
            if (computePreValue)
            {
                if (sf.BankID.HasValue)
                {
                    // The opening value starts from the bank's stored balance in tblBanks.
                    preValue = (double)DatabaseHelper.QueryScalar(string.Format("select balance from tblBanks where id = {0}", sf.BankID));
                    if (sf.DateFrom.HasValue)
                    {
                        OleDbCommand cmd = new OleDbCommand(colName, DatabaseHelper.MainConnection);
                        // OleDb binds parameters by position, not by name, so @date must be added
                        // before @bankid.
                        cmd.Parameters.AddWithValue("@date", sf.DateFrom.Value.Date);
                        cmd.Parameters.AddWithValue("@bankid", sf.BankID);
                        preValue = preValue + (double)cmd.ExecuteScalar();
                    }
                }
            }
            
            string cmdTxt = @"select '{0}' as {1}";
            foreach (int i in indices)
            {
            	// Each checked table name is added with a trailing " union all", for example
            	// "tblBills union all".
            	cmdTxt = cmdTxt + tbls[i] + " union all";
            }
            // Removes the last " union all", which is exactly 10 characters, so "...tblBills union
            // all" becomes "...tblBills".
            cmdTxt = cmdTxt.Substring(0, cmdTxt.Length - 10);
            // "1=1" lets each optional filter below start with "and", whether or not an earlier
            // filter was added.
            cmdTxt += " where 1=1 ";
            cmdTxt += sf.PersonID == null ? "" : string.Format(" and personid = {0}", sf.PersonID );
            cmdTxt += sf.BankID == null ? "" : string.Format(" and bankid = {0}", sf.BankID);
            // Only rows whose marker column equals tblBills match a bill, so rows from the other
            // tables keep null bill and branch columns.
            cmdTxt += @") u
	                   left join tblBills bill on u.ID = bill.ID and u.{1} = '" + tblBill + "' left join tblBillBranchs bb on bb.billid = bill.id";

            cmdTxt += AttendanceBatch.BuildOrderBy("personid", false, sf);
            // GetDateCmd builds the command from the text and restricts the "date" column to the
            // filter's From and To range.
            OleDbCommand tmpCmd = ValdaLor.Code.Utils.GetDateCmd(cmdTxt, "date", sf.DateFrom, sf.DateTo);
            OleDbDataReader rdr = tmpCmd.ExecuteReader();
            while (rdr.Read())
            {
                // These direct casts unbox values, so regtime and date must be DateTime, paytype
                // must be int and price must be double; a DBNull or another numeric type throws
                // InvalidCastException.
                Finance f = new Finance { ID = 0,
                    Name = rdr["name"].ToString(), 
                    RegTime = (DateTime)rdr["regtime"], 
                    Code = rdr["code"].ToString(), 
                    OperationType = rdr["operationtype"].ToString(),
                    Date = (DateTime)rdr["date"], 
                    Brief = rdr["brief"].ToString(), 
                    PayType = ControlHelpers.GetOptionLabel((int)rdr["paytype"]),
                    Desc = rdr["desc"].ToString(), 
                    Price = (double)rdr["price"] };
                retVal.Add(f);
            }
            // The reader is closed before the connection it reads from.
            rdr.Close();
            DatabaseHelper.MainConnection.Close();
            
            return retVal; 
        }

        /// <summary>
        /// Links each Finance property to its query column for sorting.
        /// </summary>
        public static SortItem[] SortItems = new SortItem[] {
            new SortItem("Name", "name", false),
            new SortItem("RegTime", "regtime", false),
            new SortItem("Code", "code", true),
            new SortItem("OperationType", "operationtype", true),
            new SortItem("Date", "date", true),
            new SortItem("Brief", "brief", false),
            new SortItem("PayType", "paytype", true),
            new SortItem("Desc", "desc", false),
            new SortItem("Price", "price", true)
        };
        
        /// <summary>
        /// The tblBills name is used both as a union source and as the marker value in the bill
        /// join.
        /// </summary>
        static string tblBill = @"tblBills";
        static string tblGain = @"tblGains";
		static string tblIncomeCredit = @"tblIncomeCredit";
        static string tblDonation = @"tblDonation";
        static string tblRelease = @"tblReleases";
        static string tblSalary = @"tblSalary";
        static string tblSuggestion = @"tblSuggestions";
        static string tblCost = @"tblCost";
        static string tblPackagePurchase = @"tblPackagePurchase";
        static string tblSubscription = @"tblSubscription";
        static string tblVisa = @"tblVisa";
        static string tblPayment = @"tblPayment";
        static string tblService = @"tblService";
        static string tblGameBill = @"tblGameBill";
        static string tblGameGain = @"tblGameGain";
	}
}
