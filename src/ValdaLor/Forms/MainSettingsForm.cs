/*
 * Settings dialog that hosts eight settings user controls on tab pages and builds sample receipt
 * HTML previews for A4, A5 and thermal layouts from the shared DisplayInfo. The constructor builds
 * the controls, stores the requested tab index and reads Info. Load then either initializes the
 * controls with this form or, in local database mode, removes all eight designer tabs; after that
 * it adds the pattern tab, pads the tab captions and selects the stored index. PrintMethod sends a
 * page type to one of two HTML builders. Both builders share BuildHeaderHtml, the sample header,
 * row and total fields, and the digit and date helpers driven by Info's language flags. Closing
 * the form resets the main window background whatever the dialog result.
 */
namespace ValdaLor.Forms;
using App.Config;
using App.Database;
using App.Licensing;
using ValdaLor.Code;
using Formatting;
using HtmlExport;
using Resources2;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

public class MainSettingsForm : LocalForm
{
    /// <summary>
    /// Tab to select once Load has finished. It counts tabs as they exist after Load removes and
    /// adds pages, not the designer's original eight.
    /// </summary>
    private int selectedTabIndex;
    private IContainer components;
    private TabControl tabControl;
    private TabPage profileTab;
    private TabPage displayTab;
    private TabPage a4Tab;
    private TabPage a5Tab;
    private TabPage thermalTab;
    private TabPage themeTab;
    private TabPage printTab;
    private TabPage smsTab;
    private SettingsUC.ProfileSettings profileSettings;
    private SettingsUC.DisplaySettings displaySettings;
    private SettingsUC.A4Settings a4Settings;
    private SettingsUC.A5Settings a5Settings;
    private SettingsUC.ThermalSettings thermalSettings;
    private SettingsUC.ThemeSettings themeSettings;
    private SettingsUC.PrintSettings printSettings;
    private SettingsUC.SMSSettings smsSettings;
    /// <summary>
    /// Display and print options read once in the constructor; every preview builder reads fonts,
    /// logo sizes and flags from it. Fonts are sliced by layout: 0–4 for A4, 5–9 for A5, 10–14 for
    /// thermal.
    /// </summary>
    public DisplayInfo Info = new DisplayInfo();
    /// <summary>
    /// Five sample column headings. The last entry is overwritten with currency text on every
    /// preview build, so this array is mutable state shared by both builders. Its length is the
    /// column count used for the title and totals spans.
    /// </summary>
    private string[] sampleHeaders = new string[] { StringTable.Lookup((1406176860 + -389432893) ^ 1016735345), StringTable.Lookup(52893516 ^ 52918732), StringTable.Lookup(1783396402 ^ 1783371424), StringTable.Lookup(858704041 ^ 858696239), StringTable.Lookup(-455842963 ^ -455864887) };
    /// <summary>
    /// Three sample rows of five cells. Columns 3 and 4 are parsed as invariant-culture doubles and
    /// reformatted, so those cells must hold numeric text with a dot separator.
    /// </summary>
    private string[,] sampleRows = new string[,] { { StringTable.Lookup(-879648677 ^ -199639470 ^ 1065906361), StringTable.Lookup(651865786 ^ 651870328), StringTable.Lookup(162344199 ^ 162350035), StringTable.Lookup(1681624609 ^ 1681645767), StringTable.Lookup(1994105257 ^ 1994116949) }, { StringTable.Lookup(47368935 << 5 ^ 1515795442), StringTable.Lookup(1228991782 ^ 1228964354), StringTable.Lookup(1310811713 >> 5 ^ 40985604), StringTable.Lookup(-1720270940 << 5 ^ 785882056), StringTable.Lookup(-1737614412 ^ -1737591576) }, { StringTable.Lookup(-1266819133 << 1 ^ 1761333492), StringTable.Lookup(-1595378260 ^ -687314642 ^ 2011198214), StringTable.Lookup(-1271501576 << 2 ^ -791028618), StringTable.Lookup(1310811713 >> 5 ^ 40985754), StringTable.Lookup(1579218386 << 2 ^ 2021898494) } };
    /// <summary>
    /// Entry 0 is the totals label, and entries 1 and 2 are numeric totals. Non-empty entries after
    /// index 0 are counted to size the label's column span.
    /// </summary>
    private string[] sampleTotals = new string[] { StringTable.Lookup((594742422 - 1196792252) ^ -602071780), StringTable.Lookup(-349265428 >> 1 ^ -174637274), StringTable.Lookup(1579218386 << 2 ^ 2021898390) };
    /// <summary>
    /// Caption of the preview's title row; its digits are localized before output.
    /// </summary>
    private string sampleTitle = StringTable.Lookup(1978091090 ^ 1978083774);

    /// <summary>
    /// The index is only stored here, because the final set of tabs is not known until Load runs.
    /// Info.Read runs after InitializeComponent, so the controls already exist when the data is
    /// loaded.
    /// </summary>
    public MainSettingsForm(int index)
    {
        InitializeComponent();
        selectedTabIndex = index;
        Info.Read();
    }

    private void MainSettingsForm_Load(object sender, EventArgs e)
    {
        // Outside local mode each settings control is initialized. Six of them receive this form,
        // while the print and SMS controls take no argument.
        if (!DatabaseHelper.IsLocalMode)
        {
            profileSettings.Init(this);
            displaySettings.Init(this);
            themeSettings.Init(this);
            a4Settings.Init(this);
            a5Settings.Init(this);
            thermalSettings.Init(this);
            printSettings.Init();
            smsSettings.Init();
        }
        else
        {
            // Each RemoveAt(0) shifts the remaining pages down by one, so these eight calls remove
            // all eight designer tabs in order. If a tab is added to or removed from
            // InitializeComponent, this count must change to match.
            tabControl.Controls.RemoveAt(0);
            tabControl.Controls.RemoveAt(0);
            tabControl.Controls.RemoveAt(0);
            tabControl.Controls.RemoveAt(0);
            tabControl.Controls.RemoveAt(0);
            tabControl.Controls.RemoveAt(0);
            tabControl.Controls.RemoveAt(0);
            tabControl.Controls.RemoveAt(0);
        }
        // The pattern tab is added before the padding below, so its caption is padded too.
        ClubConfiguration.AddPatternSettingsTab(tabControl);
        // A caption shorter than 15 characters gets the same lookup string appended once per
        // missing character. For example, a 9-character caption gets six appends. Captions of 15
        // characters or more are left unchanged.
        foreach (TabPage page in tabControl.TabPages)
        {
            if (page.Text.Length < 15)
            {
                for (int i = page.Text.Length; i < 15; i++)
                {
                    page.Text += StringTable.Lookup(~-573373620 ^ 573371061);
                }
            }
        }
        // Selection happens last, so the index refers to whichever tabs survived removal plus the
        // pattern tab.
        tabControl.SelectedIndex = selectedTabIndex;
    }

