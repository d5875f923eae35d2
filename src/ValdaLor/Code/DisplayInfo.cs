/*
 * Loads and saves display, print, backup and show/hide settings as one object of public fields.
 * Read runs a single query and steps the reader one row at a time, taking each setting from the
 * row where it sits in a fixed order. It splits packed strings on '#', spaces or the Utils
 * separators and parses them into numbers, booleans, dates, colors, fonts, the SignDescList
 * entries and the static PriceBarcodes values. SaveValues writes ShowValues back and then calls
 * Read to reload every field. Save rebuilds the show-flag string from the int fields and writes it
 * without reloading.
 */
using MiviZo;
using MiviZo.Properties;
using ValdaLor;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Controls;
using System;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ValdaLor.Code
{
	/// <summary>
	/// Holds every setting in public mutable fields. The initializers below are only defaults, and
	/// a successful Read overwrites almost all of them. Read, SaveValues and Save each call
	/// Utils.OpenConnection and close App.Database.DatabaseHelper.MainConnection themselves, so
	/// callers don't manage the connection.
	/// </summary>
	public class DisplayInfo
	{
		/// <summary>
		/// Fourteen background bitmaps from the resources, in dark/light pairs per color. The array
		/// is static, so every DisplayInfo instance shares it.
		/// </summary>
		public static Bitmap[] Backgrounds = new Bitmap[]
		{
			Resources.Back_BlueDark,
			Resources.Back_BlueLight,
			Resources.Back_RedDark,
			Resources.Back_RedLight,
			Resources.Back_GreenDark,
			Resources.Back_GreenLight,
			Resources.Back_GrayDark,
			Resources.Back_GrayLight,
			Resources.Back_PurpleDark,
			Resources.Back_PurpleLight,
			Resources.Back_PinkDark,
			Resources.Back_PinkLight,
			Resources.Back_BrownDark,
			Resources.Back_BrownLight
		};

		/// <summary>
		/// Read takes this from its own row and swaps in a default from the string table when the
		/// stored text is blank or only whitespace.
		/// </summary>
		public string TaxText = "";

		public string ManualBackupPath = "";

		/// <summary>
		/// Starts as a 9-point regular font whose family comes from the string table; Read replaces
		/// it with Utils.GetSoftwareFont(SoftwareFontIndex).
		/// </summary>
		public Font SoftwareFont = new Font(Resources2.StringTable.Lookup(unchecked(1027838609 - -1261341635) ^ -2005790190), 9f, FontStyle.Regular);

		public string NameText = "";

		public string TelText = "";

		public string AddressText = "";

		public string PostalCodeText = "";

		public string NationalCodeText = "";

		/// <summary>
		/// Filled from the third part of the SepRows-split row that also holds PostalCodeText,
		/// NationalCodeText and EconomicalCodeText.
		/// </summary>
		public string ShShText = "";

		public string EconomicalCodeText = "";

		public string SellerText = "";

		/// <summary>
		/// Read takes the sixth part of that same row when it exists, and otherwise uses a default
		/// from the string table.
		/// </summary>
		public string CompanyType = "";

		/// <summary>
		/// Read sets this only when the row has a seventh part; otherwise it keeps its current
		/// value.
		/// </summary>
		public string YektaTax = "";

		public string PrivateKey = "";

		/// <summary>
		/// Five slots, filled in order by Read from the SepRows-split sign text, so that text can
		/// hold at most five rows. Slots with no row stay null.
		/// </summary>
		public SignDesc[] SignDescList = new SignDesc[5];

		/// <summary>
		/// Read overwrites this from ShowValues[67].
		/// </summary>
		public int PaperSize = 2;

		/// <summary>
		/// Raw '#'-joined font string. Read takes the fonts from its first 15 parts and the logo
		/// sizes and receipt width from parts 15 to 18.
		/// </summary>
		public string FontText = "";

		/// <summary>
		/// Fifteen slots, one per font part of FontText. A part that ParseFont rejects gets a
		/// 10-point fallback font instead.
		/// </summary>
		public Font[] Fonts = new Font[15];

		/// <summary>
		/// Starts as a default from the string table; Read replaces it with FontText part 15.
		/// </summary>
		public string LogoSizeA4 = Resources2.StringTable.Lookup(-455842963 ^ -455856493);

		/// <summary>
		/// Starts as a default from the string table; Read replaces it with FontText part 16.
		/// </summary>
		public string LogoSizeA5 = Resources2.StringTable.Lookup(-750728884 ^ 1004412117 ^ -392183063);

		/// <summary>
		/// Starts as a default from the string table; Read replaces it with FontText part 17.
		/// </summary>
		public string LogoSizeFish = Resources2.StringTable.Lookup(1797080488 ^ 1797020688);

		/// <summary>
		/// Starts as a default from the string table; Read replaces it with FontText part 18.
		/// </summary>
		public string FishWidth = Resources2.StringTable.Lookup(285853393 ^ 285793825);

		public string ExtraFontText = "";

		/// <summary>
		/// Three slots filled from the first three '#' parts of ExtraFontText, with the same
		/// fallback rule as Fonts.
		/// </summary>
		public Font[] ExtraFonts = new Font[3];

		/// <summary>
		/// Raw '#'-joined pair that Read parses into FormatMoney and FormatValue.
		/// </summary>
		public string RoundText = "";

		/// <summary>
		/// Default 1000 until Read parses the first part of RoundText.
		/// </summary>
		public int FormatMoney = 1000;

		/// <summary>
		/// Default 1000 until Read parses the second part of RoundText.
		/// </summary>
		public int FormatValue = 1000;

		/// <summary>
		/// Read also copies this into the static CurrencyLabel.Currency, so both hold the same
		/// value after each load.
		/// </summary>
		public string Currency = "";

		public CurrencyTable CurrencyTable = new CurrencyTable();

		/// <summary>
		/// Built by Read from the first three space-separated parts of its row, with strings from
		/// the table placed between them.
		/// </summary>
		public string Line = "";

		/// <summary>
		/// These four colors keep their current values unless the space-separated row that feeds
		/// Line has at least seven parts.
		/// </summary>
		public string BackColorTitle = Resources2.StringTable.Lookup(unchecked(-(1200136604)) ^ -1200384746);

		public string BackColorHeader = Resources2.StringTable.Lookup(-438520386 ^ -438796742);

		public string BackColorOdd = Resources2.StringTable.Lookup(950988412 ^ 950674922);

		public string BackColorEven = Resources2.StringTable.Lookup(unchecked(-(1200136604)) ^ -1200384564);

		public int BackupDays = 1;

		public string BackupPath = Resources2.StringTable.Lookup(unchecked(-124909366 + 2041334243) ^ 1916705047);

		public int BackupWebDays = 1;

		public string BackupWebFtpServer = "";

		public string BackupWebFtpUser = "";

		public string BackupWebFtpPass = "";

		public string BackupWebMailServer = "";

		/// <summary>
		/// 587, the standard SMTP submission port, until Read takes it from part 7 of the
		/// web-backup row.
		/// </summary>
		public int BackupWebPort = 587;

		public string BackupWebMailUser = "";

		public string BackupWebMailPass = "";

		public string BackupWebMailSender = "";

		public string BackupWebMailReceiver = "";

		/// <summary>
		/// Read overwrites this from the bill row, second part.
		/// </summary>
		public int BillType = 1;

		/// <summary>
		/// This int field and every int field after it up to FactorPrint default to 2. Read
		/// overwrites each from a fixed index of ShowValues.
		/// </summary>
		public int Logo = 2;

		public int Name = 2;

		public int Tel = 2;

		public int Address = 2;

		public int PrintDate = 2;

		public int AutoUpdate = 2;

		public int FactorNumber = 2;

		public int FactorDate = 2;

		public int FactorTel = 2;

		public int FactorMobile = 2;

		public int FactorAddress = 2;

		public int FactorRow = 2;

		public int FactorProductCode = 2;

		public int FactorUnit = 2;

		public int FactorCount = 2;

		public int FactorAmountFi = 2;

		public int FactorGroup = 2;

		public int FactorSubGroup = 2;

		public int FactorSerial = 2;

		public int FactorAmountLetter = 2;

		public int FactorDebtor = 2;

		public int FactorDebtorLetter = 2;

		public int FactorDesc = 2;

		public int FactorDeliveryLoc = 2;

		public int FactorEarnest = 2;

		public int FactorEarnestLetter = 2;

		public int FactorUserFullName = 2;

		public int FactorTableName = 2;

		public int FactorTableNo = 2;

		public int FactorStartTime = 2;

		public int FactorEndTime = 2;

		public int FactorDuration = 2;

		public int FactorSelectGroup = 2;

		public int FactorSelectSub = 2;

		public int DocCode = 2;

		public int DocDate = 2;

		public int DocTel = 2;

		public int DocAddress = 2;

		public int DocAccountName = 2;

		public int DocDesc = 2;

		public int DocAmountLetter = 2;

		public int DocSign = 2;

		public int FactorServiceName = 2;

		public int FactorServiceCount = 2;

		public int FactorServiceFi = 2;

		public int PersonCode = 2;

		public int PersonFatherName = 2;

		public int PersonMelliCode = 2;

		public int PersonShSh = 2;

		public int PersonJob = 2;

		public int PersonPic = 2;

		public int PersonAccount = 2;

		public int PersonCard = 2;

		public int PersonBank = 2;

		public int WorkInc = 2;

		public int WorkDec = 2;

		public int WorkHoliday = 2;

		public int WorkAbsence = 2;

		public int WorkMission = 2;

		public int WorkVacation = 2;

		public int WorkVacationYear = 2;

		public int WorkVacationRemained = 2;

		public int LoanRemained = 2;

		public int NumberLanguage = 2;

		public int DateLanguage = 2;

		public int EnterDateLanguage = 2;

		public int ShowMobile = 2;

		public int AutoStore = 2;

		public int ShowYourProfit = 2;

		public int DiscountUnit = 2;

		public int ShopPrice = 2;

		public int FactorA4 = 2;

		public int FactorA5 = 2;

		public int FactorRoll = 2;

		public int FactorRasmi = 2;

		public int FactorFinance = 2;

		public int FactorFinanceDebtor = 2;

		public int ProductAmountError = 2;

		public int ShowPercent = 2;

		public int PersonSeparation = 2;

		public int SimilarProduct = 2;

		public int PersonCount = 2;

		public int PreDebtor = 2;

		public int TpUID = 2;

		public int ToolbarImageSize = 2;

		public int MainToolbarImageSize = 2;

		public int PrintDateColor = 2;

		public int AutoSizeList = 2;

		public int FactorPrint = 2;

		/// <summary>
		/// Raw '#'-split show-flag strings kept from the last Read. It stays null until Read runs,
		/// and SaveValues iterates it, so Read must come first.
		/// </summary>
		public string[] ShowValues;

		public int SearchCount;

		public int SoftwareFontIndex;

		/// <summary>
		/// Parsed from the first '#' part of the background row, or from the table default when
		/// that row fails to parse.
		/// </summary>
		public int BackgroundIndex;

		/// <summary>
		/// Always built with alpha 255; only the red, green and blue parts come from storage.
		/// </summary>
		public Color BackgroundColor;

		public int BackgroundLayoutIndex;

		public bool BackupAuto;

		public bool BackupWebAuto;

		public int BackupWebType;

		public bool BackupWebSsl;

		/// <summary>
		/// Falls back to 1 January 2017 when the stored value is null, empty or fails to parse.
		/// </summary>
		public DateTime LastBackupWeb;

		public int BillPattern;

		public bool BillPayEnable;

		public int BillPay;

		public int BillNo;

		public DateTime LastCheckUpdate;

		/// <summary>
		/// Same fallback as LastBackupWeb: 1 January 2017 for null, empty or unparsable values.
		/// </summary>
		public DateTime LastBackup;

		/// <summary>
		/// Fills the fields from one query whose rows must come back in exactly the order read
		/// here. Each reader.Read() moves to the next row, and its return value is not checked.
		/// Strings needed after the reader closes (sign text, show values, barcode settings) are
		/// held in locals and parsed once the connection is closed. Apart from the try blocks, any
		/// missing part or bad number throws out of Read.
		/// </summary>
		public void Read()
		{
			// Separator for the '#'-packed rows: backup, fonts, background, round and show values.
			char[] separator = new char[]
			{
				'#'
			};
			// Separator for the row that feeds Line and the four background colors.
			char[] separator2 = new char[]
			{
				' '
			};
			Utils.OpenConnection();
			// The single command whose result rows supply every setting below.
			string cmdText = Resources2.StringTable.Lookup(unchecked(-697939460 + 2087301265) ^ 1389051079);
			OleDbCommand oleDbCommand = new OleDbCommand(cmdText, App.Database.DatabaseHelper.MainConnection);
			OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
			// First row gives the name.
			oleDbDataReader.Read();
			this.NameText = oleDbDataReader[Resources2.StringTable.Lookup(-1446505253 ^ -1446455409)].ToString();
			oleDbDataReader.Read();
			this.TelText = oleDbDataReader[Resources2.StringTable.Lookup(unchecked(-1785684659 + -486603352) ^ 2022662561)].ToString();
			oleDbDataReader.Read();
			this.AddressText = oleDbDataReader[Resources2.StringTable.Lookup(162344199 ^ 162393683)].ToString();
			oleDbDataReader.Read();
			this.FontText = oleDbDataReader[Resources2.StringTable.Lookup(1681624609 ^ 1681608053)].ToString();
			oleDbDataReader.Read();
			// Backup row, split on '#'. At least three parts are needed. For example,
			// "True#3#folder" gives BackupAuto true, BackupDays 3 and BackupPath "folder".
			string[] array = oleDbDataReader[Resources2.StringTable.Lookup(unchecked(679281331 + 1639374175) ^ -1976360122)].ToString().Split(separator);
			this.BackupAuto = bool.Parse(array[0]);
			this.BackupDays = int.Parse(array[1]);
			this.BackupPath = array[2];
			try
			{
				// A DBNull or empty value picks the 2017 default. Otherwise the date parser runs,
				// and any exception from it lands in the catch with the same default.
				this.LastBackup = ((oleDbDataReader[Resources2.StringTable.Lookup(unchecked(-1785684659 + -486603352) ^ 2022383347)] == DBNull.Value || string.IsNullOrEmpty(oleDbDataReader[Resources2.StringTable.Lookup(350225000 ^ 350535278)].ToString()) ) ? new DateTime(2017, 1, 1) : Formatting.DateFormatter.ParseDate(oleDbDataReader[Resources2.StringTable.Lookup(896373834 ^ 896084044)].ToString()));
			}
			catch
			{
				this.LastBackup = new DateTime(2017, 1, 1);
			}
			oleDbDataReader.Read();
			this.RoundText = oleDbDataReader[Resources2.StringTable.Lookup(-162893259 ^ -162877087)].ToString();
			oleDbDataReader.Read();
			this.Currency = oleDbDataReader[Resources2.StringTable.Lookup(-197545311 ^ -197561867)].ToString();
			// Mirrors the currency into CurrencyLabel's static field so labels pick it up without
			// a DisplayInfo reference.
			CurrencyLabel.Currency = this.Currency;
			oleDbDataReader.Read();
			// Space-split row. Parts 0 to 2 always feed Line, so fewer than three parts throws.
			// Seven parts such as "a b c d e f g" also set the title, header, odd and even colors
			// from d, e, f and g.
			string[] array2 = oleDbDataReader[Resources2.StringTable.Lookup(1228991782 ^ 1228942962)].ToString().Split(separator2);
			this.Line = array2[0] + Resources2.StringTable.Lookup(-1593856187 << 2 ^ -2080460014) + array2[1] + Resources2.StringTable.Lookup(-381975925 >> 4 ^ -23874002) + array2[2];
			if (array2.Length >= 7)
			{
				this.BackColorTitle = array2[3];
				this.BackColorHeader = array2[4];
				this.BackColorOdd = array2[5];
				this.BackColorEven = array2[6];
			}
			oleDbDataReader.Read();
			// Sign text is kept raw and parsed into SignDescList after the connection closes.
			string text = oleDbDataReader[Resources2.StringTable.Lookup(1275228544 << 4 ^ -1071129772)].ToString();
			oleDbDataReader.Read();
			// SepRows-split company row. Parts 0 to 3 are required, and parts 4 to 6 are optional,
			// with CompanyType getting a table default when part 5 is absent.
			string[] array3 = oleDbDataReader[Resources2.StringTable.Lookup(651865786 ^ 651849198)].ToString().Split(Utils.SepRows, StringSplitOptions.None);
			this.PostalCodeText = array3[0];
			this.NationalCodeText = array3[1];
			this.ShShText = array3[2];
			this.EconomicalCodeText = array3[3];
			if (array3.Length > 4)
			{
				this.SellerText = array3[4];
			}
			if (array3.Length > 5)
			{
				this.CompanyType = array3[5];
			}
			else
			{
				this.CompanyType = Resources2.StringTable.Lookup(-707680340 ^ -707682612);
			}
			if (array3.Length > 6)
			{
				this.YektaTax = array3[6];
			}
			// Background row. Any failure here, including a non-number or a color component
			// outside 0 to 255 that Color.FromArgb rejects, falls to the catch. The row has still
			// been advanced, so the following Reads stay aligned.
			try
			{
				oleDbDataReader.Read();
				string[] array4 = oleDbDataReader[Resources2.StringTable.Lookup(-610078298 ^ -610127118)].ToString().Split(separator, StringSplitOptions.None);
				this.BackgroundIndex = int.Parse(array4[0]);
				// Expects "index#red#green#blue#layout". For example, "2#30#60#90#1" gives
				// BackgroundIndex 2, color (255,30,60,90) and layout 1.
				this.BackgroundColor = Color.FromArgb(255, int.Parse(array4[1]), int.Parse(array4[2]), int.Parse(array4[3]));
				this.BackgroundLayoutIndex = int.Parse(array4[4]);
			}
			catch
			{
				// Parses a default string from the table in the same five-part layout.
				string[] array5 = Resources2.StringTable.Lookup(-750728884 ^ 1004412117 ^ -392553347).Split(separator, StringSplitOptions.None);
				this.BackgroundIndex = int.Parse(array5[0]);
				this.BackgroundColor = Color.FromArgb(255, int.Parse(array5[1]), int.Parse(array5[2]), int.Parse(array5[3]));
				this.BackgroundLayoutIndex = int.Parse(array5[4]);
				// The scalar result is unboxed as an int. Only when it is 0 is the follow-up
				// command run against the database.
				if ((int)App.Database.DatabaseHelper.QueryScalar(Resources2.StringTable.Lookup(unchecked(-810616042 - 885720818) ^ -1696121308)) == 0)
				{
					App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(285853393 ^ 286067901));
				}
			}
			oleDbDataReader.Read();
			// Not wrapped in try, so an unparsable date here ends Read with an exception.
			this.LastCheckUpdate = Formatting.DateFormatter.ParseDate(oleDbDataReader[Resources2.StringTable.Lookup(-1595378260 ^ -687314642 ^ 2011226070)].ToString());
			oleDbDataReader.Read();
			this.SoftwareFontIndex = int.Parse(oleDbDataReader[Resources2.StringTable.Lookup(100863754 ^ 100912222)].ToString());
			// Replaces the initial 9-point font with the one chosen by the stored index.
			this.SoftwareFont = Utils.GetSoftwareFont(this.SoftwareFontIndex);
			oleDbDataReader.Read();
			// Same column name as the update-date row, but read from the next row, so it holds a
			// different value.
			this.SearchCount = int.Parse(oleDbDataReader[Resources2.StringTable.Lookup(-1595378260 ^ -687314642 ^ 2011226070)].ToString());
			oleDbDataReader.Read();
			this.TaxText = oleDbDataReader[Resources2.StringTable.Lookup(unchecked(-380506184 - 1210569707) ^ -1591027559)].ToString();
			if (this.TaxText.Trim() == "")
			{
				this.TaxText = Resources2.StringTable.Lookup(~1591802442 ^ -1591800875);
			}
			oleDbDataReader.Read();
			this.ExtraFontText = oleDbDataReader[Resources2.StringTable.Lookup(-1754510981 ^ -1754494417)].ToString();
			oleDbDataReader.Read();
			this.ManualBackupPath = oleDbDataReader[Resources2.StringTable.Lookup(unchecked(-133059626 + -240835125) ^ -373943563)].ToString();
			oleDbDataReader.Read();
			this.PrivateKey = oleDbDataReader[Resources2.StringTable.Lookup(unchecked(-(1441010648)) ^ -1441058948)].ToString();
			oleDbDataReader.Read();
			// Show-flag text, split into ShowValues after closing.
			string text2 = oleDbDataReader[Resources2.StringTable.Lookup(1147614120 ^ 1147662588)].ToString();
			oleDbDataReader.Read();
			// Price-barcode text, parsed into PriceBarcodes after closing.
			string text3 = oleDbDataReader[Resources2.StringTable.Lookup(-183091928 >> 3 ^ -22936335)].ToString();
			oleDbDataReader.Read();
			// Web-backup row split on SepRows. It needs 13 parts in this order: auto, days, type,
			// FTP server, user, password, mail server, port, SSL, mail user, password, sender and
			// receiver.
			string[] array6 = oleDbDataReader[Resources2.StringTable.Lookup(1910004535 << 6 ^ 1981157012)].ToString().Split(Utils.SepRows, StringSplitOptions.None);
			this.BackupWebAuto = bool.Parse(array6[0]);
			this.BackupWebDays = int.Parse(array6[1]);
			this.BackupWebType = int.Parse(array6[2]);
			this.BackupWebFtpServer = array6[3];
			this.BackupWebFtpUser = array6[4];
			this.BackupWebFtpPass = array6[5];
			this.BackupWebMailServer = array6[6];
			this.BackupWebPort = int.Parse(array6[7]);
			this.BackupWebSsl = bool.Parse(array6[8]);
			this.BackupWebMailUser = array6[9];
			this.BackupWebMailPass = array6[10];
			this.BackupWebMailSender = array6[11];
			this.BackupWebMailReceiver = array6[12];
			try
			{
				// Same null, empty and parse-failure fallback as LastBackup, read from the
				// web-backup row.
				this.LastBackupWeb = ((oleDbDataReader[Resources2.StringTable.Lookup(unchecked(-867829271 + -1308678613) ^ 2118229010)] == DBNull.Value || string.IsNullOrEmpty(oleDbDataReader[Resources2.StringTable.Lookup(~-355483394 ^ 355762951)].ToString()) ) ? new DateTime(2017, 1, 1) : Formatting.DateFormatter.ParseDate(oleDbDataReader[Resources2.StringTable.Lookup(-259600274 << 6 ^ 565225350)].ToString()));
			}
			catch
			{
				this.LastBackupWeb = new DateTime(2017, 1, 1);
			}
			oleDbDataReader.Read();
			// Bill row with five SepRows parts: pattern, type, pay-enable flag, pay and number.
			// For example, "1{sep}2{sep}False{sep}0{sep}100" gives BillPattern 1, BillType 2,
			// BillPayEnable false, BillPay 0 and BillNo 100.
			string[] array7 = oleDbDataReader[Resources2.StringTable.Lookup(unchecked(-(1200136604)) ^ -1200120528)].ToString().Split(Utils.SepRows, StringSplitOptions.None);
			this.BillPattern = int.Parse(array7[0]);
			this.BillType = int.Parse(array7[1]);
			this.BillPayEnable = bool.Parse(array7[2]);
			this.BillPay = int.Parse(array7[3]);
			this.BillNo = int.Parse(array7[4]);
			// Reader and connection close here. Everything below works only on strings already
			// copied out.
			oleDbDataReader.Close();
			App.Database.DatabaseHelper.MainConnection.Close();
			// Each SepRows row becomes one SignDesc, and its SepCols columns must number at least
			// nine: enable, count, four sign texts, digital-sign flag, description flag and
			// description.
			string[] array8 = text.Split(Utils.SepRows, StringSplitOptions.None);
			for (int i = 0; i < array8.Length; i++)
			{
				string[] array9 = array8[i].Split(Utils.SepCols, StringSplitOptions.None);
				this.SignDescList[i] = new SignDesc
				{
					SignEnable = bool.Parse(array9[0]),
					SignCount = int.Parse(array9[1]),
					Sign1 = array9[2],
					Sign2 = array9[3],
					Sign3 = array9[4],
					Sign4 = array9[5],
					SignDigitalEnable = bool.Parse(array9[6]),
					DescEnable = bool.Parse(array9[7]),
					Desc = array9[8]
				};
			}
			// FontText must have at least 19 '#' parts. Font parse failures are caught per slot,
			// but parts 15 to 18 are read outside any try.
			string[] array10 = this.FontText.Split(separator);
			for (int j = 0; j < 15; j++)
			{
				try
				{
					this.Fonts[j] = HtmlExport.ReceiptBuilder.ParseFont(array10[j]);
				}
				catch
				{
					// Fallback is a 10-point font whose family name comes from the string table.
					this.Fonts[j] = new Font(Resources2.StringTable.Lookup(2044680029 ^ 2044680987), 10f);
				}
			}
			this.LogoSizeA4 = array10[15];
			this.LogoSizeA5 = array10[16];
			this.LogoSizeFish = array10[17];
			this.FishWidth = array10[18];
			string[] array11 = this.ExtraFontText.Split(separator);
			// Only the first three parts are used. A missing part raises an index error inside the
			// try and so also gets the fallback font.
			for (int k = 0; k < 3; k++)
			{
				try
				{
					this.ExtraFonts[k] = HtmlExport.ReceiptBuilder.ParseFont(array11[k]);
				}
				catch
				{
					this.ExtraFonts[k] = new Font(Resources2.StringTable.Lookup(1168111894 >> 6 ^ 18248610), 10f);
				}
			}
			// Two '#' parts. For example, "100#10" sets FormatMoney 100 and FormatValue 10.
			string[] array12 = this.RoundText.Split(separator);
			this.FormatMoney = int.Parse(array12[0]);
			this.FormatValue = int.Parse(array12[1]);
			// Writes straight into static PriceBarcodes members, so this load affects code that
			// never sees this instance. It needs six SepRows parts. The amount uses double.Parse
			// with the current culture's number format.
			string[] array13 = text3.Split(Utils.SepRows, StringSplitOptions.None);
			PriceBarcodes.PriceBarcodeEnable = bool.Parse(array13[0]);
			PriceBarcodes.ProductID = int.Parse(array13[1]);
			PriceBarcodes.ProductAmount = double.Parse(array13[2]);
			PriceBarcodes.BarcodePreCount = int.Parse(array13[3]);
			PriceBarcodes.BarcodeCount = int.Parse(array13[4]);
			PriceBarcodes.BarcodePostCount = int.Parse(array13[5]);
			// ShowValues keeps every part, including indexes 7, 42 and 43, which no field reads.
			// SaveValues writes them back as they were. At least 93 parts are needed, since index
			// 92 is the last one read.
			this.ShowValues = text2.Split(separator);
			this.Logo = int.Parse(this.ShowValues[0]);
			this.Name = int.Parse(this.ShowValues[1]);
			this.Tel = int.Parse(this.ShowValues[2]);
			this.Address = int.Parse(this.ShowValues[3]);
			this.FactorGroup = int.Parse(this.ShowValues[4]);
			this.FactorSubGroup = int.Parse(this.ShowValues[5]);
			this.FactorSerial = int.Parse(this.ShowValues[6]);
			this.PrintDate = int.Parse(this.ShowValues[8]);
			this.FactorProductCode = int.Parse(this.ShowValues[9]);
			this.AutoUpdate = int.Parse(this.ShowValues[10]);
			this.FactorNumber = int.Parse(this.ShowValues[11]);
			this.FactorDate = int.Parse(this.ShowValues[12]);
			this.FactorTel = int.Parse(this.ShowValues[13]);
			this.FactorAddress = int.Parse(this.ShowValues[14]);
			this.FactorRow = int.Parse(this.ShowValues[15]);
			this.FactorUnit = int.Parse(this.ShowValues[16]);
			this.FactorCount = int.Parse(this.ShowValues[17]);
			this.FactorAmountFi = int.Parse(this.ShowValues[18]);
			this.FactorAmountLetter = int.Parse(this.ShowValues[19]);
			this.FactorDebtor = int.Parse(this.ShowValues[20]);
			this.FactorDebtorLetter = int.Parse(this.ShowValues[21]);
			this.FactorDesc = int.Parse(this.ShowValues[22]);
			this.FactorDeliveryLoc = int.Parse(this.ShowValues[23]);
			this.FactorEarnest = int.Parse(this.ShowValues[24]);
			this.FactorEarnestLetter = int.Parse(this.ShowValues[25]);
			this.FactorUserFullName = int.Parse(this.ShowValues[26]);
			this.FactorTableName = int.Parse(this.ShowValues[27]);
			this.FactorTableNo = int.Parse(this.ShowValues[28]);
			this.FactorStartTime = int.Parse(this.ShowValues[29]);
			this.FactorEndTime = int.Parse(this.ShowValues[30]);
			this.FactorDuration = int.Parse(this.ShowValues[31]);
			this.FactorSelectGroup = int.Parse(this.ShowValues[32]);
			this.FactorSelectSub = int.Parse(this.ShowValues[33]);
			this.DocCode = int.Parse(this.ShowValues[34]);
			this.DocDate = int.Parse(this.ShowValues[35]);
			this.DocTel = int.Parse(this.ShowValues[36]);
			this.DocAddress = int.Parse(this.ShowValues[37]);
			this.DocAccountName = int.Parse(this.ShowValues[38]);
			this.DocDesc = int.Parse(this.ShowValues[39]);
			this.DocAmountLetter = int.Parse(this.ShowValues[40]);
			this.DocSign = int.Parse(this.ShowValues[41]);
			this.FactorServiceName = int.Parse(this.ShowValues[44]);
			this.FactorServiceCount = int.Parse(this.ShowValues[45]);
			this.FactorServiceFi = int.Parse(this.ShowValues[46]);
			this.PersonCode = int.Parse(this.ShowValues[47]);
			this.PersonFatherName = int.Parse(this.ShowValues[48]);
			this.PersonMelliCode = int.Parse(this.ShowValues[49]);
			this.PersonShSh = int.Parse(this.ShowValues[50]);
			this.PersonJob = int.Parse(this.ShowValues[51]);
			this.PersonPic = int.Parse(this.ShowValues[52]);
			this.PersonAccount = int.Parse(this.ShowValues[53]);
			this.PersonCard = int.Parse(this.ShowValues[54]);
			this.PersonBank = int.Parse(this.ShowValues[55]);
			this.WorkInc = int.Parse(this.ShowValues[56]);
			this.WorkDec = int.Parse(this.ShowValues[57]);
			this.WorkHoliday = int.Parse(this.ShowValues[58]);
			this.WorkAbsence = int.Parse(this.ShowValues[59]);
			this.WorkMission = int.Parse(this.ShowValues[60]);
			this.WorkVacation = int.Parse(this.ShowValues[61]);
			this.WorkVacationYear = int.Parse(this.ShowValues[62]);
			this.WorkVacationRemained = int.Parse(this.ShowValues[63]);
			this.LoanRemained = int.Parse(this.ShowValues[64]);
			this.NumberLanguage = int.Parse(this.ShowValues[65]);
			this.DateLanguage = int.Parse(this.ShowValues[66]);
			this.PaperSize = int.Parse(this.ShowValues[67]);
			this.ShowMobile = int.Parse(this.ShowValues[68]);
			this.AutoStore = int.Parse(this.ShowValues[69]);
			this.ShowYourProfit = int.Parse(this.ShowValues[70]);
			this.DiscountUnit = int.Parse(this.ShowValues[71]);
			this.ShopPrice = int.Parse(this.ShowValues[72]);
			this.FactorA4 = int.Parse(this.ShowValues[73]);
			this.FactorA5 = int.Parse(this.ShowValues[74]);
			this.FactorRoll = int.Parse(this.ShowValues[75]);
			this.FactorRasmi = int.Parse(this.ShowValues[76]);
			this.ToolbarImageSize = int.Parse(this.ShowValues[77]);
			this.MainToolbarImageSize = int.Parse(this.ShowValues[78]);
			this.EnterDateLanguage = int.Parse(this.ShowValues[79]);
			this.FactorMobile = int.Parse(this.ShowValues[80]);
			this.FactorFinance = int.Parse(this.ShowValues[81]);
			this.FactorFinanceDebtor = int.Parse(this.ShowValues[82]);
			this.ProductAmountError = int.Parse(this.ShowValues[83]);
			this.PrintDateColor = int.Parse(this.ShowValues[84]);
			this.ShowPercent = int.Parse(this.ShowValues[85]);
			this.PersonSeparation = int.Parse(this.ShowValues[86]);
			this.SimilarProduct = int.Parse(this.ShowValues[87]);
			this.PersonCount = int.Parse(this.ShowValues[88]);
			this.PreDebtor = int.Parse(this.ShowValues[89]);
			this.AutoSizeList = int.Parse(this.ShowValues[90]);
			this.FactorPrint = int.Parse(this.ShowValues[91]);
			this.TpUID = int.Parse(this.ShowValues[92]);
		}

		/// <summary>
		/// Writes ShowValues back by concatenating each entry followed by a separator string from
		/// the table, including after the last entry. It then closes the connection and calls Read,
		/// so every field, including the int flags, is refreshed from what was stored. Changes made
		/// to the int fields without updating ShowValues are lost by that reload.
		/// </summary>
		public void SaveValues()
		{
			Utils.OpenConnection();
			string text = "";
			// ShowValues must already be set by a previous Read, or this loop throws
			// NullReferenceException.
			string[] showValues = this.ShowValues;
			for (int i = 0; i < showValues.Length; i++)
			{
				string text2 = showValues[i];
				text = text + text2 + Resources2.StringTable.Lookup(2044680029 ^ 2044678329);
			}
			// The command text is a table prefix, the joined values and a table suffix. The values
			// are spliced into the text, not passed as parameters.
			App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(unchecked(-(1441010648)) ^ -1441010750) + text + Resources2.StringTable.Lookup(-929966925 ^ -929751141));
			App.Database.DatabaseHelper.MainConnection.Close();
			// Read reopens the connection itself through Utils.OpenConnection, so closing first is
			// required for it to start from a known state.
			this.Read();
		}

		/// <summary>
		/// Builds the show-flag string from the current int fields rather than from ShowValues, so
		/// edits made directly to those fields are what gets stored. Unlike SaveValues, it does not
		/// call Read, so ShowValues keeps its old contents until the next load.
		/// </summary>
		public void Save()
		{
			Utils.OpenConnection();
			// Field values and separator strings from the table alternate in one string.Concat
			// array, so adding a field means inserting both a separator and the value at the
			// matching position.
			string text = unchecked(string.Concat(new string[]
			{
				this.Logo.ToString(),
				Resources2.StringTable.Lookup(964503126 ^ 964501938),
				this.Name.ToString(),
				Resources2.StringTable.Lookup(285853393 ^ 285851957),
				this.Tel.ToString(),
				Resources2.StringTable.Lookup(-1292197393 ^ -1292196341),
				this.Address.ToString(),
				Resources2.StringTable.Lookup(1360857649 ^ 1360858581),
				this.FactorGroup.ToString(),
				Resources2.StringTable.Lookup(84131511 ^ 84130131),
				this.FactorSubGroup.ToString(),
				Resources2.StringTable.Lookup(-1318176706 + 828981431 ^ -489193711),
				this.FactorSerial.ToString(),
				Resources2.StringTable.Lookup(~1792198824 ^ -1792410619),
				this.PrintDate.ToString(),
				Resources2.StringTable.Lookup(-1568227802 >> 6 ^ -24503012),
				this.FactorProductCode.ToString(),
				Resources2.StringTable.Lookup(-1153347414 ^ -1153345714),
				this.AutoUpdate.ToString(),
				Resources2.StringTable.Lookup(100863754 ^ 100862190),
				this.FactorNumber.ToString(),
				Resources2.StringTable.Lookup(-381975925 >> 4 ^ -23871540),
				this.FactorDate.ToString(),
				Resources2.StringTable.Lookup(691493367 ^ 691494419),
				this.FactorTel.ToString(),
				Resources2.StringTable.Lookup(350225000 ^ 350225804),
				this.FactorAddress.ToString(),
				Resources2.StringTable.Lookup(1360857649 ^ 1360858581),
				this.FactorRow.ToString(),
				Resources2.StringTable.Lookup(2044680029 ^ 2044678329),
				this.FactorUnit.ToString(),
				Resources2.StringTable.Lookup(1981910893 ^ -457746420 ^ -1835609979),
				this.FactorCount.ToString(),
				Resources2.StringTable.Lookup(1760833562 ^ 1760835582),
				this.FactorAmountFi.ToString(),
				Resources2.StringTable.Lookup(-(576519863) ^ -576518483),
				this.FactorAmountLetter.ToString(),
				Resources2.StringTable.Lookup(-1417658908 ^ 1732791139 ^ -859279005),
				this.FactorDebtor.ToString(),
				Resources2.StringTable.Lookup(100863754 ^ 100862190),
				this.FactorDebtorLetter.ToString(),
				Resources2.StringTable.Lookup(-1785684659 + -486603352 ^ 2022679825),
				this.FactorDesc.ToString(),
				Resources2.StringTable.Lookup(950988412 ^ 950987160),
				this.FactorDeliveryLoc.ToString(),
				Resources2.StringTable.Lookup(1552689959 ^ 1552690371),
				this.FactorEarnest.ToString(),
				Resources2.StringTable.Lookup(-1271501576 << 2 ^ -791038972),
				this.FactorEarnestLetter.ToString(),
				Resources2.StringTable.Lookup(896373834 ^ 896373678),
				this.FactorUserFullName.ToString(),
				Resources2.StringTable.Lookup(691493367 ^ 691494419),
				this.FactorTableName.ToString(),
				Resources2.StringTable.Lookup(1579218386 << 2 ^ 2021904556),
				this.FactorTableNo.ToString(),
				Resources2.StringTable.Lookup(1308560634 ^ 1308560158),
				this.FactorStartTime.ToString(),
				Resources2.StringTable.Lookup(1508667372 ^ 1508665352),
				this.FactorEndTime.ToString(),
				Resources2.StringTable.Lookup(-697939460 + 2087301265 ^ 1389362537),
				this.FactorDuration.ToString(),
				Resources2.StringTable.Lookup(-162893259 ^ -162892335),
				this.FactorSelectGroup.ToString(),
				Resources2.StringTable.Lookup(-381975925 >> 4 ^ -23871540),
				this.FactorSelectSub.ToString(),
				Resources2.StringTable.Lookup(1760833562 ^ 1760835582),
				this.DocCode.ToString(),
				Resources2.StringTable.Lookup(896373834 ^ 896373678),
				this.DocDate.ToString(),
				Resources2.StringTable.Lookup(-1271501576 << 2 ^ -791038972),
				this.DocTel.ToString(),
				Resources2.StringTable.Lookup(1511300783 ^ 1511299403),
				this.DocAddress.ToString(),
				Resources2.StringTable.Lookup(961115649 ^ 961114597),
				this.DocAccountName.ToString(),
				Resources2.StringTable.Lookup(158355826 ^ 158357142),
				this.DocDesc.ToString(),
				Resources2.StringTable.Lookup(-455842963 ^ -455842679),
				this.DocAmountLetter.ToString(),
				Resources2.StringTable.Lookup(1994105257 ^ 1994106445),
				this.DocSign.ToString(),
				Resources2.StringTable.Lookup(1924645028 << 4 ^ 729334044),
				this.FactorServiceName.ToString(),
				Resources2.StringTable.Lookup(-1292197393 ^ -1292196341),
				this.FactorServiceCount.ToString(),
				Resources2.StringTable.Lookup(1797080488 ^ 1797079628),
				this.FactorServiceFi.ToString(),
				Resources2.StringTable.Lookup(-1278185686 ^ -1278187314),
				this.PersonCode.ToString(),
				Resources2.StringTable.Lookup(1250356520 ^ 1250355916),
				this.PersonFatherName.ToString(),
				Resources2.StringTable.Lookup(-492062120 >> 4 ^ -30753727),
				this.PersonMelliCode.ToString(),
				Resources2.StringTable.Lookup(-2113049536 ^ -2113049692),
				this.PersonShSh.ToString(),
				Resources2.StringTable.Lookup(1681624609 ^ 1681623493),
				this.PersonJob.ToString(),
				Resources2.StringTable.Lookup(374314569 ^ 374313389),
				this.PersonPic.ToString(),
				Resources2.StringTable.Lookup(-697939460 + 2087301265 ^ 1389362537),
				this.PersonAccount.ToString(),
				Resources2.StringTable.Lookup(-492062120 >> 4 ^ -30753727),
				this.PersonCard.ToString(),
				Resources2.StringTable.Lookup(-1068713136 ^ -1068712780),
				this.PersonBank.ToString(),
				Resources2.StringTable.Lookup(-549711858 ^ -549709846),
				this.WorkInc.ToString(),
				Resources2.StringTable.Lookup(-1785684659 + -486603352 ^ 2022679825),
				this.WorkDec.ToString(),
				Resources2.StringTable.Lookup(1327501961 ^ 1327502701),
				this.WorkHoliday.ToString(),
				Resources2.StringTable.Lookup(-750728884 ^ 1004412117 ^ -392244611),
				this.WorkAbsence.ToString(),
				Resources2.StringTable.Lookup(47368935 << 5 ^ 1515805444),
				this.WorkMission.ToString(),
				Resources2.StringTable.Lookup(-933272259 << 3 ^ 1123757580),
				this.WorkVacation.ToString(),
				Resources2.StringTable.Lookup(-438520386 ^ -438521254),
				this.WorkVacationYear.ToString(),
				Resources2.StringTable.Lookup(-716389800 + -112435898 ^ -828827526),
				this.WorkVacationRemained.ToString(),
				Resources2.StringTable.Lookup(-1275435421 ^ -1275436665),
				this.LoanRemained.ToString(),
				Resources2.StringTable.Lookup(-1568227802 >> 6 ^ -24503012),
				this.NumberLanguage.ToString(),
				Resources2.StringTable.Lookup(350225000 ^ 350225804),
				this.DateLanguage.ToString(),
				Resources2.StringTable.Lookup(106917611 ^ 106916111),
				this.PaperSize.ToString(),
				Resources2.StringTable.Lookup(-1446505253 ^ -1446505665),
				this.ShowMobile.ToString(),
				Resources2.StringTable.Lookup(-133059626 + -240835125 ^ -373893563),
				this.AutoStore.ToString(),
				Resources2.StringTable.Lookup(834309398 + 624135758 ^ 1458445440),
				this.ShowYourProfit.ToString(),
				Resources2.StringTable.Lookup(1360857649 ^ 1360858581),
				this.DiscountUnit.ToString(),
				Resources2.StringTable.Lookup(1876124041 ^ 1876125293),
				this.ShopPrice.ToString(),
				Resources2.StringTable.Lookup(1721140024 - 1944029627 ^ -222888295),
				this.FactorA4.ToString(),
				Resources2.StringTable.Lookup(-750728884 ^ 1004412117 ^ -392244611),
				this.FactorA5.ToString(),
				Resources2.StringTable.Lookup(-(1693002687) ^ -1693002843),
				this.FactorRoll.ToString(),
				Resources2.StringTable.Lookup(-(1200136604) ^ -1200137856),
				this.FactorRasmi.ToString(),
				Resources2.StringTable.Lookup(-1275435421 ^ -1275436665),
				this.ToolbarImageSize.ToString(),
				Resources2.StringTable.Lookup(1978091090 ^ 1978089910),
				this.MainToolbarImageSize.ToString(),
				Resources2.StringTable.Lookup(-814538896 + -1069752709 ^ -1884292593),
				this.EnterDateLanguage.ToString(),
				Resources2.StringTable.Lookup(-814538896 + -1069752709 ^ -1884292593),
				this.FactorMobile.ToString(),
				Resources2.StringTable.Lookup(374314569 ^ 374313389),
				this.FactorFinance.ToString(),
				Resources2.StringTable.Lookup(-197545311 ^ -197544635),
				this.FactorFinanceDebtor.ToString(),
				Resources2.StringTable.Lookup(1027838609 - -1261341635 ^ -2005788240),
				this.ProductAmountError.ToString(),
				Resources2.StringTable.Lookup(-183091928 >> 3 ^ -22888383),
				this.PrintDateColor.ToString(),
				Resources2.StringTable.Lookup(691493367 ^ 691494419),
				this.ShowPercent.ToString(),
				Resources2.StringTable.Lookup(503590604 ^ 591637966 ^ 1028097254),
				this.PersonSeparation.ToString(),
				Resources2.StringTable.Lookup(-1726218022 ^ -1726216386),
				this.SimilarProduct.ToString(),
				Resources2.StringTable.Lookup(-867829271 + -1308678613 ^ 2118461424),
				this.PersonCount.ToString(),
				Resources2.StringTable.Lookup(-1417658908 ^ 1732791139 ^ -859279005),
				this.PreDebtor.ToString(),
				Resources2.StringTable.Lookup(-1111394284 ^ -1111392272),
				this.AutoSizeList.ToString(),
				Resources2.StringTable.Lookup(-879648677 ^ -199639470 ^ 1065884141),
				this.FactorPrint.ToString(),
				Resources2.StringTable.Lookup(1327501961 ^ 1327502701),
				this.TpUID.ToString()
			}));
			// Appends fifty more copies of a string from the table after the last field value.
			for (int i = 0; i < 50; i++)
			{
				text += Resources2.StringTable.Lookup(-750728884 ^ 1004412117 ^ -392552717);
			}
			// Same spliced prefix, value string and suffix pattern as SaveValues, with different
			// table strings.
			App.Database.DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(~-355483394 ^ 355481835) + text + Resources2.StringTable.Lookup(-1275435421 ^ -1275155125));
			// Closes the connection opened at the start. No reload follows, so the in-memory
			// fields stay as the caller set them.
			App.Database.DatabaseHelper.MainConnection.Close();
		}
	}
}
