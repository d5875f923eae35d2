/*
 * Stores the layout of a printed certificate for one class: a show flag, size, position, font and
 * colour for each of the background, logo, person picture, signature, club name, date, number,
 * signature text and message. The whole layout is saved as one delimited string in the Settings
 * column of the Certificate table. Decode splits that string into the properties, and Encode joins
 * them back in exactly the same order. Get loads a row and decodes it through the constructor, and
 * Update encodes the current properties and writes them back. DefineCerts holds five preset
 * layouts decoded from resource strings.
 */
using System;
using System.Drawing;
using System.Data.OleDb;
using System.Windows.Forms;
using ValdaLor.Code;
using App.Database;
using HtmlExport;

namespace MiviZo
{
    public class Certificate
    {
        #region --- Define Public Property-------
        /// <summary>
        /// Key used in the WHERE clause of Update; Decode overwrites it from the first token of the
        /// settings string.
        /// </summary>
        private int _classID;
        /// <summary>
        /// Encoded form of the layout; it only catches up with later property changes when Update
        /// calls Encode.
        /// </summary>
        private string _settings;
        private bool _backDisplay;
        private int _backWidth;
        private int _backHeight;
        private bool _logoDisplay;
        private int _logoWidth;
        private int _logoX;
        private int _logoY;
        private bool _personDisplay;
        private int _personWidth;
        private int _personX;
        private int _personY;
        private bool _signDisplay;
        private int _signWidth;
        private int _signX;
        private int _signY;
        private bool _clubDisplay;
        private Font _clubFont;
        private Color _clubColor;
        private int _clubX;
        private int _clubY;
        private Font _dateFont;
        private Color _dateColor;
        private bool _dateDisplay;
        /// <summary>
        /// Null means no date; it is stored as an empty token in the settings string.
        /// </summary>
        private DateTime? _dateClass;
        private int _dateX;
        private int _dateY;
        private bool _noDisplay;
        private string _noText;
        private int _noX;
        private int _noY;
        private Font _messageFont;
        private Color _messageColor;
        private bool _signTextDisplay;
        private string _signText;
        private int _signTextX;
        private int _signTextY;
        private string _message;
        private int _messageWidth;
        private int _messageHeight;
        private int _messageX;
        private int _messageY;

        public int ClassID
        {
            get { return _classID; }
            set { _classID = value; }
        }

        /// <summary>
        /// Setting this does not decode the string again; call Decode or use the two-argument
        /// constructor to apply a string to the properties.
        /// </summary>
        public string Settings
        {
            get { return _settings; }
            set { _settings = value; }
        }

        public bool BackDisplay
        {
            get { return _backDisplay; }
            set { _backDisplay = value; }
        }

        public int BackWidth
        {
            get { return _backWidth; }
            set { _backWidth = value; }
        }

        public int BackHeight
        {
            get { return _backHeight; }
            set { _backHeight = value; }
        }

        public bool LogoDisplay
        {
            get { return _logoDisplay; }
            set { _logoDisplay = value; }
        }

        public int LogoWidth
        {
            get { return _logoWidth; }
            set { _logoWidth = value; }
        }

        public int LogoX
        {
            get { return _logoX; }
            set { _logoX = value; }
        }

        public int LogoY
        {
            get { return _logoY; }
            set { _logoY = value; }
        }

        public bool PersonDisplay
        {
            get { return _personDisplay; }
            set { _personDisplay = value; }
        }

        public int PersonWidth
        {
            get { return _personWidth; }
            set { _personWidth = value; }
        }

        public int PersonX
        {
            get { return _personX; }
            set { _personX = value; }
        }

        public int PersonY
        {
            get { return _personY; }
            set { _personY = value; }
        }

        public bool SignDisplay
        {
            get { return _signDisplay; }
            set { _signDisplay = value; }
        }

        public int SignWidth
        {
            get { return _signWidth; }
            set { _signWidth = value; }
        }

        public int SignX
        {
            get { return _signX; }
            set { _signX = value; }
        }

        public int SignY
        {
            get { return _signY; }
            set { _signY = value; }
        }

        public bool ClubDisplay
        {
            get { return _clubDisplay; }
            set { _clubDisplay = value; }
        }

        public Font ClubFont
        {
            get { return _clubFont; }
            set { _clubFont = value; }
        }

