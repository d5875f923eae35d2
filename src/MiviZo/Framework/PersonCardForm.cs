/*
 * Loads a saved card layout for one member, shows it in the form's controls, and renders the card
 * as HTML in the embedded browser for preview, printing and PDF export. The layout is a single
 * '#'-separated string in the Reports table, in the Persian or the English column depending on
 * lang. GetReport splits the string into controls and fields, and UpdateReport joins them back in
 * the same order. Toggles, width boxes, row combos, the style combo, fonts, colors and the logo
 * picker each call PresentReport, which runs the Persian or the English builder. Position offsets
 * such as photoTop are read from the string and written back, and no control edits them.
 */
using MiviZo.Properties;
using ValdaLor.Classes;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;
using App.Config;
using App.Database;
using Formatting;
using HtmlExport;
using System;
using System.ComponentModel;
using System.Data.OleDb;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
namespace MiviZo.Framework
{
	/// <summary>
	/// Dialog for designing and printing a member card; one instance serves one member id and one
	/// language.
	/// </summary>
	public class PersonCardForm : LocalForm
	{
		/// <summary>
		/// Member whose card is drawn; PresentReport draws nothing while it is zero or negative,
		/// and it also names the photo file.
		/// </summary>
		private int pid;

		/// <summary>
		/// Selects the database column, the HTML builder, the logo file name and the date format.
		/// </summary>
		private Languages lang;

		private IContainer components;

		private ToolStrip toolStrip1;

		private ToolStripButton btnPrint;

		private ToolStripButton btnPrintPreview;

		private ToolStripButton btnSetup;

		private ToolStripComboBox cmbReport;

		private SplitContainer splitter;

		private PageBrowser webBrowser1;

		private GroupBox gbStyle;

		private CheckBox chkClubName;

		private CheckBox chkPhoto;

		private CheckBox chkLogo;

		private ValdaLor.Controls.NumericTextBox txtExtra1;

		private ValdaLor.Controls.NumericTextBox txtLogoWidth;

		private Label lblLogoWidth;

		private GroupBox gbRows;

		private ValdaLor.Controls.NumericTextBox txtExtra2;

		private ValdaLor.Controls.NumericTextBox txtPhotoWidth;

		private Label lblPhotoWidth;

		private Label lblNameFont;

		private Button btnNameFont;

		private Label lblNameColor;

		private Button btnNameColor;

		private Label lblValueColor;

		private Button btnValueColor;

		private Label lblValueFont;

		private Button btnValueFont;

		private ComboBox cmbRow2;

		private ComboBox cmbRow1;

		private ComboBox cmbRow5;

		private ComboBox cmbRow4;

		private ComboBox cmbRow3;

		private ToolStripSeparator toolStripSeparator1;

		private ToolStripLabel toolStripLabel1;

		private ToolStripButton btnSelectFile;

		private ToolStripButton btnRefresh;

		private ColorDialog cdFore;

		private FontDialog fdEng;

		private Button btnSave;

		private Button btnCancel;

		private CheckBox chkBackground;

		private ValdaLor.Controls.NumericTextBox txtCardHeight;

		private ValdaLor.Controls.NumericTextBox txtCardWidth;

		private Label lblPhotoUnit;

		private Label lblLogoUnit;

		private OpenFileDialog ofdPicture;

		private ToolStripButton btnPdf;

		private SaveFileDialog sfdAddFrame;

		private ToolTip toolTip1;

		private Label lblRow5;

		private Label lblRow4;

		private Label lblRow3;

		private Label lblRow2;

		private Label lblRow1;

		/// <summary>
		/// Font of the club name; the stored layout replaces it in GetReport.
		/// </summary>
		private Font nameFont = new Font("filling2", 12f, FontStyle.Regular);

		/// <summary>
		/// Six hex digits RRGGBB, with no alpha and no '#'; GetReport prefixes "FF" to parse it,
		/// and the HTML builders prefix '#'.
		/// </summary>
		private string nameColor = "FFFF80";

		private Font valueFont = new Font("Antonio", 12f, FontStyle.Bold);

		private string valueColor = "cccccc";

		/// <summary>
		/// Caption positions match the value arrays built in PersianReport and EnglishReport, and
		/// saved layouts store these indexes, so reordering entries changes what existing layouts
		/// show; index 0 is the blank row.
		/// </summary>
		private string[] captionsEng = new string[]
		{
			"",
			"Name",
			"Father name",
			"National code",
			"Card number",
			"Valid until",
			"Registration date",
			"Birth date",
			"ID number",
			"Blood group",
			"Service valid until"
		};

		/// <summary>
		/// Row combos in display order; slot i is card row i+1 and layout field 27+i.
		/// </summary>
		private ComboBox[] cmbCaptions = new ComboBox[5];

		/// <summary>
		/// Pixel offsets for absolutely placed parts, plus unused pass-through values; kept as
		/// strings and inserted straight into CSS.
		/// </summary>
		private string photoTop = "0";

		private string logoTop = "0";

		private string logoSide = "0";

		private string extraSetting1 = "0";

		private string photoSide = "0";

		private string extraSetting2 = "0";

		private string nameSide = "0";

		private string nameTop = "0";

		private string extraSetting3 = "0";

		/// <summary>
		/// Pixel height given to every caption row, including blank ones.
		/// </summary>
		private string rowHeight = "20";

		private string rowMargin = "0";

		private string extraSetting4 = "0";

		/// <summary>
		/// The same caption list fills all five row combos, so every row can show any member
		/// detail; index 0 is an empty entry for a blank row, and each row starts on it, so a
		/// layout saved short leaves the rows it lacks blank.
		/// </summary>
		public PersonCardForm(int pid, Languages lang)
		{
			this.InitializeComponent();
			this.pid = pid;
			this.lang = lang;
			// This order must match the row order, because GetReport and UpdateReport use the
			// array index to pick layout fields 27 to 31.
			this.cmbCaptions[0] = this.cmbRow1;
			this.cmbCaptions[1] = this.cmbRow2;
			this.cmbCaptions[2] = this.cmbRow3;
			this.cmbCaptions[3] = this.cmbRow4;
			this.cmbCaptions[4] = this.cmbRow5;
			for (int i = 0; i < this.cmbCaptions.Length; i++)
			{
				for (int j = 0; j < this.captionsEng.Length; j++)
				{
					this.cmbCaptions[i].Items.Add(this.captionsEng[j]);
				}
				this.cmbCaptions[i].SelectedIndex = 0;
			}
		}