    private void cancelButton_Click(object sender, EventArgs e)
    {
        // DialogResult is set before Close so that a caller using ShowDialog sees Cancel.
        base.DialogResult = DialogResult.Cancel;
        base.Close();
    }

    private void okButton_Click(object sender, EventArgs e)
    {
        // Same as cancel, but the caller sees OK. No settings are saved here; any saving is left
        // to the controls or the caller.
        base.DialogResult = DialogResult.OK;
        base.Close();
    }

    /// <summary>
    /// Formats an amount. When NumberLanguage is 1, ReplaceNumbers is applied and slashes become
    /// dots. Otherwise Persian digits are used and dots become slashes, so the decimal separator
    /// switches with the digit set. Amount cells pass through LocalizeDigits again afterwards.
    /// </summary>
    private string FormatNumber(string value)
    {
        if (Info.NumberLanguage == 1)
        {
            return DateFormatter.ReplaceNumbers(value).Replace('/', '.');
        }
        return DateFormatter.ToPersianDigits(value).Replace('.', '/');
    }

    /// <summary>
    /// Applies the same digit choice as FormatNumber without swapping separators. It is used for
    /// titles, headers, dates, times and the company name and phone text.
    /// </summary>
    private string LocalizeDigits(string value)
    {
        if (Info.NumberLanguage == 1)
        {
            return DateFormatter.ReplaceNumbers(value);
        }
        return DateFormatter.ToPersianDigits(value);
    }

    /// <summary>
    /// When DateLanguage is 1, the date uses a format string from the table; any other value gives
    /// a Persian calendar date. Callers wrap the result in LocalizeDigits.
    /// </summary>
    private string FormatDate(DateTime date)
    {
        if (Info.DateLanguage == 1)
        {
            return date.ToString(StringTable.Lookup(-401431549 ^ -401419257));
        }
        return DateFormatter.ToPersianDate(date);
    }

    /// <summary>
    /// Page 1 gives the A5 preview (font slots 5–9, LogoSizeA5) and page 2 gives the thermal
    /// preview. Any other value, 0 included, falls through to the A4 preview.
    /// </summary>
    public string PrintMethod(int page)
    {
        switch (page)
        {
            case 1:
                return BuildPageHtml(1);

            case 2:
                return BuildThermalHtml();
            default:
                return BuildPageHtml(0);
        }
    }