        public Color ClubColor
        {
            get { return _clubColor; }
            set { _clubColor = value; }
        }

        public int ClubX
        {
            get { return _clubX; }
            set { _clubX = value; }
        }

        public int ClubY
        {
            get { return _clubY; }
            set { _clubY = value; }
        }

        public Font DateFont
        {
            get { return _dateFont; }
            set { _dateFont = value; }
        }

        public Color DateColor
        {
            get { return _dateColor; }
            set { _dateColor = value; }
        }

        public bool DateDisplay
        {
            get { return _dateDisplay; }
            set { _dateDisplay = value; }
        }

        public DateTime? DateClass
        {
            get { return _dateClass; }
            set { _dateClass = value; }
        }

        public int DateX
        {
            get { return _dateX; }
            set { _dateX = value; }
        }

        public int DateY
        {
            get { return _dateY; }
            set { _dateY = value; }
        }

        public bool NoDisplay
        {
            get { return _noDisplay; }
            set { _noDisplay = value; }
        }

        public string NoText
        {
            get { return _noText; }
            set { _noText = value; }
        }

        public int NoX
        {
            get { return _noX; }
            set { _noX = value; }
        }

        public int NoY
        {
            get { return _noY; }
            set { _noY = value; }
        }

        public Font MessageFont
        {
            get { return _messageFont; }
            set { _messageFont = value; }
        }

        public Color MessageColor
        {
            get { return _messageColor; }
            set { _messageColor = value; }
        }

        public bool SignTextDisplay
        {
            get { return _signTextDisplay; }
            set { _signTextDisplay = value; }
        }

        public string SignText
        {
            get { return _signText; }
            set { _signText = value; }
        }

        public int SignTextX
        {
            get { return _signTextX; }
            set { _signTextX = value; }
        }

        public int SignTextY
        {
            get { return _signTextY; }
            set { _signTextY = value; }
        }

        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }

        public int MessageWidth
        {
            get { return _messageWidth; }
            set { _messageWidth = value; }
        }

        public int MessageHeight
        {
            get { return _messageHeight; }
            set { _messageHeight = value; }
        }

        public int MessageX
        {
            get { return _messageX; }
            set { _messageX = value; }
        }

        public int MessageY
        {
            get { return _messageY; }
            set { _messageY = value; }
        }
        #endregion --- Define Public Property-------

        /// <summary>
        /// Leaves every flag false, every number 0 and every font null until the properties are set
        /// or Decode is called.
        /// </summary>
        public Certificate()
        {
        }

        /// <summary>
        /// Decode runs after ClassID is assigned, so a non-empty settings string replaces cid with
        /// its own first token; a null or empty string keeps cid.
        /// </summary>
        public Certificate(int cid, string certSettings)
        {
            ClassID = cid;
            Settings = certSettings;
            Decode(Settings);
        }

        /// <summary>
        /// Returns null when no row matches or the row's ClassID is blank; otherwise it returns a
        /// certificate decoded from that row's Settings.
        /// </summary>
        public static Certificate Get(int cid)
        {
            Certificate cert = null;
            Utils.OpenConnection();
            // cid is an int, so only digits (and possibly a minus sign) are joined into the SQL
            // text.
            string sql = "SELECT * FROM Certificate WHERE CLASSID=" + cid.ToString();
            OleDbCommand cmd = new OleDbCommand(sql, DatabaseHelper.MainConnection);
            OleDbDataReader r = cmd.ExecuteReader();
            // Read is checked first, so the columns are touched only when a row exists; only the
            // first matching row is used.
            if (r.Read() && r["ClassID"].ToString().Trim() != "")
            {
                // The cast needs ClassID to come back from the provider as a 32-bit integer; any
                // other numeric type throws here.
                cert = new Certificate((int)r["ClassID"], r["Settings"].ToString());
            }
            // The reader is closed before the shared connection, and the connection is closed on
            // the normal path before returning.
            r.Close();
            DatabaseHelper.MainConnection.Close();
            return cert;
        }