		/// <summary>
		/// The handlers are attached only after GetReport, so filling the controls from the stored
		/// layout does not redraw the card once per control; the single PresentReport at the end
		/// draws it.
		/// </summary>
		private void PersonCard_Load(object sender, EventArgs e)
		{
			Utils.SetPrinterMargin();
			this.GetReport();
			this.cmbReport.SelectedIndexChanged += new EventHandler(this.cmbReport_SelectedIndexChanged);
			this.chkBackground.CheckedChanged += new EventHandler(this.chkOption_CheckedChanged);
			this.chkLogo.CheckedChanged += new EventHandler(this.chkOption_CheckedChanged);
			this.chkPhoto.CheckedChanged += new EventHandler(this.chkOption_CheckedChanged);
			this.chkClubName.CheckedChanged += new EventHandler(this.chkOption_CheckedChanged);
			this.txtLogoWidth.TextChanged += new EventHandler(this.txtWidth_TextChanged);
			this.txtPhotoWidth.TextChanged += new EventHandler(this.txtWidth_TextChanged);
			for (int i = 0; i < this.cmbCaptions.Length; i++)
			{
				this.cmbCaptions[i].SelectedIndexChanged += new EventHandler(this.cmbCaption_SelectedIndexChanged);
			}
			this.PresentReport();
		}

