/*
 * Maps rows of the ServiceType table to ServiceType objects and back, and totals the prices of
 * Service rows per type. Each static query opens the shared MainConnection through
 * Utils.OpenConnection, reads rows through DbToObj or builds objects inline, and closes that
 * connection before returning. Writes pass the field list from ToDbFields to DatabaseHelper.
 * Delete can first ask CanDelete, which combines a fixed-id check with a lookup of Service rows
 * into one state value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using ValdaLor.Code;
using App.Database;
using ComboHelpers;
using PersonPresenceMaintenance;

namespace MiviZo
{
    public class ServiceType : ValdaLor.Classes.IEntity
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public double Price { get; set; }
        public string Desc { get; set; }
        public bool Status { get; set; }
        public DateTime RegTime { get; set; }        
        public DateTime EditTime { get; set; }
        public ValdaLor.Classes.User UserInfo { get; set; }
        public double SumPrice { get; set; }
        
        public ServiceType()
        {
        }

        public ServiceType(int id, string name)
        {
            this.ID = id;
            this.Name = name;
        }

        public override string ToString()
        {
            return this.Name;
        }

        /// <summary>
        /// Case-insensitive substring match on the id's digits or the name; for example, "ab"
        /// matches a type named "Cabin", and "1" matches ids 1, 10 and 21.
        /// </summary>
        public bool Search(string text)
        {
            text = text.ToLower();
            return ID.ToString().ToLower().Contains(text) || this.Name.ToLower().Contains(text);
        }

        /// <summary>
        /// With no argument, only types whose Status is true are returned.
        /// </summary>
        public static List<ServiceType> GetList()
        {
            return GetList(new SearchFilter { Status = true });
        }

        /// <summary>
        /// Passing null leaves Status unset, so no status condition is added and all types come
        /// back.
        /// </summary>
        public static List<ServiceType> GetList(bool? status)
        {
            return GetList(new SearchFilter { Status = status});
        }

        public static List<ServiceType> GetList(SearchFilter sf)
        {
            var list = new List<ServiceType>();
            Utils.OpenConnection();
            var text = @"SELECT * FROM ServiceType WHERE 1=1";
            // The bool is formatted by string.Format, so true adds " AND (Status=True) "; "WHERE
            // 1=1" lets this clause always start with AND.
            text += !sf.Status.HasValue ? "" :
            string.Format(" AND ({0}={1}) ", "Status", sf.Status);
            text += AttendanceBatch.BuildOrderBy("ID", true, sf); 
            var cmd = new OleDbCommand(text, DatabaseHelper.MainConnection);
            var reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                list.Add(DbToObj(reader));
            }

            reader.Close();
            DatabaseHelper.MainConnection.Close();
            return list;
        }
        
        /// <summary>
        /// Returns one object per type that has Service rows, carrying only ID, Name and SumPrice,
        /// the total of those rows' Price within the date range.
        /// </summary>
        public static List<ServiceType> GetSumList(SearchFilter sf)
        {
            var list = new List<ServiceType>();
            Utils.OpenConnection();
            var text = @"SELECT st.ID, st.Name, sum(Price) as SumPrice from Service s
                        inner join ServiceType st on s.ServiceTypeID=st.ID";
            text += !sf.ServiceTypeID.HasValue ? "" : 
                string.Format(" AND s.ServiceTypeID={0} ", sf.ServiceTypeID);
            text += " GROUP BY st.ID, st.Name ";
            // Grouping comes before ordering, so the ORDER BY text from BuildOrderBy is appended
            // last.
            text += AttendanceBatch.BuildOrderBy(" ", true, sf);
            // The date bounds are applied to the Service row's RegTime, not to the type's own
            // times.
            var cmd = Utils.GetDateCmd(text, "s.RegTime", sf.DateFrom, sf.DateTo);
            var reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                list.Add(new ServiceType((int)reader["ID"], reader["Name"].ToString())
                {
                    SumPrice = (double)reader["SumPrice"]
                });
            }
            DatabaseHelper.MainConnection.Close();
            return list;
        }
        
        public static ServiceType Get(int id)
        {
            // Stays null when no row has the id, so callers must check the result.
            ServiceType n = null;
            Utils.OpenConnection();
            var text = @"SELECT * FROM ServiceType WHERE ID=" + id.ToString();

            var cmd = new OleDbCommand(text, DatabaseHelper.MainConnection);
            var reader = cmd.ExecuteReader();
            if (reader.Read())
            {
                n = DbToObj(reader);
            }

            reader.Close();
            DatabaseHelper.MainConnection.Close();
            return n;
        }

        public static int Insert(ServiceType item)
        {
            // NextIdAndInsert returns an int, which callers receive as Insert's result;
            // InsertPartial discards the outcome of InsertRecord.
            return DatabaseHelper.NextIdAndInsert(ToDbFields(item), "ServiceType");
        }

        public static void InsertPartial(ServiceType item)
        {
            DatabaseHelper.InsertRecord(ToDbFields(item), "ServiceType");
        }

        public static int Update(ServiceType item)
        {
            return DatabaseHelper.UpdateRecord(ToDbFields(item, true), "ServiceType");
        }

        public static void UpdatePartial(ServiceType item)
        {
            DatabaseHelper.UpdateRecordCore(ToDbFields(item, true), "ServiceType");
        }

        public static void Delete(int id)
        {
            Delete(id, false);            
        }

        /// <summary>
        /// With check false the row is deleted without consulting CanDelete; with check true it is
        /// deleted only when the state is exactly OK.
        /// </summary>
        public static ServiceTypeDeleteState Delete(int id, bool check)
        {
            Utils.OpenConnection();
            var state = ServiceTypeDeleteState.OK;
            if (check)
            {
                state = CanDelete(id);
            }

            if (state == ServiceTypeDeleteState.OK)
            {
                DatabaseHelper.ExecuteCommand(@"DELETE FROM ServiceType WHERE ID=" + id.ToString());
            }

            DatabaseHelper.MainConnection.Close();
            return state;
        }

        public static bool CheckDuplicate(int id,string name)
        {
            // The name is trimmed before the lookup, and the id is passed along with it.
            return DatabaseHelper.RecordExists("ServiceType", "Name", name.Trim(),"ID",id);
        }

        public static void ChangeStatus(int id)
        {
            Utils.OpenConnection();
            // IIF flips the stored flag inside the database in one statement, so no read is needed
            // first; in this class Status changes only here.
            DatabaseHelper.ExecuteCommand(@"UPDATE ServiceType SET Status= IIF(Status=true,false,true) WHERE ID=" + id.ToString());
            DatabaseHelper.MainConnection.Close();
        }
        
        private static ServiceType DbToObj(OleDbDataReader dr)
        {
            // UserInfo receives only the stored UserID with an empty second argument.
            var p = new ServiceType((int)dr["ID"], dr["Name"].ToString())
            {
                Price = (double)dr["Price"],
                Desc = dr["Desc"].ToString(),
                Status = (bool)dr["Status"],
                RegTime = (DateTime)dr["RegTime"],
                EditTime = (DateTime)dr["EditTime"],
                UserInfo = new ValdaLor.Classes.User((int)dr["UserID"],"")
            };
            return p;
        }

        private static List<DBQueryField> ToDbFields(ServiceType a, bool isEdit = false)
        {
            // EditTime and UserID come from the clock and the current user rather than from the
            // object. Status and RegTime are not in the list, so Insert and Update do not write
            // them.
            var values = new List<DBQueryField>()
            {
                new DBQueryField("ID",a.ID,DBDataType.Integer),
                new DBQueryField("Name",a.Name,DBDataType.String),
                new DBQueryField("Price",a.Price,DBDataType.Double),
                new DBQueryField("Desc",a.Desc,DBDataType.String),
                new DBQueryField("EditTime",DateTime.Now,DBDataType.Now),
                new DBQueryField("UserID",ValdaLor.Classes.User.CurrentUser.ID,DBDataType.Integer)
            };
            return values;
        }

        public static ServiceTypeDeleteState CanDelete(int id)
        {
            // The value from OpenIfClosed is later passed to CloseIfOpened.
            var oldConnection = ControlHelpers.OpenIfClosed();
            var result = ServiceTypeDeleteState.OK;
            // Ids 1 and 2 are reported as IsSystem regardless of their data.
            if (id == 1 || id == 2)
            {
                result = ServiceTypeDeleteState.IsSystem;
            }

            // The state is built as flags. Bit 2 is OR'd in when any Service row references the
            // id, so a system type that is in use carries both IsSystem and that bit, and Delete
            // treats anything other than OK as a refusal.
            result = (ServiceTypeDeleteState)((int)result | (HasService(id) ? 2 : 0));
            
            ControlHelpers.CloseIfOpened(oldConnection);
            return result;
        }
        
        public static bool HasService(int id)
        {
            return DatabaseHelper.HasMatchingRecord("Service", "ServiceTypeID", id);
        }
    }
}