        /// <summary>
        /// Returns the number of rows changed; this is 0 when no row has this ClassID, because the
        /// method only updates and never inserts.
        /// </summary>
        public int Update()
        {
            Utils.OpenConnection();
            // Settings is refreshed from the current properties first, so after the call it
            // matches what was written.
            Settings = Encode();
            OleDbCommand cmd = new OleDbCommand("UPDATE Certificate SET Settings=? WHERE ClassID=?", DatabaseHelper.MainConnection);
            // OleDb binds ? placeholders by position, not by name, so Settings must be added
            // before ClassID to match the SQL.
            cmd.Parameters.AddWithValue("@Settings", Settings);
            cmd.Parameters.AddWithValue("@ClassID", ClassID);
            int ret = cmd.ExecuteNonQuery();
            DatabaseHelper.MainConnection.Close();
            return ret;
        }

        /// <summary>
        /// Reads 48 tokens in a fixed order through the running index i, and that order must match
        /// Encode. ClassID is token 0, the background is tokens 1-3, the logo 4-7, the person 8-11,
        /// the signature 12-15, the club 16-22, the date 23-30, the number 31-34, the message font
        /// and colour 35-38, the signature text 39-42, and the message text, width, height, X and Y
        /// are 43-47. Too few tokens or badly formatted values throw, and properties set before the
        /// failure keep their new values.
        /// </summary>
        public void Decode(string settings)
        {
            // An empty or null string leaves every property as it was.
            if (string.IsNullOrEmpty(settings))
            {
                return;
            }
            // StringSplitOptions.None keeps empty tokens, so an empty NoText, SignText, Message or
            // date still takes up its slot and later indexes do not shift.
            var toks = settings.Split(Utils.SepRows, StringSplitOptions.None);
            int i = 0;
            ClassID = int.Parse(toks[i++]);
            BackDisplay = bool.Parse(toks[i++]);
            BackWidth = int.Parse(toks[i++]);
            BackHeight = int.Parse(toks[i++]);
            LogoDisplay = bool.Parse(toks[i++]);
            LogoWidth = int.Parse(toks[i++]);
            LogoX = int.Parse(toks[i++]);
            LogoY = int.Parse(toks[i++]);
            PersonDisplay = bool.Parse(toks[i++]);
            PersonWidth = int.Parse(toks[i++]);
            PersonX = int.Parse(toks[i++]);
            PersonY = int.Parse(toks[i++]);
            SignDisplay = bool.Parse(toks[i++]);
            SignWidth = int.Parse(toks[i++]);
            SignX = int.Parse(toks[i++]);
            SignY = int.Parse(toks[i++]);
            ClubDisplay = bool.Parse(toks[i++]);
            // The token is the FontConverter string written by Encode.
            ClubFont = ReceiptBuilder.ParseFont(toks[i++]);
            // Arguments run left to right, so the next three tokens become red, green and blue.
            // Alpha is fixed at 255 because Encode stores only R, G and B.
            ClubColor = Color.FromArgb(255, int.Parse(toks[i++]), int.Parse(toks[i++]), int.Parse(toks[i++]));
            ClubX = int.Parse(toks[i++]);
            ClubY = int.Parse(toks[i++]);
            DateFont = ReceiptBuilder.ParseFont(toks[i++]);
            DateColor = Color.FromArgb(255, int.Parse(toks[i++]), int.Parse(toks[i++]), int.Parse(toks[i++]));
            DateDisplay = bool.Parse(toks[i++]);
            // A null DateClass encodes as an empty string, which becomes null again here. A date
            // written and read back under different cultures may fail to parse or change value.
            DateClass = toks[i] == "" ? null : (DateTime?)DateTime.Parse(toks[i]);
            i++;
            DateX = int.Parse(toks[i++]);
            DateY = int.Parse(toks[i++]);
            NoDisplay = bool.Parse(toks[i++]);
            // Free text is stored raw, so it must not contain a separator string, or every later
            // token moves by one slot.
            NoText = toks[i++];
            NoX = int.Parse(toks[i++]);
            NoY = int.Parse(toks[i++]);
            MessageFont = ReceiptBuilder.ParseFont(toks[i++]);
            MessageColor = Color.FromArgb(255, int.Parse(toks[i++]), int.Parse(toks[i++]), int.Parse(toks[i++]));
            SignTextDisplay = bool.Parse(toks[i++]);
            SignText = toks[i++];
            SignTextX = int.Parse(toks[i++]);
            SignTextY = int.Parse(toks[i++]);
            Message = toks[i++];
            MessageWidth = int.Parse(toks[i++]);
            MessageHeight = int.Parse(toks[i++]);
            MessageX = int.Parse(toks[i++]);
            MessageY = int.Parse(toks[i++]);
        }