		/// <summary>
		/// Reads the layout row for PageName 'PersonCard' and spreads its '#'-separated fields over
		/// controls and fields: 0 background flag, 1 style index, 2-3 card size in mm, 4-16 logo
		/// and photo settings and the club-name flag, 17-21 name font, color and position, 22-26
		/// value font, color and row sizes, 27-31 row caption indexes.
		/// </summary>
		private void GetReport()
		{
			char[] separator = new char[]
			{
				'#'
			};
			Utils.OpenConnection();
			string cmdText = (this.lang == Languages.Persian) ? "select Report from Reports where PageName='PersonCard'" : "select EngReport as Report from Reports where PageName='PersonCard'";
			OleDbCommand oleDbCommand = new OleDbCommand(cmdText, DatabaseHelper.MainConnection);
			OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
			oleDbDataReader.Read();
			string[] array = oleDbDataReader["Report"].ToString().Split(separator);
			oleDbDataReader.Close();
			DatabaseHelper.MainConnection.Close();
			// Each field is assigned in order, so a short string or a bad number ends the loading
			// at that field. Earlier fields keep the stored values and the rest keep their
			// defaults. For example, 27 fields leave all five rows on the blank caption set in the
			// constructor.
			try
			{
				// Flags are stored as "0" or "1"; any value other than "0" counts as checked.
				this.chkBackground.Checked = (array[0] != "0");
				this.cmbReport.SelectedIndex = int.Parse(array[1]);
				this.txtCardWidth.Text = array[2];
				this.txtCardHeight.Text = array[3];
				this.photoTop = array[4];
				this.logoTop = array[5];
				this.chkLogo.Checked = (array[6] != "0");
				this.txtLogoWidth.Text = array[7];
				this.txtExtra1.Text = array[8];
				this.logoSide = array[9];
				this.extraSetting1 = array[10];
				this.chkPhoto.Checked = (array[11] != "0");
				this.txtPhotoWidth.Text = array[12];
				this.txtExtra2.Text = array[13];
				this.photoSide = array[14];
				this.extraSetting2 = array[15];
				this.chkClubName.Checked = (array[16] != "0");
				this.btnNameFont.Text = array[17];
				// The button text holds the font's string form, and it is what UpdateReport saves,
				// so the text and the parsed Font stay in step.
				this.nameFont = ReceiptBuilder.ParseFont(this.btnNameFont.Text);
				this.nameColor = array[18];
				// Prefixing "FF" makes the color opaque: "FFFF80" becomes FFFFFF80, which parses
				// as the int -128 and gives A=255, R=255, G=255, B=128.
				this.btnNameColor.BackColor = Color.FromArgb(int.Parse("FF" + this.nameColor, NumberStyles.HexNumber));
				this.nameSide = array[19];
				this.nameTop = array[20];
				this.extraSetting3 = array[21];
				this.btnValueFont.Text = array[22];
				this.valueFont = ReceiptBuilder.ParseFont(array[22]);
				this.valueColor = array[23];
				this.btnValueColor.BackColor = Color.FromArgb(int.Parse("FF" + this.valueColor, NumberStyles.HexNumber));
				this.rowHeight = array[24];
				this.rowMargin = array[25];
				this.extraSetting4 = array[26];
				for (int i = 0; i < this.cmbCaptions.Length; i++)
				{
					// Layout fields 27 to 31 give the caption index of rows 1 to 5.
					this.cmbCaptions[i].SelectedIndex = int.Parse(array[27 + i]);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Writes the fields in exactly the order GetReport reads them, so both methods must change
		/// together. Values are joined as they are, so a '#' inside any text would shift every
		/// later field.
		/// </summary>
		private void UpdateReport()
		{
			string text = "";
			if (this.chkBackground.Checked)
			{
				text += "1#";
			}
			else
			{
				text += "0#";
			}
			text = text + this.cmbReport.SelectedIndex.ToString() + "#";
			text = text + this.txtCardWidth.Text + "#";
			text = text + this.txtCardHeight.Text + "#";
			text = text + this.photoTop + "#";
			text = text + this.logoTop + "#";
			if (this.chkLogo.Checked)
			{
				text += "1#";
			}
			else
			{
				text += "0#";
			}
			text = text + this.txtLogoWidth.Text + "#";
			text = text + this.txtExtra1.Text + "#";
			text = text + this.logoSide + "#";
			text = text + this.extraSetting1 + "#";
			if (this.chkPhoto.Checked)
			{
				text += "1#";
			}
			else
			{
				text += "0#";
			}
			text = text + this.txtPhotoWidth.Text + "#";
			text = text + this.txtExtra2.Text + "#";
			text = text + this.photoSide + "#";
			text = text + this.extraSetting2 + "#";
			if (this.chkClubName.Checked)
			{
				text += "1#";
			}
			else
			{
				text += "0#";
			}
			text = text + this.btnNameFont.Text + "#";
			text = text + this.nameColor + "#";
			text = text + this.nameSide + "#";
			text = text + this.nameTop + "#";
			text = text + this.extraSetting3 + "#";
			text = text + this.btnValueFont.Text + "#";
			text = text + this.valueColor + "#";
			text = text + this.rowHeight + "#";
			text = text + this.rowMargin + "#";
			// No trailing '#' here, because each caption index below is prefixed with one;
			// captions 1,3,0,0,0 end the string with "#1#3#0#0#0".
			text += this.extraSetting4;
			for (int i = 0; i < this.cmbCaptions.Length; i++)
			{
				text = text + "#" + this.cmbCaptions[i].SelectedIndex.ToString();
			}
			Utils.OpenConnection();
			string cmdText = (this.lang == Languages.Persian) ? "update Reports set Report=? where PageName='PersonCard'" : "update Reports set EngReport=? where PageName='PersonCard'";
			OleDbCommand oleDbCommand = new OleDbCommand(cmdText, DatabaseHelper.MainConnection);
			// OleDb binds '?' placeholders by position, so the parameter name is not used for
			// matching.
			oleDbCommand.Parameters.AddWithValue("@Report", text);
			oleDbCommand.ExecuteNonQuery();
			DatabaseHelper.MainConnection.Close();
		}

		private void chkOption_CheckedChanged(object sender, EventArgs e)
		{
			this.PresentReport();
		}

		private void cmbCaption_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.PresentReport();
		}

		/// <summary>
		/// Builds inline CSS from a font and a hex color; Antonio 12 bold with "cccccc" gives
		/// "font-family:Antonio;font-size:12pt;font-weight:bold;color:#cccccc;".
		/// </summary>
		public static string GetFontStyle(Font font, string color)
		{
			string text = "font-family:" + font.FontFamily.Name + ";font-size:" + font.Size.ToString() + "pt;";
			if (font.Bold)
			{
				text += "font-weight:bold;";
			}
			if (font.Italic)
			{
				text += "font-style:italic;";
			}
			text = text + "color:#" + color + ";";
			return text;
		}

		/// <summary>
		/// With no valid member the browser keeps whatever it last showed.
		/// </summary>
		private void PresentReport()
		{
			if (this.pid <= 0)
			{
				return;
			}
			if (this.lang == Languages.Persian)
			{
				this.PersianReport();
				return;
			}
			this.EnglishReport();
		}

		/// <summary>
		/// Builds a right-to-left card with Persian calendar dates and Persian digits. The photo is
		/// placed from the right and the logo from the left, and the club name is set at
		/// nameTop/nameSide. The five caption rows flow below these parts.
		/// </summary>
		private void PersianReport()
		{
			string[] array = new string[this.captionsEng.Length];
			string nameText = Utils.DisplayData.NameText;
			Person person = Person.Get(this.pid);
			array[0] = "";
			array[1] = person.Name;
			array[2] = person.Father;
			array[3] = person.NationalCode;
			array[4] = person.Code;
			// Missing dates become empty strings, so the row shows blank.
			array[5] = (person.Validate.HasValue ? DateFormatter.ToPersianDate(person.Validate.Value) : "");
			array[6] = (person.ClubRegDate.HasValue ? DateFormatter.ToPersianDate(person.ClubRegDate.Value) : "");
			array[7] = (person.Birthday.HasValue ? DateFormatter.ToPersianDate(person.Birthday.Value) : "");
			array[8] = person.ShSh;
			array[9] = person.Blood;
			array[10] = "";
			// Index 10 stays empty unless the selected software is Club and the service record has
			// a date.
			if (ClubConfiguration.SelectedSoftware == Constants.Softwares.Club)
			{
				Service current = Service.Get(2, this.pid);
				if (current != null)
				{
					if (current.Validate.HasValue)
					{
						array[10] = DateFormatter.ToPersianDate(current.Validate.Value);
					}
				}
			}
			// Both branches append the style index, so style 3 resolves to PersonCard3.jpg and
			// "Default" to PersonCard0.jpg.
			string text = "PersonCard";
			if (this.cmbReport.SelectedIndex == 0)
			{
				text += "0";
			}
			else
			{
				text += this.cmbReport.SelectedIndex.ToString();
			}
			string text2 = System.IO.Path.Combine(ClubConfiguration.AppDirectory, "Reports", text + ".jpg");
			// An empty path means no background, either because the file is missing or because the
			// option is off.
			if (!System.IO.File.Exists(text2) || !this.chkBackground.Checked)
			{
				text2 = "";
			}
			string text3 = System.IO.Path.Combine(ClubConfiguration.AppDirectory, "Reports", "Logo.jpg");
			if (!System.IO.File.Exists(text3) || !this.chkLogo.Checked)
			{
				text3 = "";
			}
			// Member photos are looked up as <SettingText06>_<pid>.jpg in the Reports folder.
			string text4 = System.IO.Path.Combine(ClubConfiguration.AppDirectory, "Reports", ClubConfiguration.SettingText06 + "_" + this.pid.ToString() + ".jpg");
			if (!System.IO.File.Exists(text4) || !this.chkPhoto.Checked)
			{
				text4 = "";
			}
			string text5 = "<html dir='rtl'><body style='margin:0'>";
			if (text2 != "")
			{
				// The card size comes from the hidden width and height boxes in millimetres, and
				// this div is the positioning parent for the absolute parts.
				text5 = text5 + "<div style='position:relative;width:" + this.txtCardWidth.Text + "mm;height:" + this.txtCardHeight.Text + "mm;background-image:url(file:///" + text2 + ")'>";
			}
			else
			{
				text5 = text5 + "<div style='position:relative;width:" + this.txtCardWidth.Text + "mm;height:" + this.txtCardHeight.Text + "mm'>";
			}
			text5 = text5 + "<div style='position:absolute;top:" + this.photoTop + "px;right:" + this.photoSide + "px'>";
			if (text4 != "")
			{
				// Widths above 180 fall back to 40 pixels, so 200 gives "40" and 90 gives "90".
				string str = (this.txtPhotoWidth.GetValue() > 180.0) ? "40" : this.txtPhotoWidth.GetValue().ToString("0");
				text5 = text5 + "<img width='" + str + "' src='file:///" + text4 + "'>";
			}
			text5 += "</div>";
			text5 = text5 + "<div style='position:absolute;top:" + this.nameTop + "px;";
			text5 = text5 + "right:" + this.nameSide + "px'>";
			if (this.chkClubName.Checked)
			{
				// When the option is off the div is still written, but it is empty.
				text5 = text5 + ReceiptBuilder.FormatColoredFontText(this.nameFont, DateFormatter.ToPersianDigits(nameText), this.nameColor) + "</div>";
			}
			else
			{
				text5 += "</div>";
			}
			// Each row is its own table, so rows stack in normal flow with a fixed height and an
			// inset from the right edge.
			string text6 = "margin-right:" + this.rowMargin + "px;height:" + this.rowHeight + "px";
			for (int i = 0; i < this.cmbCaptions.Length; i++)
			{
				text5 += "<table cellpadding='0' cellspacing='0'>";
				// The combo index selects the value, so index 0 draws an empty row that still
				// takes rowHeight.
				text5 = text5 + "<tr><td><div style='" + text6 + "'>" + ReceiptBuilder.FormatColoredFontText(this.valueFont, DateFormatter.ToPersianDigits(array[this.cmbCaptions[i].SelectedIndex]), this.valueColor) + "</div></td></tr>";
				text5 += "</table>";
			}
			text5 += "<br>";
			text5 = text5 + "<div style='position:absolute;top:" + this.logoTop + "px;left:" + this.logoSide + "px'>";
			string text7 = (this.txtLogoWidth.GetValue() > 180.0) ? "40" : this.txtLogoWidth.GetValue().ToString("0");
			if (text3 != "")
			{
				text5 = text5 + "<img width='" + text7 + "' src='file:///" + text3 + "'>";
			}
			text5 += "</div></div></body></html>";
			// Assigning DocumentText replaces the whole page, so each call redraws from scratch.
			this.webBrowser1.DocumentText = text5;
		}

		/// <summary>
		/// Left-to-right mirror of PersianReport. Dates use the dd/MM/yyyy format, the logo file is
		/// LogoEng.jpg, and digits go through ReplaceNumbers. The logo is placed from the right,
		/// and the photo and name from the left.
		/// </summary>
		private void EnglishReport()
		{
			string[] array = new string[this.captionsEng.Length];
			string nameText = Utils.DisplayData.NameText;
			Person person = Person.Get(this.pid);
			array[0] = "";
			array[1] = person.Name;
			array[2] = person.Father;
			array[3] = person.NationalCode;
			array[4] = person.Code;
			array[5] = (person.Validate.HasValue ? person.Validate.Value.ToString("dd/MM/yyyy") : "");
			array[6] = (person.ClubRegDate.HasValue ? person.ClubRegDate.Value.ToString("dd/MM/yyyy") : "");
			array[7] = (person.Birthday.HasValue ? person.Birthday.Value.ToString("dd/MM/yyyy") : "");
			array[8] = person.ShSh;
			array[9] = person.Blood;
			array[10] = "";
			if (ClubConfiguration.SelectedSoftware == Constants.Softwares.Club)
			{
				Service current = Service.Get(2, this.pid);
				if (current != null)
				{
					if (current.Validate.HasValue)
					{
						array[10] = current.Validate.Value.ToString("dd/MM/yyyy");
					}
				}
			}
			string text = "PersonCard";
			if (this.cmbReport.SelectedIndex == 0)
			{
				text += "0";
			}
			else
			{
				text += this.cmbReport.SelectedIndex.ToString();
			}
			string text2 = System.IO.Path.Combine(ClubConfiguration.AppDirectory, "Reports", text + ".jpg");
			if (!System.IO.File.Exists(text2) || !this.chkBackground.Checked)
			{
				text2 = "";
			}
			// The English card reads its own logo file, which the English branch of
			// btnSelectFile_Click writes.
			string text3 = System.IO.Path.Combine(ClubConfiguration.AppDirectory, "Reports", "LogoEng.jpg");
			if (!System.IO.File.Exists(text3) || !this.chkLogo.Checked)
			{
				text3 = "";
			}
			string text4 = System.IO.Path.Combine(ClubConfiguration.AppDirectory, "Reports", ClubConfiguration.SettingText06 + "_" + this.pid.ToString() + ".jpg");
			if (!System.IO.File.Exists(text4) || !this.chkPhoto.Checked)
			{
				text4 = "";
			}
			string text5 = "<html><body style='margin:0'>";
			if (text2 != "")
			{
				text5 = text5 + "<div style='position:relative;width:" + this.txtCardWidth.Text + "mm;height:" + this.txtCardHeight.Text + "mm;background-image:url(file:///" + text2 + ")'>";
			}
			else
			{
				text5 = text5 + "<div style='position:relative;width:" + this.txtCardWidth.Text + "mm;height:" + this.txtCardHeight.Text + "mm'>";
			}
			text5 = text5 + "<div style='position:absolute;top:" + this.logoTop + "px;right:" + this.logoSide + "px'>";
			// The same over-180 fallback as for the photo; the width is computed even when no logo
			// is drawn.
			string text6 = (this.txtLogoWidth.GetValue() > 180.0) ? "40" : this.txtLogoWidth.GetValue().ToString("0");
			if (text3 != "")
			{
				text5 = text5 + "<img width='" + text6 + "' src='file:///" + text3 + "'>";
			}
			text5 += "</div>";
			text5 = text5 + "<div style='position:absolute;top:" + this.nameTop + "px;";
			text5 = text5 + "left:" + this.nameSide + "px'>";
			if (this.chkClubName.Checked)
			{
				text5 = text5 + ReceiptBuilder.FormatColoredFontText(this.nameFont, DateFormatter.ReplaceNumbers(nameText), this.nameColor) + "</div>";
			}
			else
			{
				text5 += "</div>";
			}
			// The row inset is measured from the left here, mirroring the right-side margin of the
			// Persian card.
			string text7 = "margin-left:" + this.rowMargin + "px;height:" + this.rowHeight + "px";
			for (int i = 0; i < this.cmbCaptions.Length; i++)
			{
				text5 += "<table cellpadding='0' cellspacing='0'>";
				text5 = text5 + "<tr><td><div style='" + text7 + "'>" + ReceiptBuilder.FormatColoredFontText(this.valueFont, DateFormatter.ReplaceNumbers(array[this.cmbCaptions[i].SelectedIndex]), this.valueColor) + "</div></td></tr>";
				text5 += "</table>";
			}
			text5 += "<br>";
			text5 = text5 + "<div style='position:absolute;top:" + this.photoTop + "px;left:" + this.photoSide + "px'>";
			if (text4 != "")
			{
				string str = (this.txtPhotoWidth.GetValue() > 180.0) ? "40" : this.txtPhotoWidth.GetValue().ToString("0");
				text5 = text5 + "<img width='" + str + "' src='file:///" + text4 + "'>";
			}
			text5 += "</div></div></body></html>";
			// The builder ends by replacing the browser's page, just as PersianReport does.
			this.webBrowser1.DocumentText = text5;
		}

		/// <summary>
		/// Printing goes through the browser's own dialogs, so the rendered HTML is what gets
		/// printed.
		/// </summary>
		private void btnPrint_Click(object sender, EventArgs e)
		{
			this.webBrowser1.ShowPrintDialog();
		}

		private void btnPrintPreview_Click(object sender, EventArgs e)
		{
			this.webBrowser1.ShowPrintPreviewDialog();
		}

		private void btnSetup_Click(object sender, EventArgs e)
		{
			this.webBrowser1.ShowPageSetupDialog();
		}

		private void cmbReport_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.PresentReport();
		}

		private void btnRefresh_Click(object sender, EventArgs e)
		{
			this.PresentReport();
		}

		/// <summary>
		/// Closes without saving; edits made since the last Save are lost.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Cancel;
			base.Close();
		}

