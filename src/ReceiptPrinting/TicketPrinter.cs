/*
 * Builds three kinds of printable ticket, each returned as a single string. The fixed text comes
 * from StringTable.Lookup fragments. Caller values are mostly passed through
 * DateFormatter.Localize, and many are wrapped with the font helpers inherited from
 * ReceiptBuilder. Each builder follows the same path: it creates a StringBuilder, takes a header
 * plus a font array and a line suffix from a header helper, and appends a title row and a body of
 * label/value rows. It then adds a signature block driven by Utils.DisplayData.SignDescList[0] and
 * a contact block shown when Tel or Address equals 3, and ends with a footer. The builders share
 * no state except the display settings object, on which BuildTicket also calls Read partway
 * through its output.
 */
using ValdaLor.Code;
using HtmlExport;
using Formatting;
using Resources2;
using App.Config;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
namespace ReceiptPrinting
{
    /// <summary>
    /// The class declares only static builders and no fields. Each call therefore works from its
    /// arguments, the shared Utils.DisplayData settings and the helpers it inherits from
    /// ReceiptBuilder.
    /// </summary>
    class TicketPrinter : ReceiptBuilder
    {
        /// <summary>
        /// Builds a table-style ticket in this order: a SysName row, one header cell per title
        /// entry, one row per items entry, an optional sums row, an optional cashier row,
        /// signatures, contact lines and a branding line. title, items, SysName and cashier are
        /// dereferenced without null checks, so they must not be null. sums may be null, which
        /// skips the sums row. Cells are taken by position, so items rows must line up with title.
        /// </summary>
        public static string BuildTicket(string SysName, List<string> title, List<string[]> items, string[] sums, bool is58mm, string cashier)
        {
            DisplayInfo displayData = Utils.DisplayData;
            string lineSuffix;
            Font[] fonts;
            StringBuilder printData = new StringBuilder();
            // The header call also fills fonts and lineSuffix through out parameters. The code
            // later indexes fonts[1] through fonts[4], so the array must hold at least five
            // entries. lineSuffix is used only for the branding line at the end.
            printData.Append(BuildInvoiceHeader(is58mm, out fonts, out lineSuffix));
            // titleCount is used twice: as a number in the SysName row, and as the column total
            // the sums row is measured against.
            int titleCount = title.Count;
            printData.Append(StringTable.Lookup(906454158 ^ 906433410) + FormatFontOpenTag(fonts[4]) + StringTable.Lookup(-1292197393 ^ -1292183931));
            printData.Append(StringTable.Lookup(1275228544 << 4 ^ -1071346194));

            // The SysName row puts titleCount as a number between two fragments, then SysName
            // localized and formatted with fonts[3]. An empty title list writes 0 here.
            printData.Append(StringTable.Lookup(1996865144 ^ 1996867848) + titleCount.ToString() + StringTable.Lookup(1797080488 ^ 1797181560) + FormatFontText(fonts[3], DateFormatter.Localize(SysName)) + StringTable.Lookup(285853393 ^ 285847887));

            printData.Append(StringTable.Lookup(-1754510981 ^ -1754513715));
            // Writes one header cell per title entry, each localized and formatted with fonts[3].
            // An empty list writes only the surrounding row fragments.
            foreach (string tl in title)
            {
                printData.Append(StringTable.Lookup(unchecked(679281331 + 1639374175) ^ -1976535534) + FormatFontText(fonts[3], DateFormatter.Localize(tl)) + StringTable.Lookup(47368935 << 5 ^ 1515793002));
            }
            printData.Append(StringTable.Lookup(unchecked(-697939460 + 2087301265) ^ 1389333827));
            printData.Append(StringTable.Lookup(-1292197393 ^ -1292290099));
            // An empty items list writes no rows, and the items[0] bound inside the loop is then
            // never evaluated.
            foreach (string[] i in items)
            {
                printData.Append(StringTable.Lookup(unchecked(-1785684659 + -486603352) ^ 2022692163));
                // Every row's cell count comes from items[0].Length, not from the current row. For
                // example, if the first row has 3 cells, a later row with 2 throws
                // IndexOutOfRangeException, and a later row with 4 has its fourth cell dropped.
                for (int k = 0; k < items[0].Length; k++)
                {
                    // Item cells are localized but, unlike the header cells, get no font
                    // formatting.
                    printData.Append(StringTable.Lookup(-122215347 ^ -122203247) + DateFormatter.Localize(i[k]) + StringTable.Lookup(-113834527 ^ -113806485));
                }
                printData.Append(StringTable.Lookup(858704041 ^ 858701671));
            }
            if (sums != null)
            {
                // filledCount counts the non-empty sums entries after index 0, because sums[0] is
                // the row label. A null entry compares unequal to "" and so is counted as filled.
                int filledCount = 0;
                for (int l = 1; l < sums.Length; l++)
                {
                    if (sums[l] != "")
                    {
                        filledCount++;
                    }
                }
                // The sums row is written only when title has more columns than filled sums
                // values. For example, with 5 titles and sums {"Total", "", "12.50", "3"},
                // filledCount is 2 and 3 is written before the label. With 2 titles and the same
                // sums, the whole row is skipped.
                if ((titleCount - filledCount) > 0)
                {
                    printData.Append(StringTable.Lookup(unchecked(-1318176706 + 828981431) ^ -489222267) + (titleCount - filledCount).ToString() + StringTable.Lookup(-1545971126 ^ -1546007540) + FormatFontText(fonts[3], DateFormatter.Localize(sums[0])) + StringTable.Lookup(950988412 ^ 950966518));
                    // Empty sums entries are skipped rather than written blank. The filled values
                    // therefore sit directly after the label, whatever their positions were in the
                    // array.
                    for (int m = 1; m < sums.Length; m++)
                    {
                        if (sums[m] != "")
                        {
                            printData.Append(StringTable.Lookup(-1111394284 ^ -1111298540) + FormatFontText(fonts[3], DateFormatter.Localize(sums[m])) + StringTable.Lookup(-327712997 >> 2 ^ -81942196));
                        }
                    }
                    printData.Append(StringTable.Lookup(1552689959 ^ 1552702697));
                }
            }

            // An empty cashier skips this block. A null cashier passes the test and then throws at
            // the Replace call below, so callers must pass "" rather than null.
            if (cashier != "")
            {
                printData.Append(StringTable.Lookup(1250356520 ^ 1250335390));
                // Before localizing, one table fragment inside the cashier text is replaced by
                // another. The cashier value gets no font formatting.
                printData.Append(StringTable.Lookup(unchecked(-1785684659 + -486603352) ^ 2022455803) + DateFormatter.Localize(cashier.Replace(StringTable.Lookup(-1545971126 ^ -1545968198), StringTable.Lookup(-455842963 ^ -455862851))) + StringTable.Lookup(-162893259 ^ -162921281));
                printData.Append(StringTable.Lookup(162344199 ^ 162355913));
            }

            // SignDescList[0] is read without a count check here and in both other builders, so
            // the list must hold at least one entry.
            if (displayData.SignDescList[0].SignEnable)
            {
                // sign starts as a fixed fragment and stays that way unless the digital signature
                // branch below replaces it.
                string sign = StringTable.Lookup(1810673738 ^ 1810733006);
                // The digital signature text is built around ClubConfiguration.AppDirectory only
                // when SysName lacks a given fragment. BuildDetailedTicket and BuildDatedTicket do
                // not apply this SysName test.
                if (displayData.SignDescList[0].SignDigitalEnable && !SysName.Contains(StringTable.Lookup(-1593856187 << 2 ^ -2080561556)))
                {
                    sign = StringTable.Lookup(2044680029 ^ 2044621041) + ClubConfiguration.AppDirectory + StringTable.Lookup(unchecked(1318971171 + -2029881534) ^ -710687251);
                }
                // SysName picks one of two layouts. In this branch, sign follows Sign1 directly.
                // In the else branch, sign follows the last label on the first line. SignCount
                // values outside 1 to 4 append nothing in either layout.
                if (SysName.Contains(StringTable.Lookup(858704041 ^ 858608403)) || SysName.Contains(StringTable.Lookup(-113834527 ^ -113992149)))
                {
                    if (displayData.SignDescList[0].SignCount == 1)
                    {
                        // For a count of 1, Sign1 (formatted with fonts[3]) is followed by sign.
                        // Sign labels are not localized, unlike most values.
                        printData.Append(string.Concat(new string[] { StringTable.Lookup(unchecked(1318971171 + -2029881534) ^ -710687299), FormatFontText(fonts[3], displayData.SignDescList[0].Sign1), StringTable.Lookup(-819155823 ^ -1240794434 ^ 2032541951), sign, StringTable.Lookup(-(1441010648) ^ -1441238860) }));
                    }
                    else if (displayData.SignDescList[0].SignCount == 2)
                    {
                        // For a count of 2 in this layout the order is Sign1, sign, Sign2.
                        printData.Append(StringTable.Lookup(-1153347414 ^ -1153250446) + FormatFontText(fonts[3], displayData.SignDescList[0].Sign1) + StringTable.Lookup(-849624218 << 6 ^ 1458614096) + sign + StringTable.Lookup(1275228544 << 4 ^ -1071348238) + FormatFontText(fonts[3], displayData.SignDescList[0].Sign2) + StringTable.Lookup(~1591802442 ^ -1591960911));
                    }
                    else if (displayData.SignDescList[0].SignCount == 3)
                    {
                        // Counts 3 and 4 split into two appends. The first line carries Sign1,
                        // sign and Sign2, and the second carries the remaining labels without
                        // sign.
                        printData.Append(StringTable.Lookup(1681624609 ^ 1681397241) + FormatFontText(fonts[3], displayData.SignDescList[0].Sign1) + StringTable.Lookup(-1068713136 ^ -1068708480) + sign + StringTable.Lookup(-933272259 << 3 ^ 1123595290) + FormatFontText(fonts[3], displayData.SignDescList[0].Sign2) + StringTable.Lookup(unchecked(1318971171 + -2029881534) ^ -710688415));
                        printData.Append(StringTable.Lookup(950988412 ^ 950891940) + FormatFontText(fonts[3], displayData.SignDescList[0].Sign3) + StringTable.Lookup(158355826 ^ 158584382));
                    }
                    else if (displayData.SignDescList[0].SignCount == 4)
                    {
                        // For a count of 4 the first line is the same as for 3, and the second
                        // line holds Sign3 and Sign4.
                        printData.Append(string.Concat(new string[] { StringTable.Lookup(-(576519863) ^ -576677231), FormatFontText(fonts[3], displayData.SignDescList[0].Sign1), StringTable.Lookup(1511300783 ^ 1511319679), sign, StringTable.Lookup(-(-1396360715) ^ 1396268025), FormatFontText(fonts[3], displayData.SignDescList[0].Sign2), StringTable.Lookup(-846484689 ^ -846711765) }));
                        printData.Append(string.Concat(new string[] { StringTable.Lookup(-(1693002687) ^ -1693102183), FormatFontText(fonts[3], displayData.SignDescList[0].Sign3), StringTable.Lookup(-492062120 >> 4 ^ -30860425), FormatFontText(fonts[3], displayData.SignDescList[0].Sign4), StringTable.Lookup(-(1693002687) ^ -1693103291) }));
                    }
                }
                else if (displayData.SignDescList[0].SignCount == 1)
                {
                    // Else-layout with a count of 1: Sign1 then sign. This matches the other
                    // layout because there is only one label.
                    printData.Append(string.Concat(new string[] { StringTable.Lookup(unchecked(-124909366 + 2041334243) ^ 1916389749), FormatFontText(fonts[3], displayData.SignDescList[0].Sign1), StringTable.Lookup(-2069325192 ^ -2069304152), sign, StringTable.Lookup(unchecked(-380506184 - 1210569707) ^ -1591113903) }));
                }
                else if (displayData.SignDescList[0].SignCount == 2)
                {
                    // Else-layout with a count of 2: Sign1, Sign2, then sign, so sign moves to the
                    // end of the line.
                    printData.Append(StringTable.Lookup(unchecked(-104945618 - 1107714996) ^ -1212424286) + FormatFontText(fonts[3], displayData.SignDescList[0].Sign1) + StringTable.Lookup(-113834527 ^ -113990349) + FormatFontText(fonts[3], displayData.SignDescList[0].Sign2) + StringTable.Lookup(-492062120 >> 4 ^ -30749323) + sign + StringTable.Lookup(-197545311 ^ -197540545));
                }
                else if (displayData.SignDescList[0].SignCount == 3)
                {
                    // Else-layout with a count of 3: Sign1, Sign2 and sign on the first line, and
                    // Sign3 alone on the second.
                    printData.Append(StringTable.Lookup(-549711858 ^ -549483562) + FormatFontText(fonts[3], displayData.SignDescList[0].Sign1) + StringTable.Lookup(unchecked(1721140024 - 1944029627) ^ -222996049) + FormatFontText(fonts[3], displayData.SignDescList[0].Sign2) + StringTable.Lookup(-2069325192 ^ -2069304152) + sign + StringTable.Lookup(1147614120 ^ 1147618358));
                    printData.Append(StringTable.Lookup(961115649 ^ 961211865) + FormatFontText(fonts[3], displayData.SignDescList[0].Sign3) + StringTable.Lookup(-2069325192 ^ -2069166796));
                }
                else if (displayData.SignDescList[0].SignCount == 4)
                {
                    // Else-layout with a count of 4: Sign1, Sign2 and sign, then a second line
                    // with Sign3 and Sign4.
                    printData.Append(StringTable.Lookup(651865786 ^ 651769186) + FormatFontText(fonts[3], displayData.SignDescList[0].Sign1) + StringTable.Lookup(1810673738 ^ 1810829464) + FormatFontText(fonts[3], displayData.SignDescList[0].Sign2) + StringTable.Lookup(1810673738 ^ 1810679450) + sign + StringTable.Lookup(-1278185686 ^ -1278207820));
                    printData.Append(StringTable.Lookup(-1275435421 ^ -1275462213) + FormatFontText(fonts[3], displayData.SignDescList[0].Sign3) + StringTable.Lookup(52893516 ^ 52737950) + FormatFontText(fonts[3], displayData.SignDescList[0].Sign4) + StringTable.Lookup(unchecked(-(1200136604)) ^ -1200307872));
                }
            }
            // This fragment is appended whether or not the signature block ran.
            printData.Append(StringTable.Lookup(1996865144 ^ 1996867984));
            // Read is called here only in BuildTicket. It runs after the signature settings were
            // used and before Tel and Address are tested, so the contact block sees the settings
            // as they stand after Read.
            displayData.Read();
            // The contact block is written only when Tel or Address equals 3. Either one alone is
            // enough, and only the matching line is added.
            if ((displayData.Tel == 3) || (displayData.Address == 3))
            {
                string contactLines = "";
                if (displayData.Tel == 3)
                {
                    // The phone line is localized and formatted with fonts[1], then ends with its
                    // own fragment.
                    contactLines = contactLines + FormatFontText(fonts[1], DateFormatter.Localize(displayData.TelText)) + StringTable.Lookup(-1754510981 ^ -1754513493);
                }
                if (displayData.Address == 3)
                {
                    // The address line uses fonts[2] and, unlike the phone line, is not localized.
                    contactLines = contactLines + FormatFontText(fonts[2], displayData.AddressText) + StringTable.Lookup(unchecked(2031975690 + -1789757981) ^ 242189373);
                }
                printData.Append(StringTable.Lookup(-933272259 << 3 ^ 1123769876));
                // contactLines holds one or both lines and is wrapped by a single pair of
                // fragments.
                printData.Append(StringTable.Lookup(-401431549 ^ -401374483) + contactLines + StringTable.Lookup(1910004535 << 6 ^ 1981201226));
                printData.Append(StringTable.Lookup(-191023619 ^ -1115841486 ^ 1239473953));
            }
            // The branding line reuses the lineSuffix returned by the header call, so the header
            // and footer stay consistent for the 58 mm and wide formats.
            printData.Append(BuildBrandingLine(lineSuffix));
            printData.Append(StringTable.Lookup(-1359667473 ^ -350270671 ^ 1172967066));
            return printData.ToString();
        }