    /// <summary>
    /// Builds the A4 or A5 preview page. In order it writes the styles, a header block with logo
    /// and contact lines, an optional date line, the sample table with title, headings, rows and
    /// totals, then an optional contact footer and a branding line.
    /// </summary>
    private string BuildPageHtml(int pageType)
    {
        Font[] fonts;
        string pageClass;
        string footerText;
        string logoSize;
        string pageStyle;
        // Only pageType 1 selects the A5 settings; every other value uses the A4 font slice,
        // class, footer text, logo size and page style.
        if (pageType != 1)
        {
            fonts = new Font[] { Info.Fonts[0], Info.Fonts[1], Info.Fonts[2], Info.Fonts[3], Info.Fonts[4] };
            pageClass = StringTable.Lookup(unchecked(2110446498 + 1761194998) ^ -423328930);
            footerText = StringTable.Lookup(-857769538 ^ -857770724);
            logoSize = Info.LogoSizeA4;
            pageStyle = StringTable.Lookup(-1726218022 ^ -1726189370);
        }
        else
        {
            fonts = new Font[] { Info.Fonts[5], Info.Fonts[6], Info.Fonts[7], Info.Fonts[8], Info.Fonts[9] };
            pageClass = StringTable.Lookup(1250356520 ^ 1250353602);
            footerText = StringTable.Lookup(-8126844 ^ -8129956);
            logoSize = Info.LogoSizeA5;
            pageStyle = StringTable.Lookup(-1593856187 << 2 ^ -2080444182);
        }
        // Rewrites the last heading on every call, so the preview always shows the currency
        // currently selected in displaySettings rather than a stale value.
        this.sampleHeaders[this.sampleHeaders.Length - 1] = StringTable.Lookup(-191023619 ^ -1115841486 ^ 1239472617) + this.displaySettings.GetCurrency() + StringTable.Lookup(1810673738 ^ 1810677884);
        int columnCount = this.sampleHeaders.Length;
        // The header block uses the same font slice and logo size as the body, so A4 and A5
        // previews can differ in both.
        string headerHtml = this.BuildHeaderHtml(fonts, logoSize);
        string lineHtml = this.displaySettings.GetLineHtml();
        string cellAttributes = StringTable.Lookup(1482816939 << 5 ^ 205505884);
        string titleAttributes = StringTable.Lookup(651865786 ^ 651878126);
        StringBuilder builder = new StringBuilder();
        builder.Append(StringTable.Lookup(-162893259 ^ -162921895));
        // Entries 0 through 3 are used below, so GetColorsHtml must return at least four strings.
        string[] colorsHtml = this.displaySettings.GetColorsHtml();
        builder.Append(StringTable.Lookup(-122215347 ^ -122202775));
        builder.Append(StringTable.Lookup(1482816939 << 5 ^ 205505624) + colorsHtml[3] + StringTable.Lookup(374314569 ^ 374335425));
        builder.Append(StringTable.Lookup((-1318176706 + 828981431) ^ -489223833) + colorsHtml[2] + StringTable.Lookup((927664226 + -768301629) ^ 159375277));
        builder.Append(StringTable.Lookup(~1658311210 ^ -1658299339) + lineHtml + StringTable.Lookup(1209383756 ^ 1209387716));
        builder.Append(StringTable.Lookup(896373834 ^ 896394972) + colorsHtml[1] + StringTable.Lookup((1721140024 - 1944029627) ^ -222917745));
        builder.Append(StringTable.Lookup((-814538896 + -1069752709) ^ -1884319979) + colorsHtml[0] + StringTable.Lookup(285853393 ^ 285848611));
        builder.Append(StringTable.Lookup(950988412 ^ 950967590));
        // A default colour is used for the date line unless PrintDateColor is 1.
        string dateColor = StringTable.Lookup(906454158 ^ 906434528);
        if (Info.PrintDateColor == 1)
        {
            dateColor = StringTable.Lookup(-1266819133 << 1 ^ 1761332246);
        }
        builder.Append(StringTable.Lookup(-1068713136 ^ -1068709662));
        builder.Append(StringTable.Lookup(-933272259 << 3 ^ 1123769808));
        builder.Append(StringTable.Lookup(-438520386 ^ -438517414) + pageStyle + StringTable.Lookup(52893516 ^ 52913074) + pageClass + StringTable.Lookup(1310811713 >> 5 ^ 40992500) + ClubConfiguration.SettingText04 + StringTable.Lookup(-1060325396 ^ -1060322786));
        builder.Append(StringTable.Lookup(-707680340 ^ -707669626) + headerHtml + StringTable.Lookup(100863754 ^ 100891008));
        builder.Append(StringTable.Lookup((1406176860 + -389432893) ^ 1016741115) + pageStyle + StringTable.Lookup(1978091090 ^ 1978086060) + pageClass + StringTable.Lookup(158355826 ^ 158345194) + dateColor + StringTable.Lookup(1783396402 ^ 1783369366));
        // Date and time are printed only when PrintDate is 2. In this layout the date comes before
        // the time, while the thermal layout reverses that order.
        if (Info.PrintDate == 2)
        {
            builder.Append(StringTable.Lookup(-819155823 ^ -1240794434 ^ 2032541827) + LocalizeDigits(FormatDate(DateTime.Today)) + StringTable.Lookup(-1278185686 ^ -1278207494) + LocalizeDigits(DateTime.Now.ToString(StringTable.Lookup(-85738764 ^ -85734380))));
        }
        builder.Append(StringTable.Lookup(-162893259 ^ -162921281));
        builder.Append(StringTable.Lookup((1406176860 + -389432893) ^ 1016741617));
        // The body font is opened once with fonts[4] and covers the plain data cells below. The
        // title, headings and totals are wrapped separately in fonts[3].
        builder.Append(StringTable.Lookup((1318971171 + -2029881534) ^ -710923927) + ReceiptBuilder.FormatFontOpenTag(fonts[4]) + StringTable.Lookup(158355826 ^ 158344728));
        // The title cell spans columnCount columns, which is 5 with the current headers, so it
        // stretches across the whole table.
        builder.Append(StringTable.Lookup(-1278185686 ^ -1278207910) + columnCount.ToString() + StringTable.Lookup(27563423 ^ 27582985) + titleAttributes + StringTable.Lookup((927664226 + -768301629) ^ 159373647) + ReceiptBuilder.FormatFontText(fonts[3], LocalizeDigits(sampleTitle)) + StringTable.Lookup(2039091161 ^ 2039117895));
        builder.Append(StringTable.Lookup(-846484689 ^ -846472039));
        foreach (string header in this.sampleHeaders)
        {
            builder.Append(StringTable.Lookup(-1266819133 << 1 ^ 1761331268) + cellAttributes + StringTable.Lookup(1147614120 ^ 1147618498) + ReceiptBuilder.FormatFontText(fonts[3], LocalizeDigits(header)) + StringTable.Lookup(1147614120 ^ 1147618594));
        }
        builder.Append(StringTable.Lookup(-1200136604 ^ -1200150102));
        int row = 0;
        // Each row emits every column. Columns 3 and 4 are parsed with the invariant culture so
        // the dotted sample values parse under any system culture. They are then formatted by
        // ToNumberString with false for column 3 and true for column 4, and passed through
        // FormatNumber.
        while (row < this.sampleRows.GetLength(0))
        {
            builder.Append(StringTable.Lookup((1406176860 + -389432893) ^ 1016741801));
            for (int i = 0; i < this.sampleRows.GetLength(1); i++)
            {
                string cell = this.sampleRows[row, i];
                if (i == 3)
                {
                    double amount = double.Parse(this.sampleRows[row, i], CultureInfo.InvariantCulture);
                    cell = this.FormatNumber(Utils.ToNumberString(amount, false, Info));
                }
                else if (i == 4)
                {
                    double amount = double.Parse(this.sampleRows[row, i], CultureInfo.InvariantCulture);
                    cell = this.FormatNumber(Utils.ToNumberString(amount, true, Info));
                }
                builder.Append(StringTable.Lookup((-2078371942 + 773581978) ^ -1304818712) + LocalizeDigits(cell) + StringTable.Lookup(-1545971126 ^ -1545982784));
            }
            builder.Append(StringTable.Lookup(84131511 ^ 84134265));
            row++;
        }
        // The label cell spans the columns not used by filled totals. For example, with 5 columns
        // and entries 1 and 2 filled, filledTotals is 2 and the label spans 3 columns; two total
        // cells follow, making 5 columns in all. If the filled totals reach the column count, the
        // totals row is left out.
        if (this.sampleTotals != null)
        {
            int filledTotals = 0;
            for (int m = 1; m < this.sampleTotals.Length; m++)
            {
                if (this.sampleTotals[m] != "")
                {
                    filledTotals++;
                }
            }
            if ((columnCount - filledTotals) > 0)
            {
                builder.Append(StringTable.Lookup((1318971171 + -2029881534) ^ -710924011) + (columnCount - filledTotals).ToString() + StringTable.Lookup(-1275435421 ^ -1275457035) + cellAttributes + StringTable.Lookup(-381975925 >> 4 ^ -23867582) + ReceiptBuilder.FormatFontText(fonts[3], LocalizeDigits(this.sampleTotals[0])) + StringTable.Lookup(374314569 ^ 374333635));
                for (int n = 1; n < this.sampleTotals.Length; n++)
                {
                    if (this.sampleTotals[n] != "")
                    {
                        string total = this.sampleTotals[n];
                        // Entry 1 is formatted like column 3 (false) and entry 2 like column 4
                        // (true). Any other filled entry would be written as its raw text.
                        if (n == 1)
                        {
                            double amount = double.Parse(this.sampleTotals[n]);
                            total = this.FormatNumber(Utils.ToNumberString(amount, false, Info));
                        }
                        else if (n == 2)
                        {
                            double amount = double.Parse(this.sampleTotals[n]);
                            total = this.FormatNumber(Utils.ToNumberString(amount, true, Info));
                        }
                        builder.Append(StringTable.Lookup(350225000 ^ 350254506) + cellAttributes + StringTable.Lookup(651865786 ^ 651876816) + ReceiptBuilder.FormatFontText(fonts[3], LocalizeDigits(total)) + StringTable.Lookup(~1022621565 ^ -1022591480));
                    }
                }
                builder.Append(StringTable.Lookup((-814538896 + -1069752709) ^ -1884321243));
            }
        }
        builder.Append(StringTable.Lookup(1209383756 ^ 1209388196));
        // A Tel or Address value of 3 puts that line in the footer, while BuildHeaderHtml handles
        // the value 2 in the header. A single value therefore never appears in both places.
        if ((Info.Tel == 3) || (Info.Address == 3))
        {
            string contactHtml = "";
            if (Info.Tel == 3)
            {
                contactHtml = contactHtml + ReceiptBuilder.FormatFontText(fonts[1], LocalizeDigits(Info.TelText)) + StringTable.Lookup(1209383756 ^ 1209388444);
            }
            if (Info.Address == 3)
            {
                contactHtml = contactHtml + ReceiptBuilder.FormatFontText(fonts[2], Info.AddressText) + StringTable.Lookup(1396360715 ^ 1396355291);
            }
            builder.Append(StringTable.Lookup(-1417658908 ^ 1732791139 ^ -859307653));
            builder.Append(StringTable.Lookup((1406176860 + -389432893) ^ 1016737917) + contactHtml + StringTable.Lookup(1360857649 ^ 1360886971));
            builder.Append(StringTable.Lookup(-183091928 >> 3 ^ -22892213));
        }
        // The branding line takes the page-specific footer text chosen at the top of the method.
        builder.Append(ReceiptBuilder.BuildBrandingLine(footerText));
        builder.Append(StringTable.Lookup(-1359667473 ^ -350270671 ^ 1172967066));
        return builder.ToString();
    }