        /// <summary>
        /// Joins the same 48 values Decode reads, each followed by the first separator in
        /// Utils.SepRows. The trailing separator gives one extra empty token, which Decode ignores.
        /// Booleans come out as "True" or "False", which bool.Parse accepts.
        /// </summary>
        public string Encode()
        {
            // One converter turns all three fonts into the text form that ParseFont reads back in
            // Decode.
            FontConverter f = new FontConverter();
            string ret = ClassID.ToString()
                + Utils.SepRows[0] + BackDisplay.ToString()
                + Utils.SepRows[0] + BackWidth.ToString()
                + Utils.SepRows[0] + BackHeight.ToString()
                + Utils.SepRows[0] + LogoDisplay.ToString()
                + Utils.SepRows[0] + LogoWidth.ToString()
                + Utils.SepRows[0] + LogoX.ToString()
                + Utils.SepRows[0] + LogoY.ToString()
                + Utils.SepRows[0] + PersonDisplay.ToString()
                + Utils.SepRows[0] + PersonWidth.ToString()
                + Utils.SepRows[0] + PersonX.ToString()
                + Utils.SepRows[0] + PersonY.ToString()
                + Utils.SepRows[0] + SignDisplay.ToString()
                + Utils.SepRows[0] + SignWidth.ToString()
                + Utils.SepRows[0] + SignX.ToString()
                + Utils.SepRows[0] + SignY.ToString()
                + Utils.SepRows[0] + ClubDisplay.ToString()
                + Utils.SepRows[0] + f.ConvertToString(ClubFont)
                + Utils.SepRows[0] + ClubColor.R.ToString()
                + Utils.SepRows[0] + ClubColor.G.ToString()
                + Utils.SepRows[0] + ClubColor.B.ToString()
                + Utils.SepRows[0] + ClubX.ToString()
                + Utils.SepRows[0] + ClubY.ToString()
                + Utils.SepRows[0] + f.ConvertToString(DateFont)
                + Utils.SepRows[0] + DateColor.R.ToString()
                + Utils.SepRows[0] + DateColor.G.ToString()
                + Utils.SepRows[0] + DateColor.B.ToString()
                + Utils.SepRows[0] + DateDisplay.ToString()
                + Utils.SepRows[0] + DateClass.ToString()
                + Utils.SepRows[0] + DateX.ToString()
                + Utils.SepRows[0] + DateY.ToString()
                + Utils.SepRows[0] + NoDisplay.ToString()
                + Utils.SepRows[0] + NoText
                + Utils.SepRows[0] + NoX.ToString()
                + Utils.SepRows[0] + NoY.ToString()
                + Utils.SepRows[0] + f.ConvertToString(MessageFont)
                + Utils.SepRows[0] + MessageColor.R.ToString()
                + Utils.SepRows[0] + MessageColor.G.ToString()
                + Utils.SepRows[0] + MessageColor.B.ToString()
                + Utils.SepRows[0] + SignTextDisplay.ToString()
                + Utils.SepRows[0] + SignText
                + Utils.SepRows[0] + SignTextX.ToString()
                + Utils.SepRows[0] + SignTextY.ToString()
                + Utils.SepRows[0] + Message
                + Utils.SepRows[0] + MessageWidth.ToString()
                + Utils.SepRows[0] + MessageHeight.ToString()
                + Utils.SepRows[0] + MessageX.ToString()
                + Utils.SepRows[0] + MessageY.ToString()
                + Utils.SepRows[0];
            return ret;
        }

        /// <summary>
        /// Five shared preset layouts, built once for the whole process. The 0 passed in is
        /// replaced by the first token of each resource string. Changing an entry changes that
        /// preset for every caller.
        /// </summary>
        public static Certificate[] DefineCerts ={
            new Certificate(0, Resources.CertSet1),
            new Certificate(0, Resources.CertSet2),
            new Certificate(0, Resources.CertSet3),
            new Certificate(0, Resources.CertSet4),
            new Certificate(0, Resources.CertSet5),
        };
    }
}