        /// <summary>
        /// Builds a label/value ticket in which title[i] labels items[i] by position. items must
        /// have at least 8 entries (indices 0 to 7), and title must cover every index that is
        /// printed. Indices 8 to 10 are optional and depend on items.Count. Some pairs are gated on
        /// their own value being non-empty, while pairs 1, 5 and 6 are always written.
        /// </summary>
        public static string BuildDetailedTicket(string SysName, bool is58mm, List<string> title, List<string> items, List<string> sum, List<string[]> dataList)
        {
            DisplayInfo displayData = Utils.DisplayData;
            string lineSuffix;
            Font[] fonts;
            StringBuilder printData = new StringBuilder();
            // As in BuildTicket, the header supplies fonts and lineSuffix, and fonts must hold at
            // least five entries.
            printData.Append(BuildInvoiceHeader(is58mm, out fonts, out lineSuffix));
            printData.Append(StringTable.Lookup(1876124041 ^ 1876104837) + FormatFontOpenTag(fonts[4]) + StringTable.Lookup(~1022621565 ^ -1022591000));
            printData.Append(StringTable.Lookup(691493367 ^ 691482177));
            // The SysName row is localized and formatted with fonts[3]. Unlike BuildTicket, no
            // column count is written here.
            printData.Append(StringTable.Lookup(1360857649 ^ 1360963621) + FormatFontText(fonts[3], DateFormatter.Localize(SysName)) + StringTable.Lookup(unchecked(-1318176706 + 828981431) ^ -489222529));
            printData.Append(StringTable.Lookup(896373834 ^ 896394116));
            printData.Append(StringTable.Lookup(-11866580 ^ -11888230));
            // When items[0] is non-empty, pair 1 is printed before pair 0. When items[0] is empty,
            // only pair 1 is printed and title[0] is never read.
            if (items[0] != "")
            {
                printData.Append(StringTable.Lookup(-849624218 << 6 ^ 1458797518) + FormatFontText(fonts[3], DateFormatter.Localize(title[1])) + StringTable.Lookup(-122215347 ^ -122203449));
                printData.Append(StringTable.Lookup(-933272259 << 3 ^ 1123584934) + DateFormatter.Localize(items[1]) + StringTable.Lookup(-455842963 ^ -455862809));
                printData.Append(StringTable.Lookup(-595408859 >> 2 ^ -148697017) + FormatFontText(fonts[3], DateFormatter.Localize(title[0])) + StringTable.Lookup(1783396402 ^ 1783369400));
                printData.Append(StringTable.Lookup(1168111894 >> 6 ^ 18210218) + DateFormatter.Localize(items[0]) + StringTable.Lookup(unchecked(-(1441010648)) ^ -1441031518));
            }
            else
            {
                printData.Append(StringTable.Lookup(1228991782 ^ 1229148008) + FormatFontText(fonts[3], DateFormatter.Localize(title[1])) + StringTable.Lookup(896373834 ^ 896393920));
                printData.Append(StringTable.Lookup(84131511 ^ 83895737) + DateFormatter.Localize(items[1]) + StringTable.Lookup(~-355483394 ^ 355486091));
            }
            printData.Append(StringTable.Lookup(350225000 ^ 350254502));
            // A count greater than 9 means the list holds index 9, and this block handles indices
            // 8 and 9. With exactly 9 entries, index 8 is printed further down instead. With 8
            // entries, it is never printed.
            if (items.Count > 9)
            {
                printData.Append(StringTable.Lookup(unchecked(1686784721 - 1052356544) ^ 634449063));
                // Here items[9] decides whether pair 9 joins pair 8. For example, with 10 entries
                // and items[9] == "", only pair 8 is written, even if items[8] is also empty.
                if (items[9] != "")
                {
                    printData.Append(StringTable.Lookup(2039091161 ^ 2039066007) + FormatFontText(fonts[3], DateFormatter.Localize(title[8])) + StringTable.Lookup(-1275435421 ^ -1275457303));
                    printData.Append(StringTable.Lookup(unchecked(2110446498 + 1761194998) ^ -423154218) + DateFormatter.Localize(items[8]) + StringTable.Lookup(~-1800558093 ^ 1800544390));
                    printData.Append(StringTable.Lookup(1308560634 ^ 1308405428) + FormatFontText(fonts[3], DateFormatter.Localize(title[9])) + StringTable.Lookup(-430918399 ^ 750405468 ^ -890600233));
                    printData.Append(StringTable.Lookup(-113834527 ^ -113989713) + DateFormatter.Localize(items[9]) + StringTable.Lookup(unchecked(-(1693002687)) ^ -1693015349));
                }
                else
                {
                    printData.Append(StringTable.Lookup(1712808650 ^ 1712636036) + FormatFontText(fonts[3], DateFormatter.Localize(title[8])) + StringTable.Lookup(-1060325396 ^ -1060322970));
                    printData.Append(StringTable.Lookup(unchecked(-104945618 - 1107714996) ^ -1212424332) + DateFormatter.Localize(items[8]) + StringTable.Lookup(-879648677 ^ -199639470 ^ 1065904259));
                }
                printData.Append(StringTable.Lookup(unchecked(-(1200136604)) ^ -1200150102));
            }
            // Pair 2 is optional and gets its own wrapping fragments when present.
            if (items[2] != "")
            {
                printData.Append(StringTable.Lookup(-1060325396 ^ -1060323238));
                printData.Append(StringTable.Lookup(-549711858 ^ -549473728) + FormatFontText(fonts[3], DateFormatter.Localize(title[2])) + StringTable.Lookup(1876124041 ^ 1876104963));
                printData.Append(StringTable.Lookup(964503126 ^ 964607320) + DateFormatter.Localize(items[2]) + StringTable.Lookup(1250356520 ^ 1250335650));
                printData.Append(StringTable.Lookup(1760833562 ^ 1760839636));
            }
            // items[3] gates both pair 3 and pair 4. items[4] is printed even when empty, as long
            // as items[3] is not, and is never printed when items[3] is empty.
            if (items[3] != "")
            {
                printData.Append(StringTable.Lookup(unchecked(-380506184 - 1210569707) ^ -1591055237));
                printData.Append(StringTable.Lookup(858704041 ^ 858614503) + FormatFontText(fonts[3], DateFormatter.Localize(title[3])) + StringTable.Lookup(unchecked(-1228062940 + 965134725) ^ -262898141));
                printData.Append(StringTable.Lookup(-1157458670 ^ -1157548196) + DateFormatter.Localize(items[3]) + StringTable.Lookup(-259600274 << 6 ^ 565472522));
                printData.Append(StringTable.Lookup(-1271501576 << 2 ^ -791014994) + FormatFontText(fonts[3], DateFormatter.Localize(title[4])) + StringTable.Lookup(unchecked(594742422 - 1196792252) ^ -602078128));
                printData.Append(StringTable.Lookup(~-573373620 ^ 573529853) + DateFormatter.Localize(items[4]) + StringTable.Lookup(-122215347 ^ -122203449));
                printData.Append(StringTable.Lookup(1760833562 ^ 1760839636));
            }
            // The && evaluates items.Count > 10 first, so items[10] is never read from a shorter
            // list.
            if ((items.Count > 10) && (items[10] != ""))
            {
                printData.Append(StringTable.Lookup(1147614120 ^ 1147618334));
                printData.Append(StringTable.Lookup(~-573373620 ^ 573529853) + FormatFontText(fonts[3], DateFormatter.Localize(title[10])) + StringTable.Lookup(~-1800558093 ^ 1800544390));
                printData.Append(StringTable.Lookup(2044680029 ^ 2044513363) + DateFormatter.Localize(items[10]) + StringTable.Lookup(1205282887 << 6 ^ -171284662));
                printData.Append(StringTable.Lookup(1579218386 << 2 ^ 2021892230));
            }
            printData.Append(StringTable.Lookup(1810673738 ^ 1810679804));
            // Pair 5 is always printed. Its value is formatted with fonts[3], unlike the other
            // item values.
            printData.Append(StringTable.Lookup(1228991782 ^ 1229148062) + FormatFontText(fonts[3], DateFormatter.Localize(title[5])) + StringTable.Lookup(1147614120 ^ 1147618594));
            printData.Append(StringTable.Lookup(651865786 ^ 651758664) + FormatFontText(fonts[3], DateFormatter.Localize(items[5])) + StringTable.Lookup(-1111394284 ^ -1111421282));
            printData.Append(StringTable.Lookup(-122215347 ^ -122203261));
            printData.Append(StringTable.Lookup(unchecked(2110446498 + 1761194998) ^ -423299026));
            // Pair 6 is always printed, with its label and value in a single append.
            printData.Append(StringTable.Lookup(1978091090 ^ 1977935230) + FormatFontText(fonts[3], DateFormatter.Localize(title[6])) + StringTable.Lookup(-1266819133 << 1 ^ 1761325440) + DateFormatter.Localize(items[6]) + StringTable.Lookup(-1271501576 << 2 ^ -791034518));
            printData.Append(StringTable.Lookup(-401431549 ^ -401419315));
            // Pair 7 is optional. Its value has one fragment replaced by another before
            // localizing, the same treatment the cashier text gets in BuildTicket.
            if (items[7] != "")
            {
                printData.Append(StringTable.Lookup(1327501961 ^ 1327523135));
                printData.Append(StringTable.Lookup(-549711858 ^ -549473432) + FormatFontText(fonts[3], DateFormatter.Localize(title[7])) + StringTable.Lookup(-1691478827 >> 4 ^ -105713845) + DateFormatter.Localize(items[7].Replace(StringTable.Lookup(-1196863316 >> 6 ^ -18703694), StringTable.Lookup(unchecked(-104945618 - 1107714996) ^ -1212665174))) + StringTable.Lookup(-1720270940 << 5 ^ 785875466));
                printData.Append(StringTable.Lookup(691493367 ^ 691482169));
            }
            // A longer list printed items[8] in the index 8/9 block above.
            if ((items.Count == 9) && (items[8] != ""))
            {
                // This block runs only for exactly 9 entries. Pair 8 then comes after pair 7 and
                // gets pair 7's Replace treatment. In the longer-list block above, items[8] is
                // localized without any Replace.
                printData.Append(StringTable.Lookup(unchecked(594742422 - 1196792252) ^ -602077844));
                printData.Append(StringTable.Lookup(-610078298 ^ -610184512) + FormatFontText(fonts[3], DateFormatter.Localize(title[8])) + StringTable.Lookup(106917611 ^ 106914029) + DateFormatter.Localize(items[8].Replace(StringTable.Lookup(1168111894 >> 6 ^ 18235412), StringTable.Lookup(100863754 ^ 100891098))) + StringTable.Lookup(unchecked(393959177 - -1621719892) ^ 2015667415));
                printData.Append(StringTable.Lookup(-1153347414 ^ -1153357980));
            }
            // The description needs both DescEnable and a non-empty Desc. A null Desc passes the
            // != "" test and then throws at Replace, so it must be "" when unused.
            if ((displayData.SignDescList[0].DescEnable) && (displayData.SignDescList[0].Desc != ""))
            {
                printData.Append(StringTable.Lookup(~-1800558093 ^ 1800533468) + DateFormatter.Localize(displayData.SignDescList[0].Desc.Replace(StringTable.Lookup(-929966925 ^ -929961149), StringTable.Lookup(-1446505253 ^ -1446485493))) + StringTable.Lookup(1205282887 << 6 ^ -171284898));
            }

            if (displayData.SignDescList[0].SignEnable)
            {
                string sign = StringTable.Lookup(unchecked(-1318176706 + 828981431) ^ -489267343);
                // Here the digital signature text depends only on SignDigitalEnable, with no
                // SysName test as in BuildTicket.
                if (displayData.SignDescList[0].SignDigitalEnable)
                {
                    sign = StringTable.Lookup(896373834 ^ 896316390) + ClubConfiguration.AppDirectory + StringTable.Lookup(1310811713 >> 5 ^ 41062586);
                }
                // The same SysName test as in BuildTicket picks the layout, and the label and sign
                // order per SignCount matches the corresponding branches there.
                if (SysName.Contains(StringTable.Lookup(-11866580 ^ -11962986)) || SysName.Contains(StringTable.Lookup(unchecked(2031975690 + -1789757981) ^ 241985831)))
                {
                    if (displayData.SignDescList[0].SignCount == 1)
                    {
                        printData.Append(StringTable.Lookup(unchecked(-(-1396360715)) ^ 1396269641) + FormatFontText(fonts[3], displayData.SignDescList[0].Sign1) + StringTable.Lookup(1482816939 << 5 ^ 205505456) + sign + StringTable.Lookup(-85738764 ^ -85975062));
                    }
                    else if (displayData.SignDescList[0].SignCount == 2)
                    {
                        printData.Append(StringTable.Lookup(-492062120 >> 4 ^ -30859289) + FormatFontText(fonts[3], displayData.SignDescList[0].Sign1) + StringTable.Lookup(2039091161 ^ 2039118089) + sign + StringTable.Lookup(1482816939 << 5 ^ 205263852) + FormatFontText(fonts[3], displayData.SignDescList[0].Sign2) + StringTable.Lookup(unchecked(-867829271 + -1308678613) ^ 2118565648));
                    }
                    else if (displayData.SignDescList[0].SignCount == 3)
                    {
                        printData.Append(StringTable.Lookup(47368935 << 5 ^ 1515911330) + FormatFontText(fonts[3], displayData.SignDescList[0].Sign1) + StringTable.Lookup(1994105257 ^ 1994119033) + sign + StringTable.Lookup(-113834527 ^ -113990803) + FormatFontText(fonts[3], displayData.SignDescList[0].Sign2) + StringTable.Lookup(-492062120 >> 4 ^ -30858079));
                        printData.Append(StringTable.Lookup(950988412 ^ 950880830) + FormatFontText(fonts[3], displayData.SignDescList[0].Sign3) + StringTable.Lookup(-1754510981 ^ -1754272051));
                    }
                    else if (displayData.SignDescList[0].SignCount == 4)
                    {
                        printData.Append(StringTable.Lookup(-430918399 ^ 750405468 ^ -890677729) + FormatFontText(fonts[3], displayData.SignDescList[0].Sign1) + StringTable.Lookup(-183091928 >> 3 ^ -22892171) + sign + StringTable.Lookup(-1446505253 ^ -1446268329) + FormatFontText(fonts[3], displayData.SignDescList[0].Sign2) + StringTable.Lookup(~1591802442 ^ -1591960911));
                        printData.Append(StringTable.Lookup(374314569 ^ 374092299) + FormatFontText(fonts[3], displayData.SignDescList[0].Sign3) + StringTable.Lookup(-401431549 ^ -401535657) + FormatFontText(fonts[3], displayData.SignDescList[0].Sign4) + StringTable.Lookup(-1278185686 ^ -1277956050));
                    }
                }
                else if (displayData.SignDescList[0].SignCount == 1)
                {
                    printData.Append(StringTable.Lookup(1205282887 << 6 ^ -171330174) + FormatFontText(fonts[3], displayData.SignDescList[0].Sign1) + StringTable.Lookup(-183091928 >> 3 ^ -22892171) + sign + StringTable.Lookup(1147614120 ^ 1147442870));
                }
                else if (displayData.SignDescList[0].SignCount == 2)
                {
                    // Else-layout with a count of 2: Sign1, Sign2, then sign, written through a
                    // single string.Concat.
                    printData.Append(string.Concat(new string[] { StringTable.Lookup(unchecked(-1785684659 + -486603352) ^ 2022442679), FormatFontText(fonts[3], displayData.SignDescList[0].Sign1), StringTable.Lookup(1552689959 ^ 1552908915), FormatFontText(fonts[3], displayData.SignDescList[0].Sign2), StringTable.Lookup(unchecked(-1228062940 + 965134725) ^ -262898055), sign, StringTable.Lookup(-1068713136 ^ -1068708658) }));
                }
                else if (displayData.SignDescList[0].SignCount == 3)
                {
                    printData.Append(StringTable.Lookup(-122215347 ^ -122388465) + FormatFontText(fonts[3], displayData.SignDescList[0].Sign1) + StringTable.Lookup(746483386 ^ 746440686) + FormatFontText(fonts[3], displayData.SignDescList[0].Sign2) + StringTable.Lookup(929713610 ^ 929708826) + sign + StringTable.Lookup(unchecked(-1228062940 + 965134725) ^ -262897865));
                    printData.Append(StringTable.Lookup(906454158 ^ 906281164) + FormatFontText(fonts[3], displayData.SignDescList[0].Sign3) + StringTable.Lookup(2044680029 ^ 2044522731));
                }
                else if (displayData.SignDescList[0].SignCount == 4)
                {
                    printData.Append(StringTable.Lookup(-162893259 ^ -162933129) + FormatFontText(fonts[3], displayData.SignDescList[0].Sign1) + StringTable.Lookup(1996865144 ^ 1996887852) + FormatFontText(fonts[3], displayData.SignDescList[0].Sign2) + StringTable.Lookup(-455842963 ^ -455862851) + sign + StringTable.Lookup(-1060325396 ^ -1060323214));
                    printData.Append(StringTable.Lookup(1228991782 ^ 1229146468) + FormatFontText(fonts[3], displayData.SignDescList[0].Sign3) + StringTable.Lookup(-122215347 ^ -122385127) + FormatFontText(fonts[3], displayData.SignDescList[0].Sign4) + StringTable.Lookup(691493367 ^ 691324659));
                }
            }

            // This builder does not call Read before the contact checks. Tel and Address are used
            // as the shared settings currently hold them.
            printData.Append(StringTable.Lookup(896373834 ^ 896394146));
            if ((displayData.Tel == 3) || (displayData.Address == 3))
            {
                string contactLines = "";
                if (displayData.Tel == 3)
                {
                    // The phone line is localized with fonts[1], and the address line below uses
                    // fonts[2] without localizing, matching BuildTicket.
                    contactLines = contactLines + FormatFontText(fonts[1], DateFormatter.Localize(displayData.TelText)) + StringTable.Lookup(950988412 ^ 950966444);
                }
                if (displayData.Address == 3)
                {
                    contactLines = contactLines + FormatFontText(fonts[2], displayData.AddressText) + StringTable.Lookup(unchecked(1318971171 + -2029881534) ^ -710924107);
                }
                printData.Append(StringTable.Lookup(unchecked(1406176860 + -389432893) ^ 1016741859));
                printData.Append(StringTable.Lookup(unchecked(-697939460 + 2087301265) ^ 1389288547) + contactLines + StringTable.Lookup(unchecked(1406176860 + -389432893) ^ 1016741525));
                printData.Append(StringTable.Lookup(-1060325396 ^ -1060323070));
            }
            // The ticket ends with the same branding line and lineSuffix as BuildTicket, then a
            // closing fragment.
            printData.Append(BuildBrandingLine(lineSuffix));
            printData.Append(StringTable.Lookup(-1545971126 ^ -1545993970));
            return printData.ToString();
        }