    /// <summary>
    /// Builds the header block. When Name is 2, Logo values 1 to 5 choose an arrangement: 1 is text
    /// only, 2 puts the logo image before the name, and 3 puts it after the name. Values 4 and 5
    /// wrap the name and logo, in opposite order, in extra markup, with phone and address combined
    /// into one block. A Logo value outside 1–5 returns an empty string. When Name is not 2, the
    /// logo is written unless Logo is 1, followed by the phone and address lines.
    /// </summary>
    private string BuildHeaderHtml(Font[] fonts, string logoSize)
    {
        string html = "";
        if (Info.Name == 2)
        {
            switch (Info.Logo)
            {
                case 1:
                    html = html + ReceiptBuilder.FormatFontText(fonts[0], LocalizeDigits(Info.NameText)) + StringTable.Lookup(-11866580 ^ -11888388);
                    if (Info.Tel == 2)
                    {
                        html = html + ReceiptBuilder.FormatFontText(fonts[1], LocalizeDigits(Info.TelText)) + StringTable.Lookup(1552689959 ^ 1552702967);
                    }
                    if (Info.Address != 2)
                    {
                        break;
                    }
                    html = html + ReceiptBuilder.FormatFontText(fonts[2], Info.AddressText) + StringTable.Lookup(374314569 ^ 374333593);
                    break;

                case 2:
                    // The image markup is built from logoSize and the application directory, so
                    // the logo file is expected relative to that directory.
                    html = string.Concat(new string[] { html, StringTable.Lookup(1147614120 ^ 1147620190), logoSize, StringTable.Lookup(1396360715 ^ 1396358937), ClubConfiguration.AppDirectory, StringTable.Lookup((927664226 + -768301629) ^ 159373069) });
                    html = html + ReceiptBuilder.FormatFontText(fonts[0], LocalizeDigits(Info.NameText)) + StringTable.Lookup(-849624218 << 6 ^ 1458614096);
                    if (Info.Tel == 2)
                    {
                        html = html + ReceiptBuilder.FormatFontText(fonts[1], LocalizeDigits(Info.TelText)) + StringTable.Lookup(-191023619 ^ -1115841486 ^ 1239473951);
                    }
                    if (Info.Address != 2)
                    {
                        break;
                    }
                    html = html + ReceiptBuilder.FormatFontText(fonts[2], Info.AddressText) + StringTable.Lookup((1318971171 + -2029881534) ^ -710924107);
                    break;

                case 3:
                    html = html + ReceiptBuilder.FormatFontText(fonts[0], LocalizeDigits(Info.NameText)) + StringTable.Lookup(-1157458670 ^ -1157438526);
                    html = html + StringTable.Lookup(-1593856187 << 2 ^ -2080455198) + logoSize + StringTable.Lookup(-381975925 >> 4 ^ -23871174) + ClubConfiguration.AppDirectory + StringTable.Lookup(964503126 ^ 964517758);
                    if (Info.Tel == 2)
                    {
                        html = html + ReceiptBuilder.FormatFontText(fonts[1], LocalizeDigits(Info.TelText)) + StringTable.Lookup(100863754 ^ 100891098);
                    }
                    if (Info.Address != 2)
                    {
                        break;
                    }
                    html = html + ReceiptBuilder.FormatFontText(fonts[2], Info.AddressText) + StringTable.Lookup(-113834527 ^ -113806543);
                    break;

                case 4:
                    html = html + StringTable.Lookup(950988412 ^ 950966062);
                    html = html + StringTable.Lookup(unchecked(679281331 + 1639374175) ^ -1976329832) + ReceiptBuilder.FormatFontText(fonts[0], LocalizeDigits(Info.NameText)) + StringTable.Lookup(-1737614412 ^ -1737593538);
                    html = html + StringTable.Lookup(-1196863316 >> 6 ^ -18686114) + logoSize + StringTable.Lookup(961115649 ^ 961089299) + ClubConfiguration.AppDirectory + StringTable.Lookup(52893516 ^ 52915588);
                    html = html + StringTable.Lookup(1981910893 ^ -457746420 ^ -1835622225);
                    // The combined contact block is written only if phone or address is shown. The
                    // separator is added only when both are shown, so a lone line has none.
                    if ((Info.Tel == 2) || (Info.Address == 2))
                    {
                        html = html + StringTable.Lookup(~-355483394 ^ 355485169);
                        if (Info.Tel == 2)
                        {
                            html = html + ReceiptBuilder.FormatFontText(fonts[1], LocalizeDigits(Info.TelText));
                        }
                        if ((Info.Tel == 2) && (Info.Address == 2))
                        {
                            html = html + StringTable.Lookup(-455842963 ^ -455862851);
                        }
                        if (Info.Address == 2)
                        {
                            html = html + ReceiptBuilder.FormatFontText(fonts[2], Info.AddressText);
                        }
                        html = html + StringTable.Lookup((-380506184 - 1210569707) ^ -1591055277);
                    }
                    html = html + StringTable.Lookup(585647274 ^ 585642818);
                    break;

                case 5:
                    // The same as case 4, except that the logo markup comes before the name.
                    html = html + StringTable.Lookup(-1271501576 << 2 ^ -791033166);
                    html = string.Concat(new string[] { html, StringTable.Lookup((1686784721 - 1052356544) ^ 634446007), logoSize, StringTable.Lookup(1807523496 ^ 1807542202), ClubConfiguration.AppDirectory, StringTable.Lookup((2031975690 + -1789757981) ^ 242190373) });
                    html = html + StringTable.Lookup(unchecked(1027838609 - -1261341635) ^ -2005769724) + ReceiptBuilder.FormatFontText(fonts[0], LocalizeDigits(Info.NameText)) + StringTable.Lookup(-349265428 >> 1 ^ -174643588);
                    html = html + StringTable.Lookup(950988412 ^ 950966706);
                    if ((Info.Tel == 2) || (Info.Address == 2))
                    {
                        html = html + StringTable.Lookup(-191023619 ^ -1115841486 ^ 1239470911);
                        if (Info.Tel == 2)
                        {
                            html = html + ReceiptBuilder.FormatFontText(fonts[1], LocalizeDigits(Info.TelText));
                        }
                        if ((Info.Tel == 2) && (Info.Address == 2))
                        {
                            html = html + StringTable.Lookup(1205282887 << 6 ^ -171284720);
                        }
                        if (Info.Address == 2)
                        {
                            html = html + ReceiptBuilder.FormatFontText(fonts[2], Info.AddressText);
                        }
                        html = html + StringTable.Lookup(1250356520 ^ 1250335414);
                    }
                    html = html + StringTable.Lookup(~1792198824 ^ -1792196417);
                    break;
            }
        }
        else
        {
            if (Info.Logo != 1)
            {
                // Without a name line, the logo still appears for every Logo value other than 1.
                html = string.Concat(new string[] { html, StringTable.Lookup((2031975690 + -1789757981) ^ 242190875), logoSize, StringTable.Lookup((594742422 - 1196792252) ^ -602076216), ClubConfiguration.AppDirectory, StringTable.Lookup(-1200136604 ^ -1200150708) });
            }
            if (Info.Tel == 2)
            {
                html = html + ReceiptBuilder.FormatFontText(fonts[1], LocalizeDigits(Info.TelText)) + StringTable.Lookup(-327712997 >> 2 ^ -81942250);
            }
            if (Info.Address == 2)
            {
                html = html + ReceiptBuilder.FormatFontText(fonts[2], Info.AddressText) + StringTable.Lookup((-814538896 + -1069752709) ^ -1884320965);
            }
        }
        return html;
    }