		/// <summary>
		/// Saves the layout but keeps the form open, so the user can go on printing.
		/// </summary>
		private void btnSave_Click(object sender, EventArgs e)
		{
			this.UpdateReport();
		}

		/// <summary>
		/// The dialog opens on the current button color. For an opaque color,
		/// ToArgb().ToString("X") gives eight digits and Substring(2) drops the alpha: red gives
		/// "FFFF0000", which becomes "FF0000".
		/// </summary>
		private void btnNameColor_Click(object sender, EventArgs e)
		{
			this.cdFore.Color = this.btnNameColor.BackColor;
			if (this.cdFore.ShowDialog() == DialogResult.OK)
			{
				this.btnNameColor.BackColor = this.cdFore.Color;
				this.nameColor = this.cdFore.Color.ToArgb().ToString("X").Substring(2);
				this.PresentReport();
			}
		}

		private void btnValueColor_Click(object sender, EventArgs e)
		{
			this.cdFore.Color = this.btnValueColor.BackColor;
			if (this.cdFore.ShowDialog() == DialogResult.OK)
			{
				this.btnValueColor.BackColor = this.cdFore.Color;
				this.valueColor = this.cdFore.Color.ToArgb().ToString("X").Substring(2);
				this.PresentReport();
			}
		}

		/// <summary>
		/// The same font dialog serves both fonts, so it is seeded with the current font each time.
		/// The converter string goes into the button text that UpdateReport saves.
		/// </summary>
		private void btnNameFont_Click(object sender, EventArgs e)
		{
			this.fdEng.Font = this.nameFont;
			if (this.fdEng.ShowDialog() == DialogResult.OK)
			{
				FontConverter fontConverter = new FontConverter();
				string text = fontConverter.ConvertToString(this.fdEng.Font);
				this.btnNameFont.Text = text;
				this.nameFont = this.fdEng.Font;
				this.PresentReport();
			}
		}