        /// <summary>
        /// Builds a label/value ticket sized from the FishWidth setting, with title[i] labelling
        /// name[i]. name needs at least 8 entries (indices 0 to 7), and indices 8 to 10 depend on
        /// name.Count. It ends with an optional date line and a footer carrying
        /// ClubConfiguration.SettingText04, instead of the branding line the other two builders
        /// use.
        /// </summary>
        public static string BuildDatedTicket(string SysName, List<string> title, List<string> name, List<string> value, List<string[]> dataList)
        {
            DisplayInfo displayData = Utils.DisplayData;
            // FishWidth must be an integer string. int.Parse throws FormatException for
            // non-numeric text and ArgumentNullException for null.
            int width = int.Parse(displayData.FishWidth);
            // Six is subtracted to get the content width. For example, "80" gives 74, which is
            // then written into the opening fragments and scales the signature image.
            width -= 6;
            string lineSuffix;
            Font[] fonts;
            StringBuilder printData = new StringBuilder();
            // The header comes from BuildFishHeader, which takes no 58 mm flag but still supplies
            // fonts (at least five entries are used) and lineSuffix.
            printData.Append(BuildFishHeader(out fonts, out lineSuffix));
            // The width is written both as a number and through FormatFontWithCount with fonts[4].
            printData.Append(StringTable.Lookup(1482816939 << 5 ^ 205507184) + width.ToString() + StringTable.Lookup(27563423 ^ 27585199) + FormatFontWithCount(fonts[4], width) + StringTable.Lookup(1876124041 ^ 1876104931));
            printData.Append(StringTable.Lookup(929713610 ^ 929708668));
            printData.Append(StringTable.Lookup(2044680029 ^ 2044523849) + FormatFontText(fonts[3], DateFormatter.Localize(SysName)) + StringTable.Lookup(unchecked(-814538896 + -1069752709) ^ -1884320927));
            printData.Append(StringTable.Lookup(-1292197393 ^ -1292184031));
            // Unlike BuildDetailedTicket, pair 0 here is printed before pair 1, and only when
            // name[0] is non-empty.
            if (name[0] != "")
            {
                printData.Append(StringTable.Lookup(-1593856187 << 2 ^ -2080453982));
                printData.Append(StringTable.Lookup(2039091161 ^ 2039063927) + FormatFontText(fonts[3], DateFormatter.Localize(title[0])) + StringTable.Lookup(unchecked(-1228062940 + 965134725) ^ -262898141));
                printData.Append(StringTable.Lookup(-1275435421 ^ -1275474767) + DateFormatter.Localize(name[0]) + StringTable.Lookup(106917611 ^ 106895457));
                printData.Append(StringTable.Lookup(1250356520 ^ 1250335462));
            }
            printData.Append(StringTable.Lookup(-933272259 << 3 ^ 1123769950));
            printData.Append(StringTable.Lookup(-1595378260 ^ -687314642 ^ 2011412012) + FormatFontText(fonts[3], DateFormatter.Localize(title[1])) + StringTable.Lookup(1807523496 ^ 1807542306));
            printData.Append(StringTable.Lookup(-1196863316 >> 6 ^ -18804848) + DateFormatter.Localize(name[1]) + StringTable.Lookup(503590604 ^ 591637966 ^ 1028126088));
            printData.Append(StringTable.Lookup(929713610 ^ 929708548));
            // With ten or more entries, pairs 8 and 9 are each tested on their own value. For
            // example, name[8] == "" with name[9] == "x" writes only pair 9, whereas
            // BuildDetailedTicket would write pair 8 alone.
            if (name.Count > 9)
            {
                if (name[8] != "")
                {
                    printData.Append(StringTable.Lookup(unchecked(-133059626 + -240835125) ^ -373905897));
                    printData.Append(StringTable.Lookup(-846484689 ^ -846724735) + FormatFontText(fonts[3], DateFormatter.Localize(title[8])) + StringTable.Lookup(1205282887 << 6 ^ -171284662));
                    printData.Append(StringTable.Lookup(950988412 ^ 950879406) + DateFormatter.Localize(name[8]) + StringTable.Lookup(~-573373620 ^ 573344313));
                    printData.Append(StringTable.Lookup(1228991782 ^ 1228970728));
                }
                if (name[9] != "")
                {
                    printData.Append(StringTable.Lookup(1783396402 ^ 1783369604));
                    printData.Append(StringTable.Lookup(-197545311 ^ -197519345) + FormatFontText(fonts[3], DateFormatter.Localize(title[9])) + StringTable.Lookup(1228991782 ^ 1228970924));
                    printData.Append(StringTable.Lookup(2039091161 ^ 2039063819) + DateFormatter.Localize(name[9]) + StringTable.Lookup(-85738764 ^ -85734274));
                    printData.Append(StringTable.Lookup(-549711858 ^ -549689408));
                }
            }
            if (name[2] != "")
            {
                printData.Append(StringTable.Lookup(896373834 ^ 896394236));
                // Pair 2's label and value are concatenated directly in one append, with no
                // fragment between them.
                printData.Append(StringTable.Lookup(unchecked(-(-585647274)) ^ 585887324) + FormatFontText(fonts[3], DateFormatter.Localize(title[2])) + DateFormatter.Localize(name[2]) + StringTable.Lookup(162344199 ^ 162356109));
                printData.Append(StringTable.Lookup(unchecked(-810616042 - 885720818) ^ -1696365590));
            }
            // name[3] gates both pair 3 and pair 4, so name[4] is printed even when empty as long
            // as name[3] is not.
            if (name[3] != "")
            {
                printData.Append(StringTable.Lookup(-428451128 ^ -428462722));
                printData.Append(StringTable.Lookup(-595408859 >> 2 ^ -148694873) + FormatFontText(fonts[3], DateFormatter.Localize(title[3])) + StringTable.Lookup(~1792198824 ^ -1792196131));
                printData.Append(StringTable.Lookup(-2069325192 ^ -2069155670) + DateFormatter.Localize(name[3]) + StringTable.Lookup(1910004535 << 6 ^ 1981201226));
                printData.Append(StringTable.Lookup(858704041 ^ 858701671));
                printData.Append(StringTable.Lookup(unchecked(-104945618 - 1107714996) ^ -1212664884));
                printData.Append(StringTable.Lookup(-1593856187 << 2 ^ -2080565318) + FormatFontText(fonts[3], DateFormatter.Localize(title[4])) + StringTable.Lookup(~1591802442 ^ -1591774401));
                printData.Append(StringTable.Lookup(-707680340 ^ -707654274) + DateFormatter.Localize(name[4]) + StringTable.Lookup(unchecked(-2078371942 + 773581978) ^ -1304819010));
                printData.Append(StringTable.Lookup(unchecked(-(-585647274)) ^ 585642852));
            }
            // Count is checked first, so name[10] is read only when the list is long enough.
            if ((name.Count > 10) && (name[10] != ""))
            {
                printData.Append(StringTable.Lookup(unchecked(1406176860 + -389432893) ^ 1016741801));
                printData.Append(StringTable.Lookup(100863754 ^ 100707652) + FormatFontText(fonts[3], DateFormatter.Localize(title[10])) + StringTable.Lookup(929713610 ^ 929708864));
                printData.Append(StringTable.Lookup(-8126844 ^ -8362614) + DateFormatter.Localize(name[10]) + StringTable.Lookup(-933272259 << 3 ^ 1123770210));
                printData.Append(StringTable.Lookup(1994105257 ^ 1994118759));
            }
            printData.Append(StringTable.Lookup(-1060325396 ^ -1060323238));
            printData.Append(StringTable.Lookup(858704041 ^ 858614363) + FormatFontText(fonts[3], DateFormatter.Localize(title[5])) + StringTable.Lookup(-2069325192 ^ -2069304078));
            // Pair 5 is always printed, and its value is formatted with fonts[3] like the label.
            printData.Append(StringTable.Lookup(unchecked(-814538896 + -1069752709) ^ -1884528813) + FormatFontText(fonts[3], DateFormatter.Localize(name[5])) + StringTable.Lookup(-1737614412 ^ -1737593538));
            printData.Append(StringTable.Lookup(2039091161 ^ 2039117847));
            printData.Append(StringTable.Lookup(-1266819133 << 1 ^ 1761331248));
            // Pair 6 is always printed, with label and value in one append.
            printData.Append(StringTable.Lookup(691493367 ^ 691337947) + FormatFontText(fonts[3], DateFormatter.Localize(title[6])) + StringTable.Lookup(unchecked(594742422 - 1196792252) ^ -602047268) + DateFormatter.Localize(name[6]) + StringTable.Lookup(1924645028 << 4 ^ 729578698));
            printData.Append(StringTable.Lookup(906454158 ^ 906433344));
            if (name[7] != "")
            {
                printData.Append(StringTable.Lookup(-610078298 ^ -610105840));
                // name[7] has one fragment replaced by another before localizing.
                printData.Append(string.Concat(new string[] { StringTable.Lookup(-2069325192 ^ -2069155698), FormatFontText(fonts[3], DateFormatter.Localize(title[7])), StringTable.Lookup(unchecked(1406176860 + -389432893) ^ 1016743449), DateFormatter.Localize(name[7].Replace(StringTable.Lookup(-1111394284 ^ -1111406620), StringTable.Lookup(-438520386 ^ -438516882))), StringTable.Lookup(unchecked(1721140024 - 1944029627) ^ -222916617) }));
                printData.Append(StringTable.Lookup(-259600274 << 6 ^ 565472334));
            }
            // A longer list printed name[8] in the index 8/9 block above.
            if ((name.Count == 9) && (name[8] != ""))
            {
                printData.Append(StringTable.Lookup(-1275435421 ^ -1275457067));
                // For exactly 9 entries, pair 8 is printed here after pair 7, with the same
                // Replace treatment.
                printData.Append(string.Concat(new string[] { StringTable.Lookup(1308560634 ^ 1308403212), FormatFontText(fonts[3], DateFormatter.Localize(title[8])), StringTable.Lookup(-1153347414 ^ -1153343828), DateFormatter.Localize(name[8].Replace(StringTable.Lookup(unchecked(-716389800 + -112435898) ^ -828825490), StringTable.Lookup(896373834 ^ 896393882))), StringTable.Lookup(unchecked(-1318176706 + 828981431) ^ -489222529) }));
                printData.Append(StringTable.Lookup(84131511 ^ 84134265));
            }
            if (displayData.SignDescList[0].DescEnable && (displayData.SignDescList[0].Desc != ""))
            {
                // The description is shown only when enabled and non-empty. Desc must not be null,
                // because Replace is called on it.
                printData.Append(StringTable.Lookup(1760833562 ^ 1761057536) + DateFormatter.Localize(displayData.SignDescList[0].Desc.Replace(StringTable.Lookup(unchecked(679281331 + 1639374175) ^ -1976311838), StringTable.Lookup(-455842963 ^ -455862851))) + StringTable.Lookup(-2069325192 ^ -2069303834));
            }
            if (displayData.SignDescList[0].SignEnable)
            {
                // sign starts as a fixed fragment. The digital branch below replaces it with a
                // width-scaled image reference built around AppDirectory.
                string sign = StringTable.Lookup(-455842963 ^ -455785239);
                if (displayData.SignDescList[0].SignDigitalEnable)
                {
                    // The signature image is scaled to 40% of the content width. A width of 74
                    // gives 29.6, written with the invariant culture so the markup always has
                    // a '.' decimal point.
                    sign = StringTable.Lookup(unchecked(-(-585647274)) ^ 585887724) + (width * 0.4).ToString(System.Globalization.CultureInfo.InvariantCulture) + StringTable.Lookup(1228991782 ^ 1229145766) + ClubConfiguration.AppDirectory + StringTable.Lookup(~-1800558093 ^ 1800523140);
                }
                // The same SysName test as in the other builders picks the layout for the Sign1 to
                // Sign4 labels. SignCount values outside 1 to 4 add nothing.
                if (SysName.Contains(StringTable.Lookup(-1271501576 << 2 ^ -791009190)) || SysName.Contains(StringTable.Lookup(1981910893 ^ -457746420 ^ -1835709269)))
                {
                    if (displayData.SignDescList[0].SignCount == 1)
                    {
                        printData.Append(string.Concat(new string[] { StringTable.Lookup(1310811713 >> 5 ^ 41066638), FormatFontText(fonts[3], displayData.SignDescList[0].Sign1), StringTable.Lookup(unchecked(-867829271 + -1308678613) ^ 2118473412), sign, StringTable.Lookup(unchecked(1686784721 - 1052356544) ^ 634599305) }));
                    }
                    else if (displayData.SignDescList[0].SignCount == 2)
                    {
                        printData.Append(string.Concat(new string[] { StringTable.Lookup(1760833562 ^ 1761057702), FormatFontText(fonts[3], displayData.SignDescList[0].Sign1), StringTable.Lookup(unchecked(-696113402 - -692575843) ^ -3509319), sign, StringTable.Lookup(unchecked(-867829271 + -1308678613) ^ 2118553106), FormatFontText(fonts[3], displayData.SignDescList[0].Sign2), StringTable.Lookup(-(857769538) ^ -857938246) }));
                    }
                    else if (displayData.SignDescList[0].SignCount == 3)
                    {
                        printData.Append(string.Concat(new string[] { StringTable.Lookup(2039091161 ^ 2039063653), FormatFontText(fonts[3], displayData.SignDescList[0].Sign1), StringTable.Lookup(unchecked(2031975690 + -1789757981) ^ 242189373), sign, StringTable.Lookup(~1022621565 ^ -1022384508), FormatFontText(fonts[3], displayData.SignDescList[0].Sign2), StringTable.Lookup(-(857769538) ^ -857938246) }));
                        printData.Append(StringTable.Lookup(unchecked(-(-585647274)) ^ 585887510) + FormatFontText(fonts[3], displayData.SignDescList[0].Sign3) + StringTable.Lookup(-1691478827 >> 4 ^ -105820547));
                    }
                    else if (displayData.SignDescList[0].SignCount == 4)
                    {
                        printData.Append(StringTable.Lookup(-595408859 >> 2 ^ -148694603) + FormatFontText(fonts[3], displayData.SignDescList[0].Sign1) + StringTable.Lookup(-933272259 << 3 ^ 1123770168) + sign + StringTable.Lookup(unchecked(-(1441010648)) ^ -1441250770) + FormatFontText(fonts[3], displayData.SignDescList[0].Sign2) + StringTable.Lookup(-113834527 ^ -113992987));
                        printData.Append(StringTable.Lookup(-1417658908 ^ 1732791139 ^ -859054789) + FormatFontText(fonts[3], displayData.SignDescList[0].Sign3) + StringTable.Lookup(1275228544 << 4 ^ -1071339314) + FormatFontText(fonts[3], displayData.SignDescList[0].Sign4) + StringTable.Lookup(374314569 ^ 374081869));
                    }
                }
                else if (displayData.SignDescList[0].SignCount == 1)
                {
                    // Else-layout with a count of 1: Sign1 followed by sign.
                    printData.Append(StringTable.Lookup(-1060325396 ^ -1060168624) + FormatFontText(fonts[3], displayData.SignDescList[0].Sign1) + StringTable.Lookup(unchecked(-(1693002687)) ^ -1693015407) + sign + StringTable.Lookup(~1792198824 ^ -1792107569));
                }
                else if (displayData.SignDescList[0].SignCount == 2)
                {
                    // Else-layout with a count of 2: Sign1, Sign2, then sign.
                    printData.Append(StringTable.Lookup(-197545311 ^ -197519075) + FormatFontText(fonts[3], displayData.SignDescList[0].Sign1) + StringTable.Lookup(-549711858 ^ -549478208) + FormatFontText(fonts[3], displayData.SignDescList[0].Sign2) + StringTable.Lookup(964503126 ^ 964513926) + sign + StringTable.Lookup(-1359667473 ^ -350270671 ^ 1172972096));
                }
                else if (displayData.SignDescList[0].SignCount == 3)
                {
                    printData.Append(StringTable.Lookup(1797080488 ^ 1797189140) + FormatFontText(fonts[3], displayData.SignDescList[0].Sign1) + StringTable.Lookup(-1545971126 ^ -1545999740) + FormatFontText(fonts[3], displayData.SignDescList[0].Sign2) + StringTable.Lookup(-327712997 >> 2 ^ -81942250) + sign + StringTable.Lookup(unchecked(-(857769538)) ^ -857797088));
                    printData.Append(StringTable.Lookup(-1417658908 ^ 1732791139 ^ -859054789) + FormatFontText(fonts[3], displayData.SignDescList[0].Sign3) + StringTable.Lookup(-933272259 << 3 ^ 1123583704));
                }
                else if (displayData.SignDescList[0].SignCount == 4)
                {
                    printData.Append(StringTable.Lookup(1924645028 << 4 ^ 729784828) + FormatFontText(fonts[3], displayData.SignDescList[0].Sign1) + StringTable.Lookup(-849624218 << 6 ^ 1458792782) + FormatFontText(fonts[3], displayData.SignDescList[0].Sign2) + StringTable.Lookup(-428451128 ^ -428463080) + sign + StringTable.Lookup(-1359667473 ^ -350270671 ^ 1172972096));
                    printData.Append(StringTable.Lookup(1508667372 ^ 1508885584) + FormatFontText(fonts[3], displayData.SignDescList[0].Sign3) + StringTable.Lookup(1797080488 ^ 1797191014) + FormatFontText(fonts[3], displayData.SignDescList[0].Sign4) + StringTable.Lookup(-549711858 ^ -549482742));
                }
            }
            // Appended whether or not a signature block was written. Read is not called before the
            // contact test that follows.
            printData.Append(StringTable.Lookup(-879648677 ^ -199639470 ^ 1065904609));
            if ((displayData.Tel == 3) || (displayData.Address == 3))
            {
                string contactLines = "";
                if (displayData.Tel == 3)
                {
                    // The phone line is localized with fonts[1], and the address line uses
                    // fonts[2] unlocalized.
                    contactLines = contactLines + FormatFontText(fonts[1], DateFormatter.Localize(displayData.TelText)) + StringTable.Lookup(746483386 ^ 746461290);
                }
                if (displayData.Address == 3)
                {
                    contactLines = contactLines + FormatFontText(fonts[2], displayData.AddressText) + StringTable.Lookup(-1568227802 >> 6 ^ -24482776);
                }
                printData.Append(StringTable.Lookup(-1261680216 ^ -1261683116));
                printData.Append(StringTable.Lookup(-819155823 ^ -1240794434 ^ 2032627905) + contactLines + StringTable.Lookup(27563423 ^ 27583253));
                printData.Append(StringTable.Lookup(-1278185686 ^ -1278207548));
            }
            // The date line appears only when PrintDate equals 2. dateColor keeps its default
            // fragment unless PrintDateColor equals 1.
            if (displayData.PrintDate == 2)
            {
                string dateColor = StringTable.Lookup(84131511 ^ 84135385);
                if (displayData.PrintDateColor == 1)
                {
                    dateColor = StringTable.Lookup(-1271501576 << 2 ^ -791035792);
                }
                // The colour fragment and lineSuffix are inserted into the date line's opening
                // fragments.
                printData.Append(StringTable.Lookup(-1275435421 ^ -1275455219) + dateColor + StringTable.Lookup(-933272259 << 3 ^ 1123767824) + lineSuffix + StringTable.Lookup(1579218386 << 2 ^ 2021873500));
                printData.Append(StringTable.Lookup(unchecked(-(857769538)) ^ -857736812));
                // The date line combines DateTime.Now, formatted with a pattern from the string
                // table, and DateFormatter.FormatDate(DateTime.Today). The two clock values are
                // read separately and each is localized.
                printData.Append(StringTable.Lookup(100863754 ^ 100896712) + DateFormatter.Localize(DateTime.Now.ToString(StringTable.Lookup(-1595378260 ^ -687314642 ^ 2011196002))) + StringTable.Lookup(unchecked(-133059626 + -240835125) ^ -373927575) + DateFormatter.Localize(DateFormatter.FormatDate(DateTime.Today)));
                printData.Append(StringTable.Lookup(unchecked(-(-1396360715)) ^ 1396350231));
            }
            // lineSuffix is used again here to open the closing section.
            printData.Append(StringTable.Lookup(-197545311 ^ -197578169) + lineSuffix + StringTable.Lookup(-438520386 ^ -438553576));
            printData.Append(StringTable.Lookup(unchecked(2031975690 + -1789757981) ^ 242189659));
            // ClubConfiguration.SettingText04 is inserted as-is, with no localizing or font
            // formatting.
            printData.Append(StringTable.Lookup(1168111894 >> 6 ^ 18284494) + ClubConfiguration.SettingText04 + StringTable.Lookup(1978091090 ^ 1978086304));
            printData.Append(StringTable.Lookup(106917611 ^ 106895653));
            printData.Append(StringTable.Lookup(1924645028 << 4 ^ 729578920));
            printData.Append(StringTable.Lookup(unchecked(2110446498 + 1761194998) ^ -423308068));
            return printData.ToString();
        }
    }
}
