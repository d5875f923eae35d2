/*
 * Maps a dated per-person record, with start and end times held as minutes of the day, to and from
 * an OleDb database, and builds entry and exit SMS texts and an Excel import for it. Reads run
 * query text looked up in Resources2.StringTable and pass each row to CreateFromReader or
 * CreateFromReader_240, which build a Work around a nested Person. Inserts and updates get their
 * column list from insertParams. All queries use DatabaseHelper.MainConnection: some methods open
 * it with Utils.OpenConnection and close it unconditionally, others pass the flag from
 * ControlHelpers.OpenIfClosed back to CloseIfOpened. ImportExcel hands ImportRows to an import
 * wizard as its row callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using ValdaLor.Forms;

using ValdaLor.Code;
using App.Database;
using App.Config;
using ComboHelpers;
using PersonPresenceMaintenance;



namespace MiviZo
{
    public partial class Work : ValdaLor.Classes.IEntity
    {
        /// <summary>
        /// These section ids are used to find the entry and exit templates in
        /// ClubConfiguration.SectionTable, and are also passed to the SMS send methods.
        /// </summary>
        private const int ClubEntrySectionId = 25;
        private const int ClubExitSectionId = 26;

        private int _id;
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// insertParams reads PersonInfo.ID directly, so this must be set before any insert or
        /// update.
        /// </summary>
        private Person _personInfo;
        public Person PersonInfo
        {
            get { return _personInfo; }
            set { _personInfo = value; }
        }

        /// <summary>
        /// Null when no class is linked. CreateFromReader also leaves it null when the stored class
        /// id is -1.
        /// </summary>
        private PersonClass _personClassInfo;
        public PersonClass PersonClassInfo
        {
            get { return _personClassInfo; }
            set { _personClassInfo = value; }
        }

        private bool _sessionCounting;
        public bool SessionCounting
        {
            get { return _sessionCounting; }
            set { _sessionCounting = value; }
        }

        private string _className;
        public string ClassName
        {
            get { return _className; }
            set { _className = value; }
        }

        private DateTime _date;
        public DateTime Date
        {
            get { return _date; }
            set { _date = value; }
        }

        /// <summary>
        /// Minute of the day. ImportRows accepts only 0 to 1439, so for example 08:30 is 510. Null
        /// means no start was stored.
        /// </summary>
        private int? _startTime;
        public int? StartTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }

        /// <summary>
        /// Null marks a record with no exit yet, which is what GetWithoutExitIndex looks for.
        /// SendExitSMS reads EndTime.Value, so it must be set there.
        /// </summary>
        private int? _endTime;
        public int? EndTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }

        private bool _holiday;
        public bool Holiday
        {
            get { return _holiday; }
            set { _holiday = value; }
        }

        private string _desc;
        public string Desc
        {
            get { return _desc; }
            set { _desc = value; }
        }

        private DateTime _regTime;
        public DateTime RegTime
        {
            get { return _regTime; }
            set { _regTime = value; }
        }

        private DateTime _editTime;
        public DateTime EditTime
        {
            get { return _editTime; }
            set { _editTime = value; }
        }

        /// <summary>
        /// When read from the database, only the user's id is filled. Writes store the current user
        /// instead of this value.
        /// </summary>
        private ValdaLor.Classes.User _userInfo;
        public ValdaLor.Classes.User UserInfo
        {
            get { return _userInfo; }
            set { _userInfo = value; }
        }

        private bool _deleted;
        public bool Deleted
        {
            get { return _deleted; }
            set { _deleted = value; }
        }

        /// <summary>
        /// Null when the column is DBNull. CreateFromReader reduces it modulo 1440, and
        /// insertParams does not write it.
        /// </summary>
        private int? _duration;
        /// <summary>
        /// in Minute
        /// </summary>
        public int? Duration
        {
            get { return _duration; }
            set { _duration = value; }
        }

        public Work()
        {
        }

        public Work(int id, string name)
        {
            ID = id;
            Name = name;
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Case-insensitive substring test on the ID digits and on Name. For example, ID 125
        /// matches the text "25". Throws when text or Name is null.
        /// </summary>
        public bool Search(string text)
        {
            text = text.ToLower();
            return (ID.ToString().ToLower().Contains(text) ||
                Name.ToLower().Contains(text));
        }

        /// <summary>
        /// This overload and the ones below only fill a SearchFilter and delegate to
        /// GetList(SearchFilter). Filter members they don't set keep their defaults.
        /// </summary>
        public static List<Work> GetList()
        {
            return GetList(new SearchFilter());
        }

        public static List<Work> GetList(DateTime? from, DateTime? to)
        {
            return GetList(new SearchFilter()
            {
                DateFrom = from,
                DateTo = to,
            });
        }

        /// <summary>
        /// GetWithoutExit calls this overload with from and to set to the same date.
        /// </summary>
        public static List<Work> GetList(DateTime? from, DateTime? to, int? personID)
        {
            return GetList(new SearchFilter()
            {
                DateFrom = from,
                DateTo = to,
                PersonID = personID,
            });
        }

        public static List<Work> GetList(string sort, bool asc)
        {
            return GetList(new SearchFilter()
            {
                Sort1 = sort,
                SortAsc1 = asc,
            });
        }

        public static List<Work> GetList(string sort, bool asc, DateTime? from, DateTime? to)
        {
            return GetList(new SearchFilter()
            {
                Sort1 = sort,
                SortAsc1 = asc,
                DateFrom = from,
                DateTo = to,
            });
        }

        /// <summary>
        /// Builds the query text in pieces: a base fragment, then a condition formatted with
        /// PersonID only when one is given, then another fragment, then the ORDER BY clause that
        /// AttendanceBatch.BuildOrderBy derives from the filter's sort settings.
        /// </summary>
        public static List<Work> GetList(SearchFilter sf)
        {
            List<Work> list = new List<Work>();


            Utils.OpenConnection();
            string field = Resources2.StringTable.Lookup(~1591802442 ^ -1592358991);
            field += !sf.PersonID.HasValue ? "" : string.Format(Resources2.StringTable.Lookup(585647274 ^ 585220724), sf.PersonID);
            field += Resources2.StringTable.Lookup(1910004535 << 6 ^ 1980821874);
            field += AttendanceBatch.BuildOrderBy(Resources2.StringTable.Lookup(1228991782 ^ 1229548092), false, sf);


            // GetDateCmd receives the assembled text, a second looked-up string and both filter
            // dates, either of which may be null.
            OleDbCommand cmd = Utils.GetDateCmd(field,
                Resources2.StringTable.Lookup(1275228544 << 4 ^ -1070686438),
                sf.DateFrom, sf.DateTo);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                // Every row goes through CreateFromReader, so the query must return all the
                // columns that method reads.
                list.Add(CreateFromReader(dr));
            }
            dr.Close();
            // The main connection is closed here even if it was already open before the call.
            DatabaseHelper.MainConnection.Close();
            return list;
        }




        /// <summary>
        /// Assembles its query from fragments. l24h is one fragment followed by timeAndChange, and
        /// both are inserted more than once into iff1 between further fragments. If personID has a
        /// value, its number is appended as text after another fragment; otherwise nothing is
        /// added.
        /// </summary>
        public static List<Work> GetLast24H(int? personID)
        {
            List<Work> list = new List<Work>();
            Utils.OpenConnection();
            string timeAndChange = Resources2.StringTable.Lookup(unchecked(1721140024 - 1944029627) ^ -222331309);
            string l24h = Resources2.StringTable.Lookup(-183091928 >> 3 ^ -22331181) + timeAndChange;
            string iff1 = Resources2.StringTable.Lookup(-1275435421 ^ -1275862649);
            iff1 += l24h + Resources2.StringTable.Lookup(unchecked(927664226 + -768301629) ^ 158737125) + l24h + Resources2.StringTable.Lookup(unchecked(1027838609 - -1261341635) ^ -2005167476);
            iff1 += Resources2.StringTable.Lookup(-1261680216 ^ -1262107324) + timeAndChange + Resources2.StringTable.Lookup(unchecked(2031975690 + -1789757981) ^ 241598459) + timeAndChange +
                    Resources2.StringTable.Lookup(unchecked(679281331 + 1639374175) ^ -1975882374);
            string field1 = iff1;
            string field2;
            if (personID.HasValue)
            {
                field2 = Resources2.StringTable.Lookup(1810673738 ^ 1810185530) + personID;
            }
            else
            {
                field2 = "";
            }
            // The order of these concatenations is the order of the final SQL: the accumulated
            // fragments, then the optional person condition, then a closing fragment that repeats
            // l24h.
            iff1 = field1 + field2;
            iff1 += Resources2.StringTable.Lookup(-401431549 ^ -401531925) + l24h + Resources2.StringTable.Lookup(-122215347 ^ -122362813);
            OleDbCommand cmd = new OleDbCommand(iff1, DatabaseHelper.MainConnection);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                list.Add(CreateFromReader(dr));
            }
            DatabaseHelper.MainConnection.Close();

            return list;
        }

        /// <summary>
        /// Appends id to the query as text. Only the first row is read; the result is null when
        /// nothing matches.
        /// </summary>
        public static Work Get(int id)
        {
            Work item = null;
            Utils.OpenConnection();

            string field = Resources2.StringTable.Lookup(-595408859 >> 2 ^ -148291665) + id.ToString();
            OleDbCommand cmd = new OleDbCommand(field, DatabaseHelper.MainConnection);
            OleDbDataReader dr = cmd.ExecuteReader();
            if (dr.Read())
            {
                item = CreateFromReader(dr);
            }
            dr.Close();
            DatabaseHelper.MainConnection.Close();

            return item;
        }

        /// <summary>
        /// OleDb binds parameters by position, not by name. The AddWithValue calls must therefore
        /// stay in the order their placeholders appear in the query text. Returns the first
        /// matching row, or null.
        /// </summary>
        public static Work Get(int personID, DateTime date)
        {
            Work item = null;

            bool temp_open = ControlHelpers.OpenIfClosed();

            string field = Resources2.StringTable.Lookup(unchecked(-810616042 - 885720818) ^ -1695914320);
            OleDbCommand cmd = new OleDbCommand(field, DatabaseHelper.MainConnection);
            cmd.Parameters.AddWithValue(Resources2.StringTable.Lookup(~1591802442 ^ -1592254533), personID);
            cmd.Parameters.AddWithValue(Resources2.StringTable.Lookup(unchecked(834309398 + 624135758) ^ 1458015416), date);
            OleDbDataReader dr = cmd.ExecuteReader();
            if (dr.Read())
            {
                item = CreateFromReader(dr);
            }
            dr.Close();

            ControlHelpers.CloseIfOpened(temp_open);
            return item;
        }

        /// <summary>
        /// Same as the two-argument overload with pcID as a third positional parameter. Only the
        /// first row is used; null if none.
        /// </summary>
        public static Work Get(int personID, DateTime date, int pcID)
        {
            Work item = null;

            bool temp_open = ControlHelpers.OpenIfClosed();

            string field = Resources2.StringTable.Lookup(374314569 ^ 373686715);
            OleDbCommand cmd = new OleDbCommand(field, DatabaseHelper.MainConnection);
            cmd.Parameters.AddWithValue(Resources2.StringTable.Lookup(-8126844 ^ -8067958), personID);
            cmd.Parameters.AddWithValue(Resources2.StringTable.Lookup(950988412 ^ 950499744), date);
            cmd.Parameters.AddWithValue(Resources2.StringTable.Lookup(unchecked(-1228062940 + 965134725) ^ -263175847), pcID);
            OleDbDataReader dr = cmd.ExecuteReader();
            if (dr.Read())
            {
                item = CreateFromReader(dr);
            }
            dr.Close();

            ControlHelpers.CloseIfOpened(temp_open);
            return item;

        }

        /// <summary>
        /// Returns the scalar result plus one, so a result of 41 gives 42. If the query throws, or
        /// its result can't be unboxed to int (for example DBNull or null), the empty catch leaves
        /// id at 1.
        /// </summary>
        public static int GetMaxID()
        {
            bool temp_open = ControlHelpers.OpenIfClosed();

            int id = 1;
            try
            {
                id = (int)DatabaseHelper.QueryScalar(Resources2.StringTable.Lookup(651865786 ^ 651375360)) + 1;
            }
            catch
            {
            }

            ControlHelpers.CloseIfOpened(temp_open);
            return id;
        }

        /// <summary>
        /// Takes the next id through DatabaseHelper.NextIdAndInsert and returns it. The ID already
        /// set on the item is not relied on for the returned value.
        /// </summary>
        public static int Insert(Work item)
        {

            int id = DatabaseHelper.NextIdAndInsert(insertParams(item, false),
                Resources2.StringTable.Lookup(-849624218 << 6 ^ 1459176574));

            return id;
        }

        /// <summary>
        /// Unlike Insert, this writes the record with the ID already set on the item and returns
        /// nothing. The caller must set ID first, as ImportRows does with its newID counter.
        /// </summary>
        public static void InsertPartial(Work item)
        {
            DatabaseHelper.InsertRecord(insertParams(item, false),
                Resources2.StringTable.Lookup(-349265428 >> 1 ^ -174142200));
        }

        /// <summary>
        /// Returns the value DatabaseHelper.UpdateRecord gives back. The field list starts with
        /// item.ID, as in every insertParams list.
        /// </summary>
        public static int Update(Work item)
        {
            int result = DatabaseHelper.UpdateRecord(insertParams(item, true),
                Resources2.StringTable.Lookup(unchecked(-696113402 - -692575843) ^ -3958633));
            return result;
        }

        /// <summary>
        /// Uses the same field list as Update, but goes through UpdateRecordCore with another
        /// looked-up string and returns no result.
        /// </summary>
        public static void UpdatePartial(Work item)
        {
            DatabaseHelper.UpdateRecordCore(insertParams(item, true),
                Resources2.StringTable.Lookup(1797080488 ^ 1796528214));
        }

        public static ValdaLor.Classes.DeleteStates Delete(Work work)
        {
            return Delete(work, true);
        }

        /// <summary>
        /// With check false, CanDelete is skipped. CanDelete returns OK for every id, so the delete
        /// command, built by appending work.ID as text, runs either way. The connection is closed
        /// on every path before the state is returned.
        /// </summary>
        public static ValdaLor.Classes.DeleteStates Delete(Work work, bool check)
        {
            Utils.OpenConnection();

            ValdaLor.Classes.DeleteStates ds = ValdaLor.Classes.DeleteStates.OK;
            if (check)
            {
                ds = CanDelete(work.ID);
            }
            if (ds == ValdaLor.Classes.DeleteStates.OK)
            {
                DatabaseHelper
                    .ExecuteCommand(Resources2.StringTable.Lookup(1994105257 ^ 1993490363) + work.ID.ToString());
            }
            DatabaseHelper.MainConnection.Close();
            return ds;
        }

        /// <summary>
        /// بررسی می کند که آیا نام تکراری است یاخیر
        /// </summary>
        public static bool CheckDuplicate(int id, string name)
        {
            return DatabaseHelper.RecordExists(Resources2.StringTable.Lookup(unchecked(2031975690 + -1789757981) ^ 241594131), "", name.Trim(), Resources2.StringTable.Lookup(374314569 ^ 374098123), id);
        }

        /// <summary>
        /// Loads that person's records for the single date (from and to are both that date), then
        /// returns the first one without an EndTime, in the order GetList returns them. Returns
        /// null if there is none.
        /// </summary>
        public static Work GetWithoutExit(int personID, DateTime date)
        {
            List<Work> ws = GetList(date, date, personID);
            return GetWithoutExit(ws);
        }

        public static Work GetWithoutExit(List<Work> works)
        {
            int index = GetWithoutExitIndex(works);
            if (index >= 0)
            {
                return works[index];
            }

            return null;
        }

        /// <summary>
        /// Returns -1 for an empty list or when every item has an EndTime. For example, EndTimes
        /// {600, null, null} give 1.
        /// </summary>
        public static int GetWithoutExitIndex(List<Work> works)
        {
            // Get first work that doesnt have exit time
            int index = -1;
            for (int i = 0; i < works.Count; i++)
            {
                if (!works[i].EndTime.HasValue)
                {
                    index = i;
                    break;
                }
            }
            return index;
        }

        /// <summary>
        /// Builds one Work and a new Person from the current row, using column names from the
        /// string table. The (int), (bool) and (DateTime) casts throw on DBNull wherever the code
        /// does not check for DBNull first.
        /// </summary>
        private static Work CreateFromReader(OleDbDataReader dr)
        {
            Work item;
            Person p = new Person((int)dr[Resources2.StringTable.Lookup(1511300783 ^ 1511467653)], dr[Resources2.StringTable.Lookup(-1737614412 ^ -1737642102)].ToString(),
                dr[Resources2.StringTable.Lookup(-929966925 ^ -929931053)].ToString(), "", "", dr[Resources2.StringTable.Lookup(1310811713 >> 5 ^ 41371978)].ToString())
            {
                ClubRegDate = (DateTime?)dr[Resources2.StringTable.Lookup(-819155823 ^ -1240794434 ^ 2033068037)],
                Validate = (dr[Resources2.StringTable.Lookup(-1359667473 ^ -350270671 ^ 1172450198)] != DBNull.Value
                    ? (DateTime?)dr[Resources2.StringTable.Lookup(-1446505253 ^ -1447007597)]
                    : null),
                Desc = dr[Resources2.StringTable.Lookup(-707680340 ^ -707143234)].ToString()
            };
            // The work's Name is left empty. Start, end and duration use the lifted % operator:
            // null stays null and other values are reduced modulo 1440, so a stored 1500 reads as
            // 60 and 1440 reads as 0.
            item = new Work((int)dr[Resources2.StringTable.Lookup(unchecked(927664226 + -768301629) ^ 159150247)], "")
            {
                // A PersonClass with its nested Class is created only when the class column is
                // non-null and not -1. Otherwise PersonClassInfo is null, which insertParams would
                // write back as a null id.
                PersonInfo = p,
                PersonClassInfo = (dr[Resources2.StringTable.Lookup(-11866580 ^ -11980700)] != DBNull.Value && (int)dr[Resources2.StringTable.Lookup(-879648677 ^ -199639470 ^ 1066123329)] != -1
                ? new PersonClass((int)dr[Resources2.StringTable.Lookup(503590604 ^ 591637966 ^ 1027890506)], "")
                {
                    ClassInfo = new Class((int)dr[Resources2.StringTable.Lookup(unchecked(-1785684659 + -486603352) ^ 2022415849)], "")
                }
                : null),
                Date = (DateTime)dr[Resources2.StringTable.Lookup(-576519863 ^ -576027053)],
                StartTime = (dr[Resources2.StringTable.Lookup(-11866580 ^ -12357518)] != DBNull.Value ? (int?)dr[Resources2.StringTable.Lookup(-1271501576 << 2 ^ -791663170)] : null) % 1440,
                EndTime = (dr[Resources2.StringTable.Lookup(964503126 ^ 963950626)] != DBNull.Value ? (int?)dr[Resources2.StringTable.Lookup(-576519863 ^ -576020675)] : null) % 1440,
                Duration = (dr[Resources2.StringTable.Lookup(-259600274 << 6 ^ 566068486)] != DBNull.Value ? (int?)dr[Resources2.StringTable.Lookup(-1153347414 ^ -1152856532)] : null) % 1440,
                Holiday = (bool)dr[Resources2.StringTable.Lookup(-183091928 >> 3 ^ -22324929)],
                SessionCounting = (bool)dr[Resources2.StringTable.Lookup(-1737614412 ^ -1738046204)],
                ClassName = dr[Resources2.StringTable.Lookup(1228991782 ^ 1229451370)].ToString(),
                Desc = dr[Resources2.StringTable.Lookup(-1359667473 ^ -350270671 ^ 1172556556)].ToString(),
                Deleted = (bool)dr[Resources2.StringTable.Lookup(162344199 ^ 161788897)],
                RegTime = (DateTime)dr[Resources2.StringTable.Lookup(-1691478827 >> 4 ^ -105152947)],
                EditTime = (DateTime)dr[Resources2.StringTable.Lookup(950988412 ^ 950497638)],
                UserInfo = new ValdaLor.Classes.User((int)dr[Resources2.StringTable.Lookup(1807523496 ^ 1807711006)], "")
            };
            return item;
        }

        /// <summary>
        /// Builds the 11 values written by every insert and update, in a fixed order with ID first.
        /// A null PersonClassInfo yields a null class id through the ?. operator. The timestamp
        /// field takes DateTime.Now and the user field takes ValdaLor.Classes.User.CurrentUser, so
        /// both reflect the moment and user of the write rather than the item's RegTime, EditTime
        /// or UserInfo.
        /// </summary>
        private static List<DBQueryField> insertParams(Work item, bool update)
        {


            List<DBQueryField> param = new List<DBQueryField>
               {
                    new DBQueryField(Resources2.StringTable.Lookup(-162893259 ^ -162943817),item.ID,DBDataType.Integer),
                    new DBQueryField(Resources2.StringTable.Lookup(-1754510981 ^ -1754268335),item.PersonInfo.ID,DBDataType.Integer),
                    new DBQueryField(Resources2.StringTable.Lookup(-576519863 ^ -576659711),item.PersonClassInfo?.ID,DBDataType.Integer),
                    new DBQueryField(Resources2.StringTable.Lookup(-8126844 ^ -7708620),item.SessionCounting,DBDataType.Boolean),
                    new DBQueryField(Resources2.StringTable.Lookup(929713610 ^ 929286864),item.Date,DBDataType.Date),
                    new DBQueryField(Resources2.StringTable.Lookup(-1595378260 ^ -687314642 ^ 2011792092),item.StartTime,DBDataType.Integer),
                    new DBQueryField(Resources2.StringTable.Lookup(unchecked(594742422 - 1196792252) ^ -602608466),item.EndTime,DBDataType.Integer),
                    new DBQueryField(Resources2.StringTable.Lookup(1511300783 ^ 1511850037),item.Holiday,DBDataType.Boolean),
                    new DBQueryField(Resources2.StringTable.Lookup(2044680029 ^ 2044119439),item.Desc,DBDataType.String),
                    new DBQueryField(Resources2.StringTable.Lookup(47368935 << 5 ^ 1515242490),DateTime.Now,DBDataType.Now),
                    new DBQueryField(Resources2.StringTable.Lookup(1360857649 ^ 1360981895),ValdaLor.Classes.User.CurrentUser.ID,DBDataType.Integer)
               };
            return param;
        }


        /// <summary>
        /// The query text is two concatenated fragments, and its parameters bind by position in the
        /// order added. Only the first row is read, through CreateFromReader_240; the result is
        /// null if there is no row.
        /// </summary>
        public static Work GetBasicByPersonDate(int personID, DateTime date)
        {
            Work item = null;

            bool temp_open = ControlHelpers.OpenIfClosed();
            string field = Resources2.StringTable.Lookup(691493367 ^ 691979969);
            field += Resources2.StringTable.Lookup(-1200136604 ^ -1199638238);
            OleDbCommand cmd = new OleDbCommand(field, DatabaseHelper.MainConnection);
            cmd.Parameters.AddWithValue(Resources2.StringTable.Lookup(~1022621565 ^ -1022684532), personID);
            cmd.Parameters.AddWithValue(Resources2.StringTable.Lookup(-1153347414 ^ -1152858250), date);
            OleDbDataReader dr = cmd.ExecuteReader();
            if (dr.Read())
            {
                item = CreateFromReader_240(dr);
            }
            dr.Close();

            ControlHelpers.CloseIfOpened(temp_open);
            return item;
        }
        /// <summary>
        /// Unlike CreateFromReader, times are kept as stored without modulo 1440. SessionCounting
        /// is true whenever its column is non-null instead of reading the stored value.
        /// PersonClassInfo, Deleted, EditTime, UserInfo and the work's Desc are left unset.
        /// </summary>
        private static Work CreateFromReader_240(OleDbDataReader dr)
        {
            Work item;
            Person p = new Person((int)dr[Resources2.StringTable.Lookup(unchecked(594742422 - 1196792252) ^ -601962768)], dr[Resources2.StringTable.Lookup(-2113049536 ^ -2112956290)].ToString(),
                dr[Resources2.StringTable.Lookup(746483386 ^ 746445530)].ToString(), "", "", dr[Resources2.StringTable.Lookup(-933272259 << 3 ^ 1123904400)].ToString())
            {
                ClubRegDate = (DateTime?)dr[Resources2.StringTable.Lookup(27563423 ^ 28109749)],
                Validate = (dr[Resources2.StringTable.Lookup(1327501961 ^ 1328049345)] != DBNull.Value
                    ? (DateTime?)dr[Resources2.StringTable.Lookup(-1275435421 ^ -1275979733)]
                    : null),
                Desc = dr[Resources2.StringTable.Lookup(-1691478827 >> 4 ^ -105210017)].ToString(),
            };
            item = new Work((int)dr[Resources2.StringTable.Lookup(858704041 ^ 858592811)], "")
            {
                PersonInfo = p,
                Date = (DateTime)dr[Resources2.StringTable.Lookup(unchecked(1721140024 - 1944029627) ^ -222331289)],
                StartTime = (dr[Resources2.StringTable.Lookup(961115649 ^ 960555103)] != DBNull.Value ? (int?)dr[Resources2.StringTable.Lookup(unchecked(1318971171 + -2029881534) ^ -710295493)] : null),
                EndTime = (dr[Resources2.StringTable.Lookup(374314569 ^ 373688381)] != DBNull.Value ? (int?)dr[Resources2.StringTable.Lookup(-1200136604 ^ -1199652848)] : null),
                Duration = (dr[Resources2.StringTable.Lookup(285853393 ^ 285235287)] != DBNull.Value ? (int?)dr[Resources2.StringTable.Lookup(unchecked(-1318176706 + 828981431) ^ -488708493)] : null),
                Holiday = (bool)dr[Resources2.StringTable.Lookup(585647274 ^ 585226800)],
                SessionCounting = dr[Resources2.StringTable.Lookup(2044680029 ^ 2044496149)] != DBNull.Value,
                ClassName = dr[Resources2.StringTable.Lookup(-1754510981 ^ -1754573769)].ToString(),
                RegTime = (DateTime)dr[Resources2.StringTable.Lookup(84131511 ^ 84550071)]
            };
            return item;
        }

        /// <summary>
        /// Returns OK for any id, so Delete with check true behaves the same as with check false.
        /// </summary>
        public static ValdaLor.Classes.DeleteStates CanDelete(int id)
        {
            return ValdaLor.Classes.DeleteStates.OK;
        }

        /// <summary>
        /// Returns false without sending when no section with ClubEntrySectionId exists. Otherwise
        /// it fills that section's template and sends it to person.Mobile. work.StartTime must have
        /// a value, since its Value is read. res is assigned only on the auto path; on the manual
        /// path it keeps the caller's value.
        /// </summary>
        public static bool SendEntrySMS(Person person, Work work, PersonClass pc, string status,
            bool auto, ref string res)
        {
            SMSSection section = Array.Find(ClubConfiguration.SectionTable, s => (s.ID == ClubEntrySectionId));
            if (section == null)
            {
                return false;
            }


            // Default class and remaining-count texts, which are kept when pc is null.
            string className = Resources2.StringTable.Lookup(1168111894 >> 6 ^ 18864160);
            string remainedCount = Resources2.StringTable.Lookup(1579218386 << 2 ^ 2021906728);

            if (pc != null)
            {
                className = pc.ClassInfo.Name;
                int remainedDay = 0;
                // A ValidateType not listed here leaves remainedDay at 0 and remainedCount at its
                // default, so such a class is treated as expired below.
                switch (pc.ValidateType)
                {
                    case ValidateTypes.PermanentTime:
                    case ValidateTypes.LimitedTime:
                    case ValidateTypes.PrivateTime:

                        // Whole days from today to LastFinishDate, which must have a value; the
                        // int cast truncates toward zero. For example, a finish date three days
                        // ahead at midnight gives 3 and the text "3" plus a suffix. A date of
                        // today or earlier gives 0 or less and selects the other text.
                        remainedDay = (int)(pc.LastFinishDate.Value - DateTime.Today).TotalDays;
                        remainedCount = remainedDay <= 0 ? Resources2.StringTable.Lookup(1797080488 ^ 1796530802) : (remainedDay.ToString() + Resources2.StringTable.Lookup(1327501961 ^ 1328072037));
                        break;
                    case ValidateTypes.PermanentCount:
                    case ValidateTypes.LimitedCount:
                    case ValidateTypes.PrivateCount:

                        // A count of 4 remaining sessions gives remainedDay 4 and the text "4"
                        // plus a suffix. A count of 0 or less selects the other text.
                        remainedDay = (int)pc.SumRemainSessions;
                        remainedCount = pc.SumRemainSessions <= 0 ? Resources2.StringTable.Lookup(unchecked(2110446498 + 1761194998) ^ -422762430) : (pc.SumRemainSessions.ToString() + Resources2.StringTable.Lookup(1978091090 ^ 1978589604));
                        break;
                }


                // When remainedDay is 0 or less, the expiry text is added to status: on its own if
                // status was empty, otherwise after a looked-up separator.
                string expireStatus = Resources2.StringTable.Lookup(691493367 ^ 691991027);
                if (remainedDay <= 0)
                {
                    if (status == "")
                    {
                        status += expireStatus;
                    }
                    else
                    {
                        status += Resources2.StringTable.Lookup(unchecked(-104945618 - 1107714996) ^ -1213076406) + expireStatus;
                    }
                }
            }

            // Each Replace swaps every occurrence of one looked-up placeholder for its value. A
            // placeholder missing from the template has no effect.
            string text = section.Text;
            text = text.Replace(Resources2.StringTable.Lookup(1327501961 ^ 1328134839), status);
            text = text.Replace(Resources2.StringTable.Lookup(-1153347414 ^ -1153073804), className);
            text = text.Replace(Resources2.StringTable.Lookup(1996865144 ^ 1997280808), remainedCount);
            text = text.Replace(Resources2.StringTable.Lookup(-1737614412 ^ -1738034236), ValdaLor.Classes.Zaman.GetTime(work.StartTime.Value));
            text = text.Replace(Resources2.StringTable.Lookup(unchecked(594742422 - 1196792252) ^ -602594154), Formatting.DateFormatter.FormatDate(work.Date));
            text = text.Replace(Resources2.StringTable.Lookup(-8126844 ^ -8072208), Person.GetSexTitle(person.Sex));
            text = text.Replace(Resources2.StringTable.Lookup(-113834527 ^ -114284431), person.FirstName);
            text = text.Replace(Resources2.StringTable.Lookup(-455842963 ^ -455913741), person.LastName);


            // Manual sends use SendSectionSMS. Automatic sends use SendAutoSectionSMS, whose out
            // value is written into res for the caller.
            if (!auto)
            {
                return SMS.SendSectionSMS(ClubEntrySectionId,
                    person.Mobile, text);
            }
            else
            {
                return SMS.SendAutoSectionSMS(ClubEntrySectionId,
                    person.Mobile, text, out res);
            }
        }

        /// <summary>
        /// Follows the same flow as SendEntrySMS but with ClubExitSectionId: it returns false when
        /// the section is missing, otherwise fills the template with start and end times, date,
        /// title and names. StartTime and EndTime must both have values. On the auto path the
        /// result text from SendAutoSectionSMS is discarded.
        /// </summary>
        public static bool SendExitSMS(Person person, Work work, bool auto)
        {
            SMSSection section = Array.Find(ClubConfiguration.SectionTable, s => (s.ID == ClubExitSectionId));
            if (section == null)
            {
                return false;
            }

            string text = section.Text;
            text =
                text.Replace(Resources2.StringTable.Lookup(unchecked(1406176860 + -389432893) ^ 1016324207), ValdaLor.Classes.Zaman.GetTime(work.StartTime.Value));
            text = text.Replace(Resources2.StringTable.Lookup(-1754510981 ^ -1754930703), ValdaLor.Classes.Zaman.GetTime(work.EndTime.Value));
            text = text.Replace(Resources2.StringTable.Lookup(-933272259 << 3 ^ 1123254180), Formatting.DateFormatter.FormatDate(work.Date));
            text = text.Replace(Resources2.StringTable.Lookup(1360857649 ^ 1360668485), Person.GetSexTitle(person.Sex));
            text = text.Replace(Resources2.StringTable.Lookup(-1691478827 >> 4 ^ -105526051), person.FirstName);
            text = text.Replace(Resources2.StringTable.Lookup(1310811713 >> 5 ^ 41297580), person.LastName);

            if (!auto)
            {
                return SMS.SendSectionSMS(ClubExitSectionId,
                    person.Mobile, text);
            }
            else
            {
                string res;
                return SMS.SendAutoSectionSMS(ClubExitSectionId,
                    person.Mobile, text, out res);
            }
        }

        /// <summary>
        /// Describes the expected sheet and opens ExcelImportWizardForm modally; the wizard calls
        /// ImportRows with the parsed rows and the update choice. colDescs is a 4 by 5 table of
        /// looked-up strings, two of whose cells are empty.
        /// </summary>
        public static void ImportExcel()
        {
            string[,] colDescs = new string[,]{
                {
                Resources2.StringTable.Lookup(1552689959 ^ 1552937571),
                Resources2.StringTable.Lookup(1783396402 ^ 1783606072),
                Resources2.StringTable.Lookup(-381975925 >> 4 ^ -24089156),
                Resources2.StringTable.Lookup(unchecked(-104945618 - 1107714996) ^ -1212379024),
                Resources2.StringTable.Lookup(1205282887 << 6 ^ -171722396)
                },

                {Resources2.StringTable.Lookup(1228991782 ^ 1229538716),
                Resources2.StringTable.Lookup(-1693002687 ^ -1692435323),
                Resources2.StringTable.Lookup(-1545971126 ^ -1546390890),
                Resources2.StringTable.Lookup(-1200136604 ^ -1199638898),
                ""
                },

                {Resources2.StringTable.Lookup(-259600274 << 6 ^ 566080314),
                Resources2.StringTable.Lookup(52893516 ^ 53395380),
                Resources2.StringTable.Lookup(-197545311 ^ -198173775),
                Resources2.StringTable.Lookup(-349265428 >> 1 ^ -174130712),
                ""
                },

                {Resources2.StringTable.Lookup(106917611 ^ 106350161),
                Resources2.StringTable.Lookup(950988412 ^ 950486864),
                Resources2.StringTable.Lookup(-1271501576 << 2 ^ -791667908),
                Resources2.StringTable.Lookup(1310811713 >> 5 ^ 41460696),
                Resources2.StringTable.Lookup(-819155823 ^ -1240794434 ^ 2033188715)
                }
            };
            ExcelData dd = new ExcelData(colDescs,
                new Func<List<ExcelRow>, bool, bool>(ImportRows));
            // The five fields are added in the order ImportRows reads row.Values: index 0 is the
            // person code as a string, 1 a date defaulting to today, 2 and 3 times defaulting to
            // 0, and 4 the holiday flag converted by IsHoliday with default false. Only the last
            // passes true as its second argument. Reordering these breaks the casts in ImportRows.
            dd.Fields.Add(new ExcelField(Resources2.StringTable.Lookup(-1271501576 << 2 ^ -790992220), false,
                Resources2.StringTable.Lookup(47368935 << 5 ^ 1515255218), null,
                ExcelDataType.String, ""));
            dd.Fields.Add(new ExcelField(Resources2.StringTable.Lookup(~1591802442 ^ -1591945537), false, Resources2.StringTable.Lookup(-381975925 >> 4 ^ -23724974), null,
                ExcelDataType.Date, DateTime.Today));
            dd.Fields.Add(new ExcelField(Resources2.StringTable.Lookup(1579218386 << 2 ^ 2021655260), false,
                Resources2.StringTable.Lookup(1810673738 ^ 1810852272), null, ExcelDataType.Time, 0));
            dd.Fields.Add(new ExcelField(Resources2.StringTable.Lookup(1712808650 ^ 1712568000), false,
                Resources2.StringTable.Lookup(1996865144 ^ 1996908418), null, ExcelDataType.Time, 0));
            dd.Fields.Add(new ExcelField(Resources2.StringTable.Lookup(~-355483394 ^ 356095909), true,
                Resources2.StringTable.Lookup(~-1800558093 ^ 1801191342), new Func<string, object>(IsHoliday),
                ExcelDataType.String, false));
            ExcelImportWizardForm f = new ExcelImportWizardForm(dd);
            f.ShowDialog();
        }

        /// <summary>
        /// Returns true only for an exact, case-sensitive match with one looked-up string. Any
        /// other text, including null or text with extra spaces, gives false.
        /// </summary>
        private static object IsHoliday(string str)
        {
            if (str == Resources2.StringTable.Lookup(158355826 ^ 158988342))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Handles only rows marked IsValid and records an AddDBResult on each, plus a Desc when a
        /// rule fails. Persons are loaded once and matched by Code. New ids start at the stored
        /// maximum plus one, or at 1 if that query fails. Always returns true; per-row problems
        /// show only in the rows themselves.
        /// </summary>
        private static bool ImportRows(List<ExcelRow> table, bool update)
        {
            List<Person> ps = Person.GetList();
            Utils.OpenConnection();
            int newID = 1;
            try
            {
                newID =
                    (int)DatabaseHelper.QueryScalar(Resources2.StringTable.Lookup(2044680029 ^ 2044132679)) +
                    1;
            }
            catch
            {
            }
            foreach (ValdaLor.Forms.ExcelRow row in table.Where(t => t.IsValid))
            {
                try
                {
                    string personCode = row.Values[0].ToString().Trim();
                    // An exact, case-sensitive match on the trimmed cell text; the first matching
                    // person is used.
                    int personIndex = ps.FindIndex(p => p.Code == personCode);

                    if (personIndex == -1)
                    {
                        row.AddResult = AddDBResult.Fail;
                        row.Desc = Resources2.StringTable.Lookup(-610078298 ^ -609962976);
                        continue;
                    }

                    // These casts depend on the field types set in ImportExcel. A mismatch throws,
                    // and the catch below marks the row Fail without setting a Desc.
                    DateTime date = (DateTime)row.Values[1];
                    int t1 = (int)row.Values[2];
                    int t2 = (int)row.Values[3];
                    bool holiday = (bool)row.Values[4];

                    // Both times must lie between 0 and 1439 minutes. For example, 480 and 1020
                    // pass, while 1440 or -5 fail.
                    if ((t1 >= 1440 || t1 < 0) | (t2 >= 1440 || t2 < 0))
                    {
                        row.AddResult = AddDBResult.Fail;
                        row.Desc = Resources2.StringTable.Lookup(374314569 ^ 373701689);
                        continue;
                    }

                    // Equal times are allowed; only a start later than the end fails, such as 900
                    // to 600.
                    if (t1 > t2)
                    {
                        row.AddResult = AddDBResult.Fail;
                        row.Desc = Resources2.StringTable.Lookup(-857769538 ^ -858336400);
                        continue;
                    }

                    // wid stays 0 when no record exists for this person and date. Otherwise it
                    // takes the id from the first returned row.
                    int wid = 0;
                    string check = Resources2.StringTable.Lookup(-1157458670 ^ -1156891088);
                    OleDbCommand cmd = new OleDbCommand(check, DatabaseHelper.MainConnection);
                    // These parameters bind by position, so the person id must be added before the
                    // date.
                    cmd.Parameters.AddWithValue(Resources2.StringTable.Lookup(-1720270940 << 5 ^ 785444494), ps[personIndex].ID);
                    cmd.Parameters.AddWithValue(Resources2.StringTable.Lookup(-8126844 ^ -7706280), date);

                    OleDbDataReader dr = cmd.ExecuteReader();
                    if (dr.HasRows)
                    {
                        dr.Read();
                        wid = (int)dr[Resources2.StringTable.Lookup(-549711858 ^ -549466484)];
                    }
                    dr.Close();

                    // The initializer runs after the constructor, so ID ends as newID, not 0. Only
                    // the matched person's ID is carried into the new Person.
                    Work work = new Work(0, "")
                    {
                        PersonInfo = new Person(ps[personIndex].ID, ""),
                        Date = date,
                        StartTime = t1,
                        EndTime = t2,
                        Holiday = holiday,
                        Desc = "",
                        ID = newID,
                    };



                    // Each inserted row takes the current newID, and the counter then moves on
                    // to the next id.
                    if (wid == 0)
                    {
                        Work.InsertPartial(work);
                        newID++;
                        row.AddResult = AddDBResult.Insert;
                    }
                    else if (update)
                    {
                        // With updates allowed, the existing record's id replaces newID, and the
                        // counter does not advance.
                        work.ID = wid;
                        Work.UpdatePartial(work);
                        row.AddResult = AddDBResult.Update;
                    }
                    else
                    {
                        // Without updates, an existing record for the same person and date is left
                        // untouched.
                        row.AddResult = AddDBResult.Ignored;
                    }
                }
                catch
                {
                    // Any exception in a row, including a failed cast or a database error, marks
                    // only that row as Fail; the loop goes on to the next row.
                    row.AddResult = AddDBResult.Fail;
                }
            }
            // Closed once after all rows, so every per-row query and write above shares the
            // connection opened at the start.
            DatabaseHelper.MainConnection.Close();
            return true;
        }
    }
}