		private void btnValueFont_Click(object sender, EventArgs e)
		{
			this.fdEng.Font = this.valueFont;
			if (this.fdEng.ShowDialog() == DialogResult.OK)
			{
				FontConverter fontConverter = new FontConverter();
				string text = fontConverter.ConvertToString(this.fdEng.Font);
				this.btnValueFont.Text = text;
				this.valueFont = this.fdEng.Font;
				this.PresentReport();
			}
		}

		/// <summary>
		/// Overwrites the shared logo file for the current language, so the change affects every
		/// member's card, not only this one.
		/// </summary>
		private void btnSelectFile_Click(object sender, EventArgs e)
		{
			if (this.ofdPicture.ShowDialog() == DialogResult.OK)
			{
				if (this.lang == Languages.Persian)
				{
					System.IO.File.Copy(this.ofdPicture.FileName, System.IO.Path.Combine(ClubConfiguration.AppDirectory, "Reports", "Logo.jpg"), true);
				}
				else
				{
					System.IO.File.Copy(this.ofdPicture.FileName, System.IO.Path.Combine(ClubConfiguration.AppDirectory, "Reports", "LogoEng.jpg"), true);
				}
				this.PresentReport();
			}
		}

		private void txtWidth_TextChanged(object sender, EventArgs e)
		{
			this.PresentReport();
		}