    /// <summary>
    /// Builds the thermal receipt preview in the same table form as BuildPageHtml. It uses a fixed
    /// width and font slice, per-cell font wrapping, and a different order for the date, contact
    /// and closing sections.
    /// </summary>
    private string BuildThermalHtml()
    {
        // FishWidth must be an integer string, or int.Parse throws. For example, "80" becomes 74
        // after the subtraction; that width goes into the markup and into FormatFontWithCount with
        // fonts[4].
        int width = int.Parse(this.Info.FishWidth);
        width -= 6;
        // The thermal layout uses font slots 10–14 and its own logo size.
        Font[] fonts = new Font[] { this.Info.Fonts[10], this.Info.Fonts[11], this.Info.Fonts[12], this.Info.Fonts[13], this.Info.Fonts[14] };
        string pageClass = StringTable.Lookup(106917611 ^ 106914377);
        string logoSize = this.Info.LogoSizeFish;
        this.sampleHeaders[this.sampleHeaders.Length - 1] = StringTable.Lookup((594742422 - 1196792252) ^ -602078468) + this.displaySettings.GetCurrency() + StringTable.Lookup(unchecked(679281331 + 1639374175) ^ -1976332252);
        int columnCount = this.sampleHeaders.Length;
        string headerHtml = this.BuildHeaderHtml(fonts, logoSize);
        string lineHtml = this.displaySettings.GetLineHtml();
        string cellAttributes = StringTable.Lookup(746483386 ^ 746462854);
        string titleAttributes = StringTable.Lookup((-380506184 - 1210569707) ^ -1591055463);
        // Data cells get their own attributes and are each wrapped in fonts[4], because unlike the
        // page layout no single body font tag is opened here.
        string rowCellAttributes = StringTable.Lookup(-455842963 ^ -455860343);
        StringBuilder builder = new StringBuilder();
        builder.Append(StringTable.Lookup(1681624609 ^ 1681653325));
        builder.Append(StringTable.Lookup(-1446505253 ^ -1446484481));
        builder.Append(StringTable.Lookup(1209383756 ^ 1209386928) + lineHtml + StringTable.Lookup(-191023619 ^ -1115841486 ^ 1239472199));
        builder.Append(StringTable.Lookup(1807523496 ^ 1807541104));
        builder.Append(StringTable.Lookup(-1196863316 >> 6 ^ -18687150));
        builder.Append(StringTable.Lookup(1996865144 ^ 1996865588));
        builder.Append(StringTable.Lookup(~-573373620 ^ 573342263));
        builder.Append(StringTable.Lookup(-327712997 >> 2 ^ -81944314));
        builder.Append(StringTable.Lookup((834309398 + 624135758) ^ 1458464176));
        builder.Append(StringTable.Lookup((927664226 + -768301629) ^ 159374719));
        builder.Append(StringTable.Lookup((594742422 - 1196792252) ^ -602078872));
        builder.Append(StringTable.Lookup(-1545971126 ^ -1545982538));
        // The header block is written before the width-bound section, so the logo and name sit at
        // the top of the receipt.
        builder.Append(StringTable.Lookup(1760833562 ^ 1760839216) + headerHtml + StringTable.Lookup((1721140024 - 1944029627) ^ -222916617));
        builder.Append(StringTable.Lookup(-1111394284 ^ -1111421190));
        builder.Append(StringTable.Lookup(-707680340 ^ -707667780) + width.ToString() + StringTable.Lookup(-879648677 ^ -199639470 ^ 1065902393) + ReceiptBuilder.FormatFontWithCount(fonts[4], width) + StringTable.Lookup(unchecked(-1785684659 + -486603352) ^ 2022692255));
        builder.Append(StringTable.Lookup(~1658311210 ^ -1658299739) + columnCount.ToString() + StringTable.Lookup(1552689959 ^ 1552702641) + titleAttributes + StringTable.Lookup((927664226 + -768301629) ^ 159373647) + ReceiptBuilder.FormatFontText(fonts[3], LocalizeDigits(sampleTitle)) + StringTable.Lookup(1579218386 << 2 ^ 2021892310));
        builder.Append(StringTable.Lookup((-2078371942 + 773581978) ^ -1304818814));
        foreach (string header in this.sampleHeaders)
        {
            builder.Append(StringTable.Lookup(unchecked(-1785684659 + -486603352) ^ 2022692151) + cellAttributes + StringTable.Lookup(unchecked(-1785684659 + -486603352) ^ 2022692255) + ReceiptBuilder.FormatFontText(fonts[3], LocalizeDigits(header)) + StringTable.Lookup(-85738764 ^ -85734274));
        }
        builder.Append(StringTable.Lookup(858704041 ^ 858701671));
        int row = 0;
        while (row < this.sampleRows.GetLength(0))
        {
            builder.Append(StringTable.Lookup(1797080488 ^ 1797075486));
            for (int i = 0; i < this.sampleRows.GetLength(1); i++)
            {
                string cell = this.sampleRows[row, i];
                if (i == 3)
                {
                    double amount = double.Parse(this.sampleRows[row, i], CultureInfo.InvariantCulture);
                    cell = this.FormatNumber(Utils.ToNumberString(amount, false, Info));
                }
                else if (i == 4)
                {
                    double amount = double.Parse(this.sampleRows[row, i], CultureInfo.InvariantCulture);
                    cell = this.FormatNumber(Utils.ToNumberString(amount, true, Info));
                }
                builder.Append(StringTable.Lookup(-1720270940 << 5 ^ 785875778) + rowCellAttributes + StringTable.Lookup(162344199 ^ 162355821) + ReceiptBuilder.FormatFontText(fonts[4], LocalizeDigits(cell)) + StringTable.Lookup(746483386 ^ 746461232));
            }
            builder.Append(StringTable.Lookup(162344199 ^ 162355913));
            row++;
        }
        // The totals span is worked out the same way as in BuildPageHtml: the label covers the
        // columns left after the filled totals.
        if (this.sampleTotals != null)
        {
            int filledTotals = 0;
            for (int j = 1; j < this.sampleTotals.Length; j++)
            {
                if (this.sampleTotals[j] != "")
                {
                    filledTotals++;
                }
            }
            if ((columnCount - filledTotals) > 0)
            {
                builder.Append(StringTable.Lookup(-1068713136 ^ -1068708832) + (columnCount - filledTotals).ToString() + StringTable.Lookup((-2078371942 + 773581978) ^ -1304818782) + cellAttributes + StringTable.Lookup(-576519863 ^ -576489949) + ReceiptBuilder.FormatFontText(fonts[3], LocalizeDigits(this.sampleTotals[0])) + StringTable.Lookup(1978091090 ^ 1978085592));
                for (int k = 1; k < this.sampleTotals.Length; k++)
                {
                    if (this.sampleTotals[k] != "")
                    {
                        string total = this.sampleTotals[k];
                        if (k == 1)
                        {
                            double amount = double.Parse(this.sampleTotals[k]);
                            total = this.FormatNumber(Utils.ToNumberString(amount, false, Info));
                        }
                        else if (k == 2)
                        {
                            double amount = double.Parse(this.sampleTotals[k]);
                            total = this.FormatNumber(Utils.ToNumberString(amount, true, Info));
                        }
                        builder.Append(StringTable.Lookup(-1595378260 ^ -687314642 ^ 2011196224) + cellAttributes + StringTable.Lookup((1686784721 - 1052356544) ^ 634449019) + ReceiptBuilder.FormatFontText(fonts[3], LocalizeDigits(total)) + StringTable.Lookup(1511300783 ^ 1511319589));
                    }
                }
                builder.Append(StringTable.Lookup(-85738764 ^ -85734086));
            }
        }
        builder.Append(StringTable.Lookup(896373834 ^ 896394146));
        // Contact lines marked 3 go into a footer block after the totals, as in the page layout.
        if ((this.Info.Tel == 3) || (this.Info.Address == 3))
        {
            string contactHtml = "";
            if (this.Info.Tel == 3)
            {
                contactHtml = contactHtml + ReceiptBuilder.FormatFontText(fonts[1], LocalizeDigits(this.Info.TelText)) + StringTable.Lookup((927664226 + -768301629) ^ 159373557);
            }
            if (this.Info.Address == 3)
            {
                contactHtml = contactHtml + ReceiptBuilder.FormatFontText(fonts[2], this.Info.AddressText) + StringTable.Lookup(1981910893 ^ -457746420 ^ -1835621967);
            }
            builder.Append(StringTable.Lookup(-707680340 ^ -707669936));
            builder.Append(StringTable.Lookup((-133059626 + -240835125) ^ -373905525) + contactHtml + StringTable.Lookup(unchecked(2110446498 + 1761194998) ^ -423298798));
            builder.Append(StringTable.Lookup(1797080488 ^ 1797075782));
        }
        // In the thermal layout the date line comes after the contact footer, with the time before
        // the date. The colour still depends on PrintDateColor.
        if (this.Info.PrintDate == 2)
        {
            string dateColor = StringTable.Lookup(-327712997 >> 2 ^ -81941336);
            if (this.Info.PrintDateColor == 1)
            {
                dateColor = StringTable.Lookup(651865786 ^ 651877674);
            }
            builder.Append(StringTable.Lookup((-716389800 + -112435898) ^ -828808976) + dateColor + StringTable.Lookup(-259600274 << 6 ^ 565470328) + pageClass + StringTable.Lookup(1508667372 ^ 1508700152));
            builder.Append(StringTable.Lookup(-259600274 << 6 ^ 565484458));
            builder.Append(StringTable.Lookup(-492062120 >> 4 ^ -30786713) + LocalizeDigits(DateTime.Now.ToString(StringTable.Lookup(1579218386 << 2 ^ 2021892520))) + StringTable.Lookup(158355826 ^ 158388666) + LocalizeDigits(FormatDate(DateTime.Today)));
            builder.Append(StringTable.Lookup(unchecked(679281331 + 1639374175) ^ -1976321266));
        }
        // The page class and SettingText04 appear at the end of the thermal output, whereas the
        // page layout places them near the top.
        builder.Append(StringTable.Lookup(1797080488 ^ 1797113166) + pageClass + StringTable.Lookup(1327501961 ^ 1327534895));
        builder.Append(StringTable.Lookup(-1278185686 ^ -1278207844));
        builder.Append(StringTable.Lookup((-124909366 + 2041334243) ^ 1916457607) + ClubConfiguration.SettingText04 + StringTable.Lookup(1876124041 ^ 1876104315));
        builder.Append(StringTable.Lookup(585647274 ^ 585642852));
        builder.Append(StringTable.Lookup(1396360715 ^ 1396355555));
        builder.Append(StringTable.Lookup(52893516 ^ 52907016));
        return builder.ToString();
    }

