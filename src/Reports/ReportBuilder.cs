/*
 * Builds report page markup as strings: either a chart page or a table page with an optional
 * chart, drawn from caller data and the shared display settings in
 * ValdaLor.Code.Utils.DisplayData. Both public builders first call BuildPageStyle, which picks the
 * A4 or non-A4 font set, width, logo size and branding text and returns the page head. They then
 * append their body, call BuildChartScript only when chart data is non-empty, and append an
 * optional contact footer and the branding line. Nearly every fixed piece of markup is fetched
 * from Resources2.StringTable through a computed integer key and concatenated with values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;

namespace Reports
{
    /// <summary>
    /// Static report builders layered on HtmlExport.ReceiptBuilder, whose contact-block, font and
    /// branding helpers they reuse.
    /// </summary>
    internal class ReportBuilder : HtmlExport.ReceiptBuilder
    {
        /// <summary>
        /// Returns the looked-up string that BuildPageStyle appends between two fixed head
        /// fragments.
        /// </summary>
        private static string GetHeadText()
        {
            return Resources2.StringTable.Lookup(-1568227802 >> 6 ^ -24430808);
        }

        /// <summary>
        /// Returns the shared page head and, through the out parameters, the five fonts and the
        /// branding text the caller needs later. The out values must be used by the caller because
        /// the body and footer formatting depend on the same A4 or non-A4 choice.
        /// </summary>
        public static string BuildPageStyle(bool isA4, out Font[] fonts, out string brandingText)
        {
            ValdaLor.Code.DisplayInfo display = ValdaLor.Code.Utils.DisplayData;
            // A4 pages use display.Fonts[0] to [4]; later code reads fonts[1] for the telephone
            // text, fonts[2] for the address, fonts[3] for titles and cells and fonts[4] for the
            // body open tag.
            fonts = new Font[5];
            fonts[0] = display.Fonts[0];
            fonts[1] = display.Fonts[1];
            fonts[2] = display.Fonts[2];
            fonts[3] = display.Fonts[3];
            fonts[4] = display.Fonts[4];
            string widthText = Resources2.StringTable.Lookup(100863754 ^ 100860876);
            brandingText = Resources2.StringTable.Lookup(106917611 ^ 106914377);
            string logoSize = display.LogoSizeA4;
            string sizeClass = Resources2.StringTable.Lookup(-1196863316 >> 6 ^ -18688674);
            // Non-A4 pages replace every A4 value as a set. Fonts[5] to [9] take slots 0 to 4, so
            // display.Fonts needs at least ten entries. Width, branding, logo size and size class
            // are swapped the same way.
            if (!isA4)
            {
                fonts[0] = display.Fonts[5];
                fonts[1] = display.Fonts[6];
                fonts[2] = display.Fonts[7];
                fonts[3] = display.Fonts[8];
                fonts[4] = display.Fonts[9];
                widthText = Resources2.StringTable.Lookup(unchecked(1686784721 - 1052356544) ^ 634427337);
                brandingText = Resources2.StringTable.Lookup(unchecked(1318971171 + -2029881534) ^ -710913373);
                logoSize = display.LogoSizeA5;
                sizeClass = Resources2.StringTable.Lookup(1552689959 ^ 1552705241);
            }
            // The contact block is built after the size choice, so it gets the fonts and logo size
            // that match the page format.
            string contactBlock = HtmlExport.ReceiptBuilder.BuildContactBlock(fonts, logoSize);
            // The style part is assembled in a fixed order; the colours for even rows, odd rows,
            // lines, header and title are spliced between looked-up fragments.
            StringBuilder html = new StringBuilder();
            html.Append(Resources2.StringTable.Lookup(-349265428 >> 1 ^ -174645094));
            html.Append(Resources2.StringTable.Lookup(-430918399 ^ 750405468 ^ -890600583));
            html.Append(Resources2.StringTable.Lookup(929713610 ^ 929709298) + display.BackColorEven + Resources2.StringTable.Lookup(unchecked(-814538896 + -1069752709) ^ -1884320669));
            html.Append(Resources2.StringTable.Lookup(-8126844 ^ -8155370) + display.BackColorOdd + Resources2.StringTable.Lookup(unchecked(-133059626 + -240835125) ^ -373907415));
            html.Append(Resources2.StringTable.Lookup(100863754 ^ 100892394) + display.Line + Resources2.StringTable.Lookup(-191023619 ^ -1115841486 ^ 1239472199));
            html.Append(Resources2.StringTable.Lookup(~1658311210 ^ -1658254891));
            html.Append(Resources2.StringTable.Lookup(106917611 ^ 106842789));
            html.Append(Resources2.StringTable.Lookup(-819155823 ^ -1240794434 ^ 2032628403));
            html.Append(Resources2.StringTable.Lookup(-1196863316 >> 6 ^ -18687846));
            html.Append(Resources2.StringTable.Lookup(651865786 ^ 651877420) + display.BackColorHeader + Resources2.StringTable.Lookup(1308560634 ^ 1308589576));
            html.Append(Resources2.StringTable.Lookup(-1754510981 ^ -1754436607) + display.BackColorHeader + Resources2.StringTable.Lookup(1228991782 ^ 1228971988));
            html.Append(Resources2.StringTable.Lookup(-1595378260 ^ -687314642 ^ 2011197052) + display.BackColorTitle + Resources2.StringTable.Lookup(1981910893 ^ -457746420 ^ -1835620973));
            html.Append(Resources2.StringTable.Lookup(-381975925 >> 4 ^ -23945734) + display.BackColorTitle + Resources2.StringTable.Lookup(503590604 ^ 591637966 ^ 1028125168));
            html.Append(Resources2.StringTable.Lookup(1807523496 ^ 1807540348));
            html.Append(unchecked(Resources2.StringTable.Lookup(-1318176706 + 828981431 ^ -489267469) + display.BackColorHeader + Resources2.StringTable.Lookup(-1785684659 + -486603352 ^ 2022690823)));
            html.Append(unchecked(Resources2.StringTable.Lookup(1721140024 - 1944029627 ^ -222830777) + display.BackColorTitle + Resources2.StringTable.Lookup(-1228062940 + 965134725 ^ -262899109)));
            html.Append(Resources2.StringTable.Lookup(-929966925 ^ -930024927) + display.BackColorOdd + Resources2.StringTable.Lookup(950988412 ^ 950967438));
            html.Append(Resources2.StringTable.Lookup(1508667372 ^ 1508646070));
            // The date colour defaults to one looked-up value and switches to the other only when
            // PrintDateColor equals 1; any other value keeps the default.
            string dateColor = Resources2.StringTable.Lookup(-1068713136 ^ -1068709826);
            if (display.PrintDateColor == 1)
            {
                dateColor = Resources2.StringTable.Lookup(961115649 ^ 961086865);
            }
            html.Append(Resources2.StringTable.Lookup(964503126 ^ 964604688));
            html.Append(GetHeadText());
            html.Append(Resources2.StringTable.Lookup(unchecked(-124909366 + 2041334243) ^ 1916389229));
            html.Append(Resources2.StringTable.Lookup(1511300783 ^ 1511320215));
            // The first page block combines the size class, the width text and the club's
            // SettingText04 from App.Config.ClubConfiguration.
            html.Append(Resources2.StringTable.Lookup(unchecked(-1228062940 + 965134725) ^ -262898611) + sizeClass + Resources2.StringTable.Lookup(1783396402 ^ 1783368908) + widthText + Resources2.StringTable.Lookup(1783396402 ^ 1783369204) + App.Config.ClubConfiguration.SettingText04 + Resources2.StringTable.Lookup(-1417658908 ^ 1732791139 ^ -859307147));
            html.Append(Resources2.StringTable.Lookup(-1068713136 ^ -1068708486) + contactBlock + Resources2.StringTable.Lookup(-1593856187 << 2 ^ -2080453730));
            // The date block is opened with the same size class and width, plus the chosen date
            // colour, even when no date is printed.
            html.Append(Resources2.StringTable.Lookup(-162893259 ^ -162920751) + sizeClass + Resources2.StringTable.Lookup(-750728884 ^ 1004412117 ^ -392257177) + widthText + Resources2.StringTable.Lookup(691493367 ^ 691482479) + dateColor + Resources2.StringTable.Lookup(1783396402 ^ 1783369366));
            // The date and time are written only when PrintDate equals 2. Today's date goes
            // through FormatDate, the current time through a looked-up DateTime format, and both
            // through Localize.
            if (display.PrintDate == 2)
            {
                html.Append(Resources2.StringTable.Lookup(-430918399 ^ 750405468 ^ -890600207) + Formatting.DateFormatter.Localize(Formatting.DateFormatter.FormatDate(DateTime.Today)) + Resources2.StringTable.Lookup(1511300783 ^ 1511319679) + Formatting.DateFormatter.Localize(DateTime.Now.ToString(Resources2.StringTable.Lookup(~1022621565 ^ -1022591390))));
            }
            html.Append(Resources2.StringTable.Lookup(unchecked(-(1441010648)) ^ -1441031518));
            html.Append(Resources2.StringTable.Lookup(-933272259 << 3 ^ 1123770118));
            return html.ToString();
        }

        /// <summary>
        /// Builds a page holding only the title and, when chartData has entries, a chart section.
        /// headers must be non-null; its count sets the title's column count, and BuildChartScript
        /// also reads headers[1] and headers[2].
        /// </summary>
        public static string BuildChartReport(string title, List<string> headers, List<ValdaLor.Classes.ChartData> chartData, bool isA4, ValdaLor.Classes.Chart.ChartModel model, int period)
        {
            ValdaLor.Code.DisplayInfo display = ValdaLor.Code.Utils.DisplayData;
            string brandingText;
            Font[] fonts;
            StringBuilder html = new StringBuilder();
            // The page head comes first because it also sets fonts and brandingText for the rest
            // of this method.
            html.Append(BuildPageStyle(isA4, out fonts, out brandingText));
            int columnCount = headers.Count;
            html.Append(Resources2.StringTable.Lookup(-85738764 ^ -85733896) + HtmlExport.ReceiptBuilder.FormatFontOpenTag(fonts[4]) + Resources2.StringTable.Lookup(-595408859 >> 2 ^ -148847261));
            // The header count is written into the title markup, so a title over three headers
            // carries the value 3.
            html.Append(Resources2.StringTable.Lookup(-11866580 ^ -11888292) + columnCount.ToString() + Resources2.StringTable.Lookup(-349265428 >> 1 ^ -174799578) + HtmlExport.ReceiptBuilder.FormatFontText(fonts[3], Formatting.DateFormatter.Localize(title)) + Resources2.StringTable.Lookup(2044680029 ^ 2044666051));
            html.Append(Resources2.StringTable.Lookup(unchecked(-(-1396360715)) ^ 1396355555));
            // An empty chartData list skips the chart section entirely; BuildChartScript reads the
            // last element without checking, so this guard keeps it from being called on an empty
            // list.
            if (chartData.Count > 0)
            {
                html.Append(BuildChartScript(headers, chartData, model, period, isA4));
            }
            // Read is called on the shared display object before the Tel and Address checks below.
            // BuildPageStyle had already used its values before this call.
            display.Read();
            // The contact footer appears only when Tel or Address equals 3. If both do, the
            // telephone text comes before the address, each followed by its own looked-up
            // separator.
            if (display.Tel == 3 || display.Address == 3)
            {
                string contactText = "";
                if (display.Tel == 3)
                {
                    contactText = contactText + HtmlExport.ReceiptBuilder.FormatFontText(fonts[1], Formatting.DateFormatter.Localize(display.TelText)) + Resources2.StringTable.Lookup(1760833562 ^ 1760839370);
                }
                if (display.Address == 3)
                {
                    // The address text is formatted with fonts[2] but, unlike the telephone text,
                    // is not passed through Localize.
                    contactText = contactText + HtmlExport.ReceiptBuilder.FormatFontText(fonts[2], display.AddressText) + Resources2.StringTable.Lookup(unchecked(594742422 - 1196792252) ^ -602078198);
                }
                html.Append(Resources2.StringTable.Lookup(106917611 ^ 106895639));
                html.Append(Resources2.StringTable.Lookup(~1792198824 ^ -1792192715) + contactText + Resources2.StringTable.Lookup(1310811713 >> 5 ^ 40992184));
                html.Append(Resources2.StringTable.Lookup(-455842963 ^ -455862909));
            }
            // The branding line uses the brandingText returned by BuildPageStyle, so it matches
            // the A4 or non-A4 format.
            html.Append(HtmlExport.ReceiptBuilder.BuildBrandingLine(brandingText));
            html.Append(Resources2.StringTable.Lookup(-1691478827 >> 4 ^ -105727479));
            return html.ToString();
        }

        /// <summary>
        /// Builds a table page with a title, one header cell per header, the given rows, an
        /// optional totals row, an optional chart and the same footer as BuildChartReport. rows,
        /// headers and chartData are dereferenced, so they must be non-null.
        /// </summary>
        public static string BuildTableReport(string title, List<string> headers, List<string[]> rows, string[] totals, bool isA4, List<ValdaLor.Classes.ChartData> chartData, ValdaLor.Classes.Chart.ChartModel model, int period)
        {
            ValdaLor.Code.DisplayInfo display = ValdaLor.Code.Utils.DisplayData;
            string brandingText;
            Font[] fonts;
            StringBuilder html = new StringBuilder();
            html.Append(BuildPageStyle(isA4, out fonts, out brandingText));
            int columnCount = headers.Count;
            html.Append(Resources2.StringTable.Lookup(unchecked(-716389800 + -112435898) ^ -828807022) + HtmlExport.ReceiptBuilder.FormatFontOpenTag(fonts[4]) + Resources2.StringTable.Lookup(84131511 ^ 84134365));
            html.Append(Resources2.StringTable.Lookup(1910004535 << 6 ^ 1981110318));
            html.Append(Resources2.StringTable.Lookup(-11866580 ^ -11888292) + columnCount.ToString() + Resources2.StringTable.Lookup(-1196863316 >> 6 ^ -18796398) + HtmlExport.ReceiptBuilder.FormatFontText(fonts[3], Formatting.DateFormatter.Localize(title)) + Resources2.StringTable.Lookup(-183091928 >> 3 ^ -22892485));
            html.Append(Resources2.StringTable.Lookup(1910004535 << 6 ^ 1981201014));
            // Each header is localized and set in fonts[3], the same font as the title.
            foreach (string header in headers)
            {
                html.Append(Resources2.StringTable.Lookup(unchecked(-814538896 + -1069752709) ^ -1884525589) + HtmlExport.ReceiptBuilder.FormatFontText(fonts[3], Formatting.DateFormatter.Localize(header)) + Resources2.StringTable.Lookup(-327712997 >> 2 ^ -81942196));
            }
            html.Append(Resources2.StringTable.Lookup(-381975925 >> 4 ^ -23867418));
            html.Append(Resources2.StringTable.Lookup(-1691478827 >> 4 ^ -105810065));
            // The column loop for every row is bounded by rows[0].Length, so each row needs at
            // least as many cells as the first row, or row[i] throws. With no rows, the loop body
            // never runs and rows[0] is not read.
            foreach (string[] row in rows)
            {
                html.Append(Resources2.StringTable.Lookup(-1153347414 ^ -1153358052));
                for (int i = 0; i < rows[0].Length; i++)
                {
                    // A null cell goes through the else branch. A cell containing the looked-up
                    // marker substring is appended as is, with no Localize call and its own
                    // opening fragment. Every other cell is localized.
                    if (row[i] != null && row[i].Contains(Resources2.StringTable.Lookup(1994105257 ^ 1993881503)))
                    {
                        html.Append(Resources2.StringTable.Lookup(unchecked(-1785684659 + -486603352) ^ 2022692137) + row[i] + Resources2.StringTable.Lookup(-327712997 >> 2 ^ -81942196));
                    }
                    else
                    {
                        html.Append(Resources2.StringTable.Lookup(unchecked(-810616042 - 885720818) ^ -1696365576) + Formatting.DateFormatter.Localize(row[i]) + Resources2.StringTable.Lookup(-1153347414 ^ -1153358304));
                    }
                }
                html.Append(Resources2.StringTable.Lookup(-610078298 ^ -610105752));
            }
            // A null totals array skips the totals row. When present, totals[0] is the label and
            // entries from index 1 on are values.
            if (totals != null)
            {
                int filledCount = 0;
                // Counts value entries that are not the empty string; a null entry compares
                // unequal to "" and is counted as filled.
                for (int i = 1; i < totals.Length; i++)
                {
                    if (totals[i] != "")
                    {
                        filledCount++;
                    }
                }
                // The label cell's span is the header count minus the filled values. With five
                // headers and totals {label, "", "", "10", "20"}, filledCount is 2, the label gets
                // 3, and cells "10" and "20" follow. If filledCount reaches the header count, the
                // whole totals row is left out.
                if (columnCount - filledCount > 0)
                {
                    html.Append(Resources2.StringTable.Lookup(1205282887 << 6 ^ -171284816) + (columnCount - filledCount).ToString() + Resources2.StringTable.Lookup(unchecked(1686784721 - 1052356544) ^ 634588503) + HtmlExport.ReceiptBuilder.FormatFontText(fonts[3], Formatting.DateFormatter.Localize(totals[0])) + Resources2.StringTable.Lookup(-933272259 << 3 ^ 1123770210));
                    // This second pass skips the same empty entries, so exactly filledCount value
                    // cells follow the label, each localized and set in fonts[3].
                    for (int i = 1; i < totals.Length; i++)
                    {
                        if (totals[i] != "")
                        {
                            html.Append(Resources2.StringTable.Lookup(-846484689 ^ -846709457) + HtmlExport.ReceiptBuilder.FormatFontText(fonts[3], Formatting.DateFormatter.Localize(totals[i])) + Resources2.StringTable.Lookup(-1446505253 ^ -1446485423));
                        }
                    }
                    html.Append(Resources2.StringTable.Lookup(unchecked(-(576519863)) ^ -576489849));
                }
            }
            // The table is closed before the chart section, so the chart follows the table.
            html.Append(Resources2.StringTable.Lookup(-1271501576 << 2 ^ -791034872));
            if (chartData.Count > 0)
            {
                html.Append(BuildChartScript(headers, chartData, model, period, isA4));
            }
            // As in BuildChartReport, the display data is read again before the contact footer is
            // decided.
            display.Read();
            if (display.Tel == 3 || display.Address == 3)
            {
                string contactText = "";
                if (display.Tel == 3)
                {
                    contactText = contactText + HtmlExport.ReceiptBuilder.FormatFontText(fonts[1], Formatting.DateFormatter.Localize(display.TelText)) + Resources2.StringTable.Lookup(1511300783 ^ 1511319679);
                }
                if (display.Address == 3)
                {
                    contactText = contactText + HtmlExport.ReceiptBuilder.FormatFontText(fonts[2], display.AddressText) + Resources2.StringTable.Lookup(1579218386 << 2 ^ 2021892504);
                }
                html.Append(Resources2.StringTable.Lookup(47368935 << 5 ^ 1515793180));
                html.Append(Resources2.StringTable.Lookup(1760833562 ^ 1760839800) + contactText + Resources2.StringTable.Lookup(84131511 ^ 84133949));
                html.Append(Resources2.StringTable.Lookup(-1261680216 ^ -1261682874));
            }
            html.Append(HtmlExport.ReceiptBuilder.BuildBrandingLine(brandingText));
            html.Append(Resources2.StringTable.Lookup(unchecked(-1228062940 + 965134725) ^ -262908947));
            return html.ToString();
        }

        /// <summary>
        /// Returns a chart section built from three strings: an options fragment, a text style
        /// block and a data table. The chart type name from model is appended last. data must have
        /// at least one entry and headers at least three.
        /// </summary>
        private static string BuildChartScript(List<string> headers, List<ValdaLor.Classes.ChartData> data, ValdaLor.Classes.Chart.ChartModel model, int period, bool isA4)
        {
            // The data table starts with headers[1] and headers[2] as its two column labels;
            // headers[0] is not used here.
            string rows = Resources2.StringTable.Lookup(746483386 ^ 746453214) + headers[1] + Resources2.StringTable.Lookup(1327501961 ^ 1327727847) + headers[2] + Resources2.StringTable.Lookup(-1111394284 ^ -1111298450);
            string options, threeDText, fontText, textStyles, script;
            // period picks each entry's label: 1 date through FormatDate, 2 month through
            // FormatMonth, 3 season through FormatSeason, 4 year, 5 the entry's text. All labels
            // are localized. Any other value leaves only the column labels in the table.
            if (period == 1)
            {
                // Every entry except the last is followed by one looked-up closing string. The
                // last entry is appended after the loop with a different closing string, which
                // ends the data table.
                for (int i = 0; i < data.Count - 1; i++)
                {
                    // Amounts use InvariantCulture, so their text does not depend on the current
                    // culture's number format.
                    rows = string.Concat(unchecked(new string[] { rows, Resources2.StringTable.Lookup(-133059626 + -240835125 ^ -373995737), Formatting.DateFormatter.Localize(Formatting.DateFormatter.FormatDate(data[i].date)), Resources2.StringTable.Lookup(-(576519863) ^ -576677945), data[i].amount.ToString(System.Globalization.CultureInfo.InvariantCulture), Resources2.StringTable.Lookup(84131511 ^ 83896353) }));
                }
                rows = rows + Resources2.StringTable.Lookup(-1153347414 ^ -1153251796) + Formatting.DateFormatter.Localize(Formatting.DateFormatter.FormatDate(data[data.Count - 1].date)) + Resources2.StringTable.Lookup(1327501961 ^ 1327727623) + data[data.Count - 1].amount.ToString(System.Globalization.CultureInfo.InvariantCulture) + Resources2.StringTable.Lookup(-197545311 ^ -197516287);
            }
            else if (period == 2)
            {
                for (int i = 0; i < data.Count - 1; i++)
                {
                    rows = rows + Resources2.StringTable.Lookup(746483386 ^ 746453052) + Formatting.DateFormatter.Localize(Formatting.DateFormatter.FormatMonth(data[i].month)) + Resources2.StringTable.Lookup(unchecked(-697939460 + 2087301265) ^ 1389128707) + data[i].amount.ToString(System.Globalization.CultureInfo.InvariantCulture) + Resources2.StringTable.Lookup(1205282887 << 6 ^ -171341994);
                }
                rows = rows + Resources2.StringTable.Lookup(651865786 ^ 651769916) + Formatting.DateFormatter.Localize(Formatting.DateFormatter.FormatMonth(data[data.Count - 1].month)) + Resources2.StringTable.Lookup(1228991782 ^ 1229159336) + data[data.Count - 1].amount.ToString(System.Globalization.CultureInfo.InvariantCulture) + Resources2.StringTable.Lookup(1924645028 << 4 ^ 729783520);
            }
            else if (period == 3)
            {
                for (int i = 0; i < data.Count - 1; i++)
                {
                    rows = rows + Resources2.StringTable.Lookup(unchecked(-867829271 + -1308678613) ^ 2118563474) + Formatting.DateFormatter.Localize(Formatting.DateFormatter.FormatSeason(data[i].season)) + Resources2.StringTable.Lookup(1876124041 ^ 1875965703) + data[i].amount.ToString(System.Globalization.CultureInfo.InvariantCulture) + Resources2.StringTable.Lookup(-929966925 ^ -929938907);
                }
                rows = rows + Resources2.StringTable.Lookup(162344199 ^ 162446209) + Formatting.DateFormatter.Localize(Formatting.DateFormatter.FormatSeason(data[data.Count - 1].season)) + Resources2.StringTable.Lookup(-2069325192 ^ -2069164810) + data[data.Count - 1].amount.ToString(System.Globalization.CultureInfo.InvariantCulture) + Resources2.StringTable.Lookup(-1417658908 ^ 1732791139 ^ -859054041);
            }
            else if (period == 4)
            {
                for (int i = 0; i < data.Count - 1; i++)
                {
                    rows = rows + Resources2.StringTable.Lookup(-162893259 ^ -162929485) + Formatting.DateFormatter.Localize(data[i].year.ToString()) + Resources2.StringTable.Lookup(unchecked(-1785684659 + -486603352) ^ 2022454395) + data[i].amount.ToString(System.Globalization.CultureInfo.InvariantCulture) + Resources2.StringTable.Lookup(1482816939 << 5 ^ 205267958);
                }
                rows = rows + Resources2.StringTable.Lookup(1981910893 ^ -457746420 ^ -1835712025) + Formatting.DateFormatter.Localize(data[data.Count - 1].year.ToString()) + Resources2.StringTable.Lookup(374314569 ^ 374079687) + data[data.Count - 1].amount.ToString(System.Globalization.CultureInfo.InvariantCulture) + Resources2.StringTable.Lookup(1807523496 ^ 1807681544);
            }
            else if (period == 5)
            {
                for (int i = 0; i < data.Count - 1; i++)
                {
                    rows = rows + Resources2.StringTable.Lookup(-183091928 >> 3 ^ -22982365) + Formatting.DateFormatter.Localize(data[i].text) + Resources2.StringTable.Lookup(1250356520 ^ 1250261926) + data[i].amount.ToString(System.Globalization.CultureInfo.InvariantCulture) + Resources2.StringTable.Lookup(-2069325192 ^ -2069164818);
                }
                rows = rows + Resources2.StringTable.Lookup(-1261680216 ^ -1261445330) + Formatting.DateFormatter.Localize(data[data.Count - 1].text) + Resources2.StringTable.Lookup(1250356520 ^ 1250261926) + data[data.Count - 1].amount.ToString(System.Globalization.CultureInfo.InvariantCulture) + Resources2.StringTable.Lookup(-2113049536 ^ -2112947488);
            }
            // The options fragment is the same fixed lookup for every call.
            options = Resources2.StringTable.Lookup(unchecked(-814538896 + -1069752709) ^ -1884525757);
            threeDText = "";
            // Pie3D sets the 3D style fragment and then becomes Pie, so model.ToString() below
            // yields Pie for both. Every other model keeps its own name and an empty 3D fragment.
            if (model == ValdaLor.Classes.Chart.ChartModel.Pie3D)
            {
                threeDText = Resources2.StringTable.Lookup(1876124041 ^ 1875965755);
                model = ValdaLor.Classes.Chart.ChartModel.Pie;
            }
            // The chart text uses the size and name of display Fonts[4] on A4 and Fonts[9]
            // otherwise, the same fonts BuildPageStyle gives slot 4. Size uses InvariantCulture.
            fontText = Resources2.StringTable.Lookup(1147614120 ^ 1147446630) + ValdaLor.Code.Utils.DisplayData.Fonts[4].Size.ToString(System.Globalization.CultureInfo.InvariantCulture) + Resources2.StringTable.Lookup(unchecked(-(1441010648)) ^ -1441236288) + ValdaLor.Code.Utils.DisplayData.Fonts[4].Name + Resources2.StringTable.Lookup(-492062120 >> 4 ^ -30856029);
            if (!isA4)
            {
                fontText = Resources2.StringTable.Lookup(-707680340 ^ -707645086) + ValdaLor.Code.Utils.DisplayData.Fonts[9].Size.ToString(System.Globalization.CultureInfo.InvariantCulture) + Resources2.StringTable.Lookup(1681624609 ^ 1681397961) + ValdaLor.Code.Utils.DisplayData.Fonts[9].Name + Resources2.StringTable.Lookup(-1266819133 << 1 ^ 1761093760);
            }
            // The same font text is inserted four times, once after each of four looked-up style
            // fragments; the 3D fragment is placed right after the first.
            textStyles = string.Concat(unchecked(new string[] { Resources2.StringTable.Lookup(-191023619 ^ -1115841486 ^ 1239629505), threeDText, Resources2.StringTable.Lookup(-1318176706 + 828981431 ^ -489361465), fontText, Resources2.StringTable.Lookup(~1022621565 ^ -1022386202), fontText, Resources2.StringTable.Lookup(834309398 + 624135758 ^ 1458408644), fontText, Resources2.StringTable.Lookup(-1196863316 >> 6 ^ -18795870), fontText, Resources2.StringTable.Lookup(1579218386 << 2 ^ 2021674838) }));
            // The final order is options, text styles, data table and chart type name, each
            // separated by its own looked-up fragment.
            script = Resources2.StringTable.Lookup(~1022621565 ^ -1022390096) + options + Resources2.StringTable.Lookup(-259600274 << 6 ^ 565674766) + textStyles + Resources2.StringTable.Lookup(unchecked(-380506184 - 1210569707) ^ -1591114889) + rows + Resources2.StringTable.Lookup(-707680340 ^ -707641932) + model.ToString() + Resources2.StringTable.Lookup(-1278185686 ^ -1277954752);
            return script;
        }
    }
}