		/// <summary>
		/// Guards the export when the browser holds no document text, for example when no member
		/// was rendered.
		/// </summary>
		private void btnPdf_Click(object sender, EventArgs e)
		{
			if (this.webBrowser1.DocumentText == "")
			{
				MessageBoxFa.Show("No information found.", "Error", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
				return;
			}
			Utils.ExportPdf(this.webBrowser1);
		}

		/// <summary>
		/// Disposes designer components held in the container along with the form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. It wires the print, preview, setup, refresh, PDF, picture, color, font,
		/// save and cancel buttons, plus the Load event. The toggles, width boxes and combos are
		/// wired later in PersonCard_Load. The style items "Default" and "1" to "5" map to indexes
		/// 0 to 5.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(PersonCardForm));
			this.toolStrip1 = new ToolStrip();
			this.btnPrint = new ToolStripButton();
			this.btnPrintPreview = new ToolStripButton();
			this.btnSetup = new ToolStripButton();
			this.btnRefresh = new ToolStripButton();
			this.btnPdf = new ToolStripButton();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this.toolStripLabel1 = new ToolStripLabel();
			this.cmbReport = new ToolStripComboBox();
			this.btnSelectFile = new ToolStripButton();
			this.splitter = new SplitContainer();
			this.gbStyle = new GroupBox();
			this.lblPhotoUnit = new Label();
			this.lblLogoUnit = new Label();
			this.chkBackground = new CheckBox();
			this.txtCardHeight = new ValdaLor.Controls.NumericTextBox();
			this.txtCardWidth = new ValdaLor.Controls.NumericTextBox();
			this.lblNameColor = new Label();
			this.btnNameColor = new Button();
			this.lblNameFont = new Label();
			this.btnNameFont = new Button();
			this.gbRows = new GroupBox();
			this.lblRow5 = new Label();
			this.lblRow4 = new Label();
			this.lblRow3 = new Label();
			this.lblRow2 = new Label();
			this.lblRow1 = new Label();
			this.cmbRow5 = new ComboBox();
			this.cmbRow4 = new ComboBox();
			this.cmbRow3 = new ComboBox();
			this.cmbRow2 = new ComboBox();
			this.cmbRow1 = new ComboBox();
			this.lblValueColor = new Label();
			this.btnValueColor = new Button();
			this.lblValueFont = new Label();
			this.btnValueFont = new Button();
			this.txtExtra2 = new ValdaLor.Controls.NumericTextBox();
			this.txtPhotoWidth = new ValdaLor.Controls.NumericTextBox();
			this.lblPhotoWidth = new Label();
			this.txtExtra1 = new ValdaLor.Controls.NumericTextBox();
			this.txtLogoWidth = new ValdaLor.Controls.NumericTextBox();
			this.lblLogoWidth = new Label();
			this.chkClubName = new CheckBox();
			this.chkPhoto = new CheckBox();
			this.chkLogo = new CheckBox();
			this.webBrowser1 = new PageBrowser();
			this.cdFore = new ColorDialog();
			this.fdEng = new FontDialog();
			this.btnSave = new Button();
			this.btnCancel = new Button();
			this.ofdPicture = new OpenFileDialog();
			this.sfdAddFrame = new SaveFileDialog();
			this.toolTip1 = new ToolTip(this.components);
			this.toolStrip1.SuspendLayout();
			this.splitter.Panel1.SuspendLayout();
			this.splitter.Panel2.SuspendLayout();
			this.splitter.SuspendLayout();
			this.gbStyle.SuspendLayout();
			this.gbRows.SuspendLayout();
			this.SuspendLayout();
			this.toolStrip1.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.toolStrip1.Items.AddRange(new ToolStripItem[]
			{
				this.btnPrint,
				this.btnPrintPreview,
				this.btnSetup,
				this.btnRefresh,
				this.btnPdf,
				this.toolStripSeparator1,
				this.toolStripLabel1,
				this.cmbReport,
				this.btnSelectFile
			});
			this.toolStrip1.Location = new Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new Size(964, 25);
			this.toolStrip1.TabIndex = 0;
			this.toolStrip1.Text = "toolStrip1";
			this.btnPrint.Image = Resources.Print_16;
			this.btnPrint.ImageTransparentColor = Color.Magenta;
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new Size(49, 22);
			this.btnPrint.Text = "Print";
			this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
			this.btnPrintPreview.Image = Resources.PrintPreview_16;
			this.btnPrintPreview.ImageTransparentColor = Color.Magenta;
			this.btnPrintPreview.Name = "btnPrintPreview";
			this.btnPrintPreview.Size = new Size(87, 22);
			this.btnPrintPreview.Text = "Preview";
			this.btnPrintPreview.Click += new EventHandler(this.btnPrintPreview_Click);
			this.btnSetup.Image = Resources.PrintSetup_16;
			this.btnSetup.ImageTransparentColor = Color.Magenta;
			this.btnSetup.Name = "btnSetup";
			this.btnSetup.Size = new Size(101, 22);
			this.btnSetup.Text = "Print Setup";
			this.btnSetup.Click += new EventHandler(this.btnSetup_Click);
			this.btnRefresh.Image = Resources.Refresh_16;
			this.btnRefresh.ImageTransparentColor = Color.Magenta;
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new Size(99, 22);
			this.btnRefresh.Text = "Refresh";
			this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
			this.btnPdf.Image = Resources.Pdf_16;
			this.btnPdf.ImageTransparentColor = Color.Magenta;
			this.btnPdf.Name = "btnPdf";
			this.btnPdf.Size = new Size(92, 22);
			this.btnPdf.Text = "Create PDF";
			this.btnPdf.Click += new EventHandler(this.btnPdf_Click);
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new Size(6, 25);
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new Size(65, 22);
			this.toolStripLabel1.Text = "Select Style";
			this.cmbReport.AutoSize = false;
			this.cmbReport.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbReport.FlatStyle = FlatStyle.Standard;
			this.cmbReport.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.cmbReport.Items.AddRange(new object[]
			{
				"Default",
				"1",
				"2",
				"3",
				"4",
				"5"
			});
			this.cmbReport.Name = "cmbReport";
			this.cmbReport.Size = new Size(140, 22);
			this.btnSelectFile.Image = Resources.Edit_16;
			this.btnSelectFile.ImageTransparentColor = Color.Magenta;
			this.btnSelectFile.Name = "btnSelectFile";
			this.btnSelectFile.Size = new Size(133, 22);
			this.btnSelectFile.Text = "Select Picture ...";
			this.btnSelectFile.Click += new EventHandler(this.btnSelectFile_Click);
			this.splitter.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.splitter.FixedPanel = FixedPanel.Panel1;
			this.splitter.Location = new Point(0, 25);
			this.splitter.Name = "splitter";
			this.splitter.Panel1.Controls.Add(this.gbStyle);
			this.splitter.Panel1.RightToLeft = RightToLeft.Yes;
			this.splitter.Panel2.Controls.Add(this.webBrowser1);
			this.splitter.Panel2.RightToLeft = RightToLeft.Yes;
			this.splitter.Size = new Size(964, 405);
			this.splitter.SplitterDistance = 300;
			this.splitter.TabIndex = 12;
			this.gbStyle.Controls.Add(this.lblPhotoUnit);
			this.gbStyle.Controls.Add(this.lblLogoUnit);
			this.gbStyle.Controls.Add(this.chkBackground);
			this.gbStyle.Controls.Add(this.txtCardHeight);
			this.gbStyle.Controls.Add(this.txtCardWidth);
			this.gbStyle.Controls.Add(this.lblNameColor);
			this.gbStyle.Controls.Add(this.btnNameColor);
			this.gbStyle.Controls.Add(this.lblNameFont);
			this.gbStyle.Controls.Add(this.btnNameFont);
			this.gbStyle.Controls.Add(this.gbRows);
			this.gbStyle.Controls.Add(this.txtExtra2);
			this.gbStyle.Controls.Add(this.txtPhotoWidth);
			this.gbStyle.Controls.Add(this.lblPhotoWidth);
			this.gbStyle.Controls.Add(this.txtExtra1);
			this.gbStyle.Controls.Add(this.txtLogoWidth);
			this.gbStyle.Controls.Add(this.lblLogoWidth);
			this.gbStyle.Controls.Add(this.chkClubName);
			this.gbStyle.Controls.Add(this.chkPhoto);
			this.gbStyle.Controls.Add(this.chkLogo);
			this.gbStyle.Dock = DockStyle.Fill;
			this.gbStyle.Location = new Point(0, 0);
			this.gbStyle.Name = "gbStyle";
			this.gbStyle.Size = new Size(300, 405);
			this.gbStyle.TabIndex = 1;
			this.gbStyle.TabStop = false;
			this.gbStyle.Text = "Pattern";
			this.lblPhotoUnit.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.lblPhotoUnit.AutoSize = true;
			this.lblPhotoUnit.Location = new Point(35, 89);
			this.lblPhotoUnit.Name = "lblPhotoUnit";
			this.lblPhotoUnit.Size = new Size(40, 13);
			this.lblPhotoUnit.TabIndex = 29;
			this.lblPhotoUnit.Text = "pixel";
			this.lblLogoUnit.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.lblLogoUnit.AutoSize = true;
			this.lblLogoUnit.Location = new Point(35, 62);
			this.lblLogoUnit.Name = "lblLogoUnit";
			this.lblLogoUnit.Size = new Size(40, 13);
			this.lblLogoUnit.TabIndex = 28;
			this.lblLogoUnit.Text = "pixel";
			this.chkBackground.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.chkBackground.AutoSize = true;
			this.chkBackground.Checked = true;
			this.chkBackground.CheckState = CheckState.Checked;
			this.chkBackground.Location = new Point(30, 34);
			this.chkBackground.Name = "chkBackground";
			this.chkBackground.Size = new Size(254, 17);
			this.chkBackground.TabIndex = 1;
			this.chkBackground.Text = "Background image";
			this.chkBackground.UseVisualStyleBackColor = true;
			this.txtCardHeight.AcceptNegative = false;
			this.txtCardHeight.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.txtCardHeight.Format = "F0";
			this.txtCardHeight.HasDecimal = false;
			this.txtCardHeight.Location = new Point(98, 32);
			this.txtCardHeight.MaxLength = 3;
			this.txtCardHeight.Name = "txtCardHeight";
			this.txtCardHeight.RightToLeft = RightToLeft.No;
			this.txtCardHeight.Size = new Size(30, 21);
			this.txtCardHeight.TabIndex = 2;
			this.txtCardHeight.Text = "0";
			this.txtCardHeight.Visible = false;
			this.txtCardWidth.AcceptNegative = false;
			this.txtCardWidth.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.txtCardWidth.Format = "F0";
			this.txtCardWidth.HasDecimal = false;
			this.txtCardWidth.Location = new Point(134, 32);
			this.txtCardWidth.MaxLength = 3;
			this.txtCardWidth.Name = "txtCardWidth";
			this.txtCardWidth.RightToLeft = RightToLeft.No;
			this.txtCardWidth.Size = new Size(30, 21);
			this.txtCardWidth.TabIndex = 1;
			this.txtCardWidth.Text = "0";
			this.txtCardWidth.Visible = false;
			this.lblNameColor.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.lblNameColor.AutoSize = true;
			this.lblNameColor.Location = new Point(151, 147);
			this.lblNameColor.Name = "lblNameColor";
			this.lblNameColor.Size = new Size(29, 13);
			this.lblNameColor.TabIndex = 22;
			this.lblNameColor.Text = "Color";
			this.btnNameColor.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.btnNameColor.BackColor = Color.White;
			this.btnNameColor.Cursor = Cursors.Hand;
			this.btnNameColor.FlatAppearance.BorderColor = Color.Black;
			this.btnNameColor.FlatStyle = FlatStyle.Flat;
			this.btnNameColor.Location = new Point(35, 142);
			this.btnNameColor.Name = "btnNameColor";
			this.btnNameColor.Size = new Size(110, 23);
			this.btnNameColor.TabIndex = 17;
			this.btnNameColor.Tag = "";
			this.btnNameColor.TextAlign = ContentAlignment.MiddleLeft;
			this.btnNameColor.UseVisualStyleBackColor = false;
			this.btnNameColor.Click += new EventHandler(this.btnNameColor_Click);
			this.lblNameFont.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.lblNameFont.AutoSize = true;
			this.lblNameFont.Location = new Point(151, 118);
			this.lblNameFont.Name = "lblNameFont";
			this.lblNameFont.Size = new Size(34, 13);
			this.lblNameFont.TabIndex = 20;
			this.lblNameFont.Text = "Font";
			this.btnNameFont.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.btnNameFont.BackColor = SystemColors.Info;
			this.btnNameFont.Cursor = Cursors.Hand;
			this.btnNameFont.FlatAppearance.BorderColor = Color.Black;
			this.btnNameFont.FlatStyle = FlatStyle.Flat;
			this.btnNameFont.Location = new Point(35, 113);
			this.btnNameFont.Name = "btnNameFont";
			this.btnNameFont.Size = new Size(110, 23);
			this.btnNameFont.TabIndex = 15;
			this.btnNameFont.Tag = "";
			this.btnNameFont.TextAlign = ContentAlignment.MiddleLeft;
			this.btnNameFont.UseVisualStyleBackColor = false;
			this.btnNameFont.Click += new EventHandler(this.btnNameFont_Click);
			this.gbRows.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.gbRows.Controls.Add(this.lblRow5);
			this.gbRows.Controls.Add(this.lblRow4);
			this.gbRows.Controls.Add(this.lblRow3);
			this.gbRows.Controls.Add(this.lblRow2);
			this.gbRows.Controls.Add(this.lblRow1);
			this.gbRows.Controls.Add(this.cmbRow5);
			this.gbRows.Controls.Add(this.cmbRow4);
			this.gbRows.Controls.Add(this.cmbRow3);
			this.gbRows.Controls.Add(this.cmbRow2);
			this.gbRows.Controls.Add(this.cmbRow1);
			this.gbRows.Controls.Add(this.lblValueColor);
			this.gbRows.Controls.Add(this.btnValueColor);
			this.gbRows.Controls.Add(this.lblValueFont);
			this.gbRows.Controls.Add(this.btnValueFont);
			this.gbRows.Location = new Point(3, 171);
			this.gbRows.Name = "gbRows";
			this.gbRows.Size = new Size(294, 226);
			this.gbRows.TabIndex = 18;
			this.gbRows.TabStop = false;
			this.gbRows.Text = "Rows";
			this.lblRow5.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.lblRow5.AutoSize = true;
			this.lblRow5.Location = new Point(146, 193);
			this.lblRow5.Name = "lblRow5";
			this.lblRow5.Size = new Size(60, 13);
			this.lblRow5.TabIndex = 66;
			this.lblRow5.Text = "Fifth row";
			this.lblRow4.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.lblRow4.AutoSize = true;
			this.lblRow4.Location = new Point(146, 166);
			this.lblRow4.Name = "lblRow4";
			this.lblRow4.Size = new Size(65, 13);
			this.lblRow4.TabIndex = 65;
			this.lblRow4.Text = "Fourth row";
			this.lblRow3.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.lblRow3.AutoSize = true;
			this.lblRow3.Location = new Point(146, 137);
			this.lblRow3.Name = "lblRow3";
			this.lblRow3.Size = new Size(61, 13);
			this.lblRow3.TabIndex = 64;
			this.lblRow3.Text = "Third row";
			this.lblRow2.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.lblRow2.AutoSize = true;
			this.lblRow2.Location = new Point(146, 112);
			this.lblRow2.Name = "lblRow2";
			this.lblRow2.Size = new Size(55, 13);
			this.lblRow2.TabIndex = 63;
			this.lblRow2.Text = "Second row";
			this.lblRow1.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.lblRow1.AutoSize = true;
			this.lblRow1.Location = new Point(147, 85);
			this.lblRow1.Name = "lblRow1";
			this.lblRow1.Size = new Size(53, 13);
			this.lblRow1.TabIndex = 62;
			this.lblRow1.Text = "First row";
			this.cmbRow5.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.cmbRow5.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbRow5.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.cmbRow5.FormattingEnabled = true;
			this.cmbRow5.Location = new Point(32, 192);
			this.cmbRow5.Name = "cmbRow5";
			this.cmbRow5.Size = new Size(108, 21);
			this.cmbRow5.TabIndex = 57;
			this.cmbRow4.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.cmbRow4.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbRow4.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.cmbRow4.FormattingEnabled = true;
			this.cmbRow4.Location = new Point(32, 165);
			this.cmbRow4.Name = "cmbRow4";
			this.cmbRow4.Size = new Size(108, 21);
			this.cmbRow4.TabIndex = 49;
			this.cmbRow3.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.cmbRow3.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbRow3.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.cmbRow3.FormattingEnabled = true;
			this.cmbRow3.Location = new Point(32, 138);
			this.cmbRow3.Name = "cmbRow3";
			this.cmbRow3.Size = new Size(108, 21);
			this.cmbRow3.TabIndex = 41;
			this.cmbRow2.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.cmbRow2.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbRow2.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.cmbRow2.FormattingEnabled = true;
			this.cmbRow2.Location = new Point(32, 111);
			this.cmbRow2.Name = "cmbRow2";
			this.cmbRow2.Size = new Size(108, 21);
			this.cmbRow2.TabIndex = 33;
			this.cmbRow1.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.cmbRow1.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbRow1.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.cmbRow1.FormattingEnabled = true;
			this.cmbRow1.Location = new Point(32, 84);
			this.cmbRow1.Name = "cmbRow1";
			this.cmbRow1.Size = new Size(109, 21);
			this.cmbRow1.TabIndex = 7;
			this.lblValueColor.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.lblValueColor.AutoSize = true;
			this.lblValueColor.Location = new Point(147, 58);
			this.lblValueColor.Name = "lblValueColor";
			this.lblValueColor.Size = new Size(29, 13);
			this.lblValueColor.TabIndex = 24;
			this.lblValueColor.Text = "Color";
			this.btnValueColor.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.btnValueColor.BackColor = Color.Black;
			this.btnValueColor.Cursor = Cursors.Hand;
			this.btnValueColor.FlatAppearance.BorderColor = Color.Black;
			this.btnValueColor.FlatStyle = FlatStyle.Flat;
			this.btnValueColor.Location = new Point(32, 55);
			this.btnValueColor.Name = "btnValueColor";
			this.btnValueColor.Size = new Size(109, 23);
			this.btnValueColor.TabIndex = 3;
			this.btnValueColor.Tag = "";
			this.btnValueColor.TextAlign = ContentAlignment.MiddleLeft;
			this.btnValueColor.UseVisualStyleBackColor = false;
			this.btnValueColor.Click += new EventHandler(this.btnValueColor_Click);
			this.lblValueFont.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.lblValueFont.AutoSize = true;
			this.lblValueFont.Location = new Point(147, 29);
			this.lblValueFont.Name = "lblValueFont";
			this.lblValueFont.Size = new Size(34, 13);
			this.lblValueFont.TabIndex = 22;
			this.lblValueFont.Text = "Font";
			this.btnValueFont.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.btnValueFont.BackColor = SystemColors.Info;
			this.btnValueFont.Cursor = Cursors.Hand;
			this.btnValueFont.FlatAppearance.BorderColor = Color.Black;
			this.btnValueFont.FlatStyle = FlatStyle.Flat;
			this.btnValueFont.Location = new Point(32, 26);
			this.btnValueFont.Name = "btnValueFont";
			this.btnValueFont.Size = new Size(110, 23);
			this.btnValueFont.TabIndex = 1;
			this.btnValueFont.Tag = "";
			this.btnValueFont.TextAlign = ContentAlignment.MiddleLeft;
			this.btnValueFont.UseVisualStyleBackColor = false;
			this.btnValueFont.Click += new EventHandler(this.btnValueFont_Click);
			this.txtExtra2.AcceptNegative = false;
			this.txtExtra2.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.txtExtra2.Format = "F0";
			this.txtExtra2.HasDecimal = false;
			this.txtExtra2.Location = new Point(26, 32);
			this.txtExtra2.MaxLength = 3;
			this.txtExtra2.Name = "txtExtra2";
			this.txtExtra2.RightToLeft = RightToLeft.No;
			this.txtExtra2.Size = new Size(30, 21);
			this.txtExtra2.TabIndex = 11;
			this.txtExtra2.Text = "0";
			this.txtExtra2.Visible = false;
			this.txtPhotoWidth.AcceptNegative = false;
			this.txtPhotoWidth.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.txtPhotoWidth.Format = "F0";
			this.txtPhotoWidth.HasDecimal = false;
			this.txtPhotoWidth.Location = new Point(81, 86);
			this.txtPhotoWidth.MaxLength = 3;
			this.txtPhotoWidth.Name = "txtPhotoWidth";
			this.txtPhotoWidth.RightToLeft = RightToLeft.No;
			this.txtPhotoWidth.Size = new Size(64, 21);
			this.txtPhotoWidth.TabIndex = 9;
			this.txtPhotoWidth.Text = "90";
			this.toolTip1.SetToolTip(this.txtPhotoWidth, "Photo width in pixels");
			this.lblPhotoWidth.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.lblPhotoWidth.AutoSize = true;
			this.lblPhotoWidth.Location = new Point(151, 89);
			this.lblPhotoWidth.Name = "lblPhotoWidth";
			this.lblPhotoWidth.Size = new Size(30, 13);
			this.lblPhotoWidth.TabIndex = 13;
			this.lblPhotoWidth.Text = "Width :";
			this.txtExtra1.AcceptNegative = false;
			this.txtExtra1.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.txtExtra1.Format = "F0";
			this.txtExtra1.HasDecimal = false;
			this.txtExtra1.Location = new Point(62, 32);
			this.txtExtra1.MaxLength = 3;
			this.txtExtra1.Name = "txtExtra1";
			this.txtExtra1.RightToLeft = RightToLeft.No;
			this.txtExtra1.Size = new Size(30, 21);
			this.txtExtra1.TabIndex = 5;
			this.txtExtra1.Text = "0";
			this.txtExtra1.Visible = false;
			this.txtLogoWidth.AcceptNegative = false;
			this.txtLogoWidth.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.txtLogoWidth.Format = "F0";
			this.txtLogoWidth.HasDecimal = false;
			this.txtLogoWidth.Location = new Point(81, 59);
			this.txtLogoWidth.MaxLength = 3;
			this.txtLogoWidth.Name = "txtLogoWidth";
			this.txtLogoWidth.RightToLeft = RightToLeft.No;
			this.txtLogoWidth.Size = new Size(64, 21);
			this.txtLogoWidth.TabIndex = 4;
			this.txtLogoWidth.Text = "10";
			this.toolTip1.SetToolTip(this.txtLogoWidth, "Logo width in pixels");
			this.lblLogoWidth.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.lblLogoWidth.AutoSize = true;
			this.lblLogoWidth.Location = new Point(151, 62);
			this.lblLogoWidth.Name = "lblLogoWidth";
			this.lblLogoWidth.Size = new Size(30, 13);
			this.lblLogoWidth.TabIndex = 9;
			this.lblLogoWidth.Text = "Width :";
			this.chkClubName.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.chkClubName.AutoSize = true;
			this.chkClubName.Checked = true;
			this.chkClubName.CheckState = CheckState.Checked;
			this.chkClubName.Location = new Point(200, 117);
			this.chkClubName.Name = "chkClubName";
			this.chkClubName.Size = new Size(85, 17);
			this.chkClubName.TabIndex = 13;
			this.chkClubName.Text = "Club name";
			this.chkClubName.UseVisualStyleBackColor = true;
			this.chkPhoto.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.chkPhoto.AutoSize = true;
			this.chkPhoto.Checked = true;
			this.chkPhoto.CheckState = CheckState.Checked;
			this.chkPhoto.Location = new Point(191, 88);
			this.chkPhoto.Name = "chkPhoto";
			this.chkPhoto.Size = new Size(94, 17);
			this.chkPhoto.TabIndex = 7;
			this.chkPhoto.Text = "Member photo";
			this.chkPhoto.UseVisualStyleBackColor = true;
			this.chkLogo.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.chkLogo.AutoSize = true;
			this.chkLogo.Checked = true;
			this.chkLogo.CheckState = CheckState.Checked;
			this.chkLogo.Location = new Point(240, 61);
			this.chkLogo.Name = "chkLogo";
			this.chkLogo.Size = new Size(44, 17);
			this.chkLogo.TabIndex = 3;
			this.chkLogo.Text = "Logo";
			this.chkLogo.UseVisualStyleBackColor = true;
			this.webBrowser1.Dock = DockStyle.Fill;
			this.webBrowser1.Location = new Point(0, 0);
			this.webBrowser1.MinimumSize = new Size(20, 20);
			this.webBrowser1.Name = "webBrowser1";
			this.webBrowser1.Size = new Size(660, 405);
			this.webBrowser1.TabIndex = 9;
			this.fdEng.Font = new Font("Antonio", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.fdEng.ShowEffects = false;
			this.btnSave.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.btnSave.Location = new Point(801, 440);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new Size(75, 23);
			this.btnSave.TabIndex = 29;
			this.btnSave.Text = "Save";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new EventHandler(this.btnSave_Click);
			this.btnCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(882, 440);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(75, 23);
			this.btnCancel.TabIndex = 30;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			this.ofdPicture.Filter = "JPG File|*.jpg";
			this.sfdAddFrame.FileName = "-2_1";
			this.sfdAddFrame.Filter = "Image|-_*1.jpg";
			this.AcceptButton = this.btnSave;
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(964, 470);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.splitter);
			this.Controls.Add(this.toolStrip1);
			this.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
			this.MinimumSize = new Size(980, 480);
			this.Name = "PersonCardForm";
			this.Text = "Print card";
			this.Load += new EventHandler(this.PersonCard_Load);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.splitter.Panel1.ResumeLayout(false);
			this.splitter.Panel2.ResumeLayout(false);
			this.splitter.ResumeLayout(false);
			this.gbStyle.ResumeLayout(false);
			this.gbStyle.PerformLayout();
			this.gbRows.ResumeLayout(false);
			this.gbRows.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