    /// <summary>
    /// Reloads the pattern data and display info before repainting, so the background reflects the
    /// saved settings. The cast requires this form's grandparent to be a MainForm; with no parent
    /// the access throws.
    /// </summary>
    private void ReloadSettingsOnClosed(object sender, FormClosedEventArgs e)
    {
        Pattern.ReadDB();
        Utils.ReadDisplayInfo();
        ((MiviZo.MainForm)base.Parent.Parent).SetBackground();
    }

    /// <summary>
    /// Wired in InitializeComponent, this handler runs on every close, OK or Cancel, and refreshes
    /// the application's main window background.
    /// </summary>
    private void MainSettingsForm_FormClosed(object sender, FormClosedEventArgs e)
    {
        Bootstrapper.MainWindow.SetBackground();
    }

    /// <summary>
    /// The components container is disposed only when disposing is true and it exists, then the
    /// base form cleans up its child controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout. Tabs are added in the order profile, display, theme, A4, A5, thermal,
    /// print, SMS, and the TabControl uses this Controls order, not the TabIndex values, for the
    /// page positions that Load's removals and selectedTabIndex depend on. Layout is suspended
    /// during setup and resumed at the end, and the Load and FormClosed handlers are attached here.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager manager = new ComponentResourceManager(typeof(MainSettingsForm));
        this.tabControl = new TabControl();
        this.profileTab = new TabPage();
        this.profileSettings = new SettingsUC.ProfileSettings();
        this.displayTab = new TabPage();
        this.displaySettings = new SettingsUC.DisplaySettings();
        this.themeTab = new TabPage();
        this.themeSettings = new SettingsUC.ThemeSettings();
        this.a4Tab = new TabPage();
        this.a4Settings = new SettingsUC.A4Settings();
        this.a5Tab = new TabPage();
        this.a5Settings = new SettingsUC.A5Settings();
        this.thermalTab = new TabPage();
        this.thermalSettings = new SettingsUC.ThermalSettings();
        this.printTab = new TabPage();
        this.printSettings = new SettingsUC.PrintSettings();
        this.smsTab = new TabPage();
        this.smsSettings = new SettingsUC.SMSSettings();
        this.tabControl.SuspendLayout();
        this.profileTab.SuspendLayout();
        this.displayTab.SuspendLayout();
        this.themeTab.SuspendLayout();
        this.a4Tab.SuspendLayout();
        this.a5Tab.SuspendLayout();
        this.thermalTab.SuspendLayout();
        this.printTab.SuspendLayout();
        this.smsTab.SuspendLayout();
        base.SuspendLayout();
        this.tabControl.Controls.Add(this.profileTab);
        this.tabControl.Controls.Add(this.displayTab);
        this.tabControl.Controls.Add(this.themeTab);
        this.tabControl.Controls.Add(this.a4Tab);
        this.tabControl.Controls.Add(this.a5Tab);
        this.tabControl.Controls.Add(this.thermalTab);
        this.tabControl.Controls.Add(this.printTab);
        this.tabControl.Controls.Add(this.smsTab);
        this.tabControl.Dock = DockStyle.Fill;
        this.tabControl.Location = new Point(0, 0);
        this.tabControl.Name = StringTable.Lookup((1686784721 - 1052356544) ^ 634433545);
        this.tabControl.RightToLeftLayout = true;
        this.tabControl.SelectedIndex = 0;
        this.tabControl.Size = new Size(0x3b0, 0x209);
        this.tabControl.TabIndex = 0;
        this.profileTab.Controls.Add(this.profileSettings);
        this.profileTab.Location = new Point(4, 0x16);
        this.profileTab.Name = StringTable.Lookup(1810673738 ^ 1810641406);
        this.profileTab.Padding = new Padding(3);
        this.profileTab.Size = new Size(0x3a8, 0x1ef);
        this.profileTab.TabIndex = 0;
        this.profileTab.Text = StringTable.Lookup(1508667372 ^ 1508699684);
        this.profileTab.UseVisualStyleBackColor = true;
        this.profileSettings.Dock = DockStyle.Fill;
        this.profileSettings.Font = new Font(StringTable.Lookup(1327501961 ^ 1327505103), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.profileSettings.Location = new Point(3, 3);
        this.profileSettings.Name = StringTable.Lookup(746483386 ^ 746516320);
        this.profileSettings.RightToLeft = RightToLeft.Yes;
        this.profileSettings.Size = new Size(0x3a2, 0x1e9);
        this.profileSettings.TabIndex = 0;
        this.displayTab.Controls.Add(this.displaySettings);
        this.displayTab.Location = new Point(4, 0x16);
        this.displayTab.Name = StringTable.Lookup(-1278185686 ^ -1278196712);
        this.displayTab.Padding = new Padding(3);
        this.displayTab.Size = new Size(0x3a8, 0x1ef);
        this.displayTab.TabIndex = 1;
        this.displayTab.Text = StringTable.Lookup(~1792198824 ^ -1792210375);
        this.displayTab.UseVisualStyleBackColor = true;
        this.displaySettings.Dock = DockStyle.Fill;
        this.displaySettings.Font = new Font(StringTable.Lookup(1996865144 ^ 1996862014), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.displaySettings.Location = new Point(3, 3);
        this.displaySettings.Name = StringTable.Lookup(1511300783 ^ 1511268177);
        this.displaySettings.RightToLeft = RightToLeft.Yes;
        this.displaySettings.Size = new Size(0x3a2, 0x1e9);
        this.displaySettings.TabIndex = 0;
        this.themeTab.Controls.Add(this.themeSettings);
        this.themeTab.Location = new Point(4, 0x16);
        this.themeTab.Name = StringTable.Lookup((1406176860 + -389432893) ^ 1016751821);
        this.themeTab.Size = new Size(0x3a8, 0x1ef);
        this.themeTab.TabIndex = 5;
        this.themeTab.Text = StringTable.Lookup((-716389800 + -112435898) ^ -828793412);
        this.themeTab.UseVisualStyleBackColor = true;
        this.themeSettings.Dock = DockStyle.Fill;
        this.themeSettings.Font = new Font(StringTable.Lookup(1910004535 << 6 ^ 1981202822), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.themeSettings.Location = new Point(0, 0);
        this.themeSettings.Name = StringTable.Lookup(1924645028 << 4 ^ 729581694);
        this.themeSettings.RightToLeft = RightToLeft.Yes;
        this.themeSettings.Size = new Size(0x3a8, 0x1ef);
        this.themeSettings.TabIndex = 0;
        this.a4Tab.Controls.Add(this.a4Settings);
        this.a4Tab.Location = new Point(4, 0x16);
        this.a4Tab.Name = StringTable.Lookup((1406176860 + -389432893) ^ 1016756363);
        this.a4Tab.Size = new Size(0x3a8, 0x1ef);
        this.a4Tab.TabIndex = 2;
        this.a4Tab.Text = StringTable.Lookup(1396360715 ^ 1396363049);
        this.a4Tab.UseVisualStyleBackColor = true;
        this.a4Settings.Dock = DockStyle.Fill;
        this.a4Settings.Font = new Font(StringTable.Lookup(-1359667473 ^ -350270671 ^ 1172986264), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.a4Settings.Location = new Point(0, 0);
        this.a4Settings.Name = StringTable.Lookup(-549711858 ^ -549678512);
        this.a4Settings.RightToLeft = RightToLeft.Yes;
        this.a4Settings.Size = new Size(0x3a8, 0x1ef);
        this.a4Settings.TabIndex = 0;
        this.a5Tab.Controls.Add(this.a5Settings);
        this.a5Tab.Location = new Point(4, 0x16);
        this.a5Tab.Name = StringTable.Lookup((1406176860 + -389432893) ^ 1016756849);
        this.a5Tab.Size = new Size(0x3a8, 0x1ef);
        this.a5Tab.TabIndex = 3;
        this.a5Tab.Text = StringTable.Lookup(585647274 ^ 585648174);
        this.a5Tab.UseVisualStyleBackColor = true;
        this.a5Settings.Dock = DockStyle.Fill;
        this.a5Settings.Font = new Font(StringTable.Lookup(-1568227802 >> 6 ^ -24504642), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.a5Settings.Location = new Point(0, 0);
        this.a5Settings.Name = StringTable.Lookup(unchecked(-1785684659 + -486603352) ^ 2022645901);
        this.a5Settings.RightToLeft = RightToLeft.Yes;
        this.a5Settings.Size = new Size(0x3a8, 0x1ef);
        this.a5Settings.TabIndex = 0;
        this.thermalTab.Controls.Add(this.thermalSettings);
        this.thermalTab.Location = new Point(4, 0x16);
        this.thermalTab.Name = StringTable.Lookup(-1568227802 >> 6 ^ -24498510);
        this.thermalTab.Size = new Size(0x3a8, 0x1ef);
        this.thermalTab.TabIndex = 4;
        this.thermalTab.Text = StringTable.Lookup(~1792198824 ^ -1792181921);
        this.thermalTab.UseVisualStyleBackColor = true;
        this.thermalSettings.Dock = DockStyle.Fill;
        this.thermalSettings.Font = new Font(StringTable.Lookup(2044680029 ^ 2044680987), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.thermalSettings.Location = new Point(0, 0);
        this.thermalSettings.Name = StringTable.Lookup(-750728884 ^ 1004412117 ^ -392276213);
        this.thermalSettings.RightToLeft = RightToLeft.Yes;
        this.thermalSettings.Size = new Size(0x3a8, 0x1ef);
        this.thermalSettings.TabIndex = 0;
        this.printTab.Controls.Add(this.printSettings);
        this.printTab.Location = new Point(4, 0x16);
        this.printTab.Name = StringTable.Lookup((-1228062940 + 965134725) ^ -262895073);
        this.printTab.Size = new Size(0x3a8, 0x1ef);
        this.printTab.TabIndex = 6;
        this.printTab.Text = StringTable.Lookup(1308560634 ^ 1308593712);
        this.printTab.UseVisualStyleBackColor = true;
        this.printSettings.Dock = DockStyle.Fill;
        this.printSettings.Font = new Font(StringTable.Lookup(-750728884 ^ 1004412117 ^ -392242721), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.printSettings.Location = new Point(0, 0);
        this.printSettings.Name = StringTable.Lookup(-197545311 ^ -197578681);
        this.printSettings.RightToLeft = RightToLeft.Yes;
        this.printSettings.Size = new Size(0x3a8, 0x1ef);
        this.printSettings.TabIndex = 0;
        this.smsTab.Controls.Add(this.smsSettings);
        this.smsTab.Location = new Point(4, 0x16);
        this.smsTab.Name = StringTable.Lookup(162344199 ^ 162377217);
        this.smsTab.Size = new Size(0x3a8, 0x1ef);
        this.smsTab.TabIndex = 7;
        this.smsTab.Text = StringTable.Lookup(1308560634 ^ 1308594144);
        this.smsTab.UseVisualStyleBackColor = true;
        this.smsSettings.Dock = DockStyle.Fill;
        this.smsSettings.Font = new Font(StringTable.Lookup((1406176860 + -389432893) ^ 1016743001), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.smsSettings.Location = new Point(0, 0);
        this.smsSettings.Name = StringTable.Lookup(1205282887 << 6 ^ -171273486);
        this.smsSettings.RightToLeft = RightToLeft.Yes;
        this.smsSettings.Size = new Size(0x3a8, 0x1ef);
        this.smsSettings.TabIndex = 0;
        base.AutoScaleDimensions = new SizeF(6f, 13f);
        base.AutoScaleMode = AutoScaleMode.Font;
        base.ClientSize = new Size(0x3b0, 0x209);
        base.Controls.Add(this.tabControl);
        base.Icon = (Icon) manager.GetObject(StringTable.Lookup(unchecked(679281331 + 1639374175) ^ -1976334888));
        base.Name = StringTable.Lookup(-197545311 ^ -197578257);
        this.Text = StringTable.Lookup(-2113049536 ^ -2113016014);
        base.FormClosed += new FormClosedEventHandler(this.MainSettingsForm_FormClosed);
        base.Load += new EventHandler(this.MainSettingsForm_Load);
        this.tabControl.ResumeLayout(false);
        this.profileTab.ResumeLayout(false);
        this.displayTab.ResumeLayout(false);
        this.themeTab.ResumeLayout(false);
        this.a4Tab.ResumeLayout(false);
        this.a5Tab.ResumeLayout(false);
        this.thermalTab.ResumeLayout(false);
        this.printTab.ResumeLayout(false);
        this.smsTab.ResumeLayout(false);
        base.ResumeLayout(false);
    }
}
