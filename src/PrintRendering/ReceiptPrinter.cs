/*
 * Turns rows of labeled tokens into one receipt string for A4, A5 or thermal output. Every fixed
 * piece of text comes from Resources2.StringTable, and the pieces are joined with settings read
 * from ValdaLor.Code.Utils.DisplayData. RenderReceipt is the entry point. It first calls
 * BuildStyleSheet, which picks five fonts for the print type and hands them back through an out
 * parameter. It then writes each row and cell, using BuildSignatureBlock for signature cells, and
 * ends with BuildFooter. The same five-slot font array is passed through every step, so slot
 * meaning must stay consistent: slots 1 and 2 for phone and address, 3 for signature labels, 4 for
 * the body.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using ValdaLor.Code;
using ValdaLor.Classes;
using App.Config;
using App.Tokens;
using Formatting;
using HtmlExport;

namespace PrintRendering
{
    /// <summary>
    /// Only static members are shown here, and they produce strings rather than printing anything.
    /// The inherited ReceiptBuilder helpers (FormatFontText, BuildContactBlock and others) turn a
    /// Font plus text into the pieces that are concatenated here.
    /// </summary>
    class ReceiptPrinter : ReceiptBuilder
    {
        /// <summary>
        /// Builds the leading part of the receipt and fills the caller's fonts array as a side
        /// effect. The returned string and the fonts must be used together, because RenderReceipt
        /// and BuildFooter index into the same array.
        /// </summary>
        protected static string BuildStyleSheet(ValdaLor.Code.PrintTypes printType, out Font[] fonts)
        {
            // Display settings are read once per call from a shared global, so any change to
            // DisplayData between calls changes the next receipt.
            ValdaLor.Code.DisplayInfo display = ValdaLor.Code.Utils.DisplayData;
            // The array always has five slots. If printType is none of the three cases below,
            // every slot stays null and lineHeight, logoSize and pageWidth stay empty.
            fonts = new Font[5];
            string lineHeight = "";
            string logoSize = "";
            string pageWidth = "";
            // Each print type takes a consecutive block of five fonts from display.Fonts: A4 uses
            // indexes 0–4, A5 uses 5–9 and thermal uses 10–14. display.Fonts must therefore hold
            // at least 15 entries when thermal is used.
            switch (printType)
            {
                case ValdaLor.Code.PrintTypes.A4:
                    fonts[0] = display.Fonts[0];
                    fonts[1] = display.Fonts[1];
                    fonts[2] = display.Fonts[2];
                    fonts[3] = display.Fonts[3];
                    fonts[4] = display.Fonts[4];
                    // lineHeight and pageWidth are set only for A4 and A5. They are read only in
                    // the non-thermal branch further down, so leaving them empty for thermal has
                    // no effect on the output.
                    lineHeight = Resources2.StringTable.Lookup(unchecked(-104945618 - 1107714996) ^ -1212659524);
                    logoSize = display.LogoSizeA4;
                    pageWidth = Resources2.StringTable.Lookup(691493367 ^ 691481067);
                    break;
                case ValdaLor.Code.PrintTypes.A5:
                    fonts[0] = display.Fonts[5];
                    fonts[1] = display.Fonts[6];
                    fonts[2] = display.Fonts[7];
                    fonts[3] = display.Fonts[8];
                    fonts[4] = display.Fonts[9];
                    lineHeight = Resources2.StringTable.Lookup(106917611 ^ 106914355);
                    logoSize = display.LogoSizeA5;
                    pageWidth = Resources2.StringTable.Lookup(1310811713 >> 5 ^ 40978124);
                    break;
                // Thermal takes its logo size from LogoSizeFish and sets neither line height nor
                // page width. Its layout width is supplied later by RenderReceipt from
                // display.FishWidth.
                case ValdaLor.Code.PrintTypes.Thermal:
                    fonts[0] = display.Fonts[10];
                    fonts[1] = display.Fonts[11];
                    fonts[2] = display.Fonts[12];
                    fonts[3] = display.Fonts[13];
                    fonts[4] = display.Fonts[14];
                    logoSize = display.LogoSizeFish;
                    break;
            }
            // The contact block is built once from the chosen fonts and logo size, then inserted
            // into whichever branch below runs. It is therefore computed even when only one of its
            // uses applies.
            string contactBlock = ReceiptBuilder.BuildContactBlock(fonts, logoSize);
            StringBuilder html = new StringBuilder();
            html.Append(Resources2.StringTable.Lookup(~-355483394 ^ 355487597));
            html.Append(Resources2.StringTable.Lookup(-1275435421 ^ -1275455673));
            // Thermal output uses only the display.Line value here. A4 and A5 instead mix in the
            // even, odd, header and title background colours as well as the line value.
            if (printType == ValdaLor.Code.PrintTypes.Thermal)
            {
                html.Append(Resources2.StringTable.Lookup(1783396402 ^ 1783366862) + display.Line + Resources2.StringTable.Lookup(unchecked(-1318176706 + 828981431) ^ -489223811));
                html.Append(Resources2.StringTable.Lookup(-750728884 ^ 1004412117 ^ -392169637));
                html.Append(Resources2.StringTable.Lookup(-1261680216 ^ -1261685648));
                html.Append(Resources2.StringTable.Lookup(1168111894 >> 6 ^ 18219508));
                html.Append(Resources2.StringTable.Lookup(84131511 ^ 84132091));
                html.Append(Resources2.StringTable.Lookup(1508667372 ^ 1508643176));
                html.Append(Resources2.StringTable.Lookup(1327501961 ^ 1327524937));
                html.Append(Resources2.StringTable.Lookup(-1068713136 ^ -1068710524));
                html.Append(Resources2.StringTable.Lookup(1712808650 ^ 1712734570));
                html.Append(Resources2.StringTable.Lookup(-1111394284 ^ -1111467104));
                html.Append(Resources2.StringTable.Lookup(-576519863 ^ -576576859));
            }
            else
            {
                // The colour values are inserted as plain strings between fixed table entries.
                // Whatever DisplayInfo holds ends up in the output unchanged.
                html.Append(Resources2.StringTable.Lookup(929713610 ^ 929709298) + display.BackColorEven + Resources2.StringTable.Lookup(-1595378260 ^ -687314642 ^ 2011196682));
                html.Append(Resources2.StringTable.Lookup(350225000 ^ 350254074) + display.BackColorOdd + Resources2.StringTable.Lookup(unchecked(594742422 - 1196792252) ^ -602078382));
                html.Append(Resources2.StringTable.Lookup(1797080488 ^ 1797076040) + display.Line + Resources2.StringTable.Lookup(-1292197393 ^ -1292185497));
                html.Append(Resources2.StringTable.Lookup(1511300783 ^ 1511373487));
                html.Append(Resources2.StringTable.Lookup(1275228544 << 4 ^ -1071236018));
                html.Append(Resources2.StringTable.Lookup(1209383756 ^ 1209311184));
                html.Append(Resources2.StringTable.Lookup(unchecked(1027838609 - -1261341635) ^ -2005769332));
                html.Append(Resources2.StringTable.Lookup(-11866580 ^ -11887430) + display.BackColorHeader + Resources2.StringTable.Lookup(-1271501576 << 2 ^ -791035630));
                html.Append(Resources2.StringTable.Lookup(746483386 ^ 746539968) + display.BackColorHeader + Resources2.StringTable.Lookup(1228991782 ^ 1228971988));
                html.Append(Resources2.StringTable.Lookup(1327501961 ^ 1327521911) + display.BackColorTitle + Resources2.StringTable.Lookup(84131511 ^ 84134981));
                html.Append(Resources2.StringTable.Lookup(1508667372 ^ 1508723262) + display.BackColorTitle + Resources2.StringTable.Lookup(unchecked(-2078371942 + 773581978) ^ -1304817978));
                html.Append(Resources2.StringTable.Lookup(unchecked(834309398 + 624135758) ^ 1458464176));
                html.Append(Resources2.StringTable.Lookup(1209383756 ^ 1209310538) + display.BackColorHeader + Resources2.StringTable.Lookup(52893516 ^ 52913598));
                html.Append(Resources2.StringTable.Lookup(1168111894 >> 6 ^ 18307550) + display.BackColorTitle + Resources2.StringTable.Lookup(896373834 ^ 896394936));
                html.Append(Resources2.StringTable.Lookup(unchecked(-1785684659 + -486603352) ^ 2022605927) + display.BackColorOdd + Resources2.StringTable.Lookup(-846484689 ^ -846472739));
            }
            html.Append(Resources2.StringTable.Lookup(1205282887 << 6 ^ -171285862));
            html.Append(Resources2.StringTable.Lookup(-819155823 ^ -1240794434 ^ 2032543133));
            // The second half differs by type. Thermal inserts only the contact block, while A4
            // and A5 also insert page width, line height, ClubConfiguration.SettingText04, a date
            // colour and, optionally, the print date.
            if (printType == ValdaLor.Code.PrintTypes.Thermal)
            {
                html.Append(Resources2.StringTable.Lookup(-1261680216 ^ -1261683116));
                html.Append(Resources2.StringTable.Lookup(1552689959 ^ 1552702733) + contactBlock + Resources2.StringTable.Lookup(-162893259 ^ -162921281));
            }
            else
            {
                // The date colour starts as one table entry and is replaced only when
                // PrintDateColor is exactly 1. Any other value, including 0 or 2, keeps the
                // default.
                string printdatecolor = Resources2.StringTable.Lookup(691493367 ^ 691481241);
                if (display.PrintDateColor == 1)
                {
                    printdatecolor = Resources2.StringTable.Lookup(-1292197393 ^ -1292184961);
                }
                html.Append(Resources2.StringTable.Lookup(unchecked(679281331 + 1639374175) ^ -1976331222));
                // pageWidth and lineHeight appear twice, here and two lines below, so both spots
                // change together when the print type changes.
                html.Append(Resources2.StringTable.Lookup(-819155823 ^ -1240794434 ^ 2032542411) + pageWidth + Resources2.StringTable.Lookup(unchecked(-697939460 + 2087301265) ^ 1389334131) + lineHeight + Resources2.StringTable.Lookup(-846484689 ^ -846471447) + ClubConfiguration.SettingText04 + Resources2.StringTable.Lookup(~-1800558093 ^ 1800545278));
                html.Append(Resources2.StringTable.Lookup(-428451128 ^ -428462878) + contactBlock + Resources2.StringTable.Lookup(-1292197393 ^ -1292183707));
                html.Append(Resources2.StringTable.Lookup(158355826 ^ 158344598) + pageWidth + Resources2.StringTable.Lookup(1876124041 ^ 1876104567) + lineHeight + Resources2.StringTable.Lookup(1996865144 ^ 1996867808) + printdatecolor + Resources2.StringTable.Lookup(1760833562 ^ 1760839358));
                // A PrintDate value of 2 puts today's date and the current time in the A4/A5
                // header, in that order, each passed through DateFormatter.Localize. Thermal
                // output shows the same information in BuildFooter instead.
                if (display.PrintDate == 2)
                {
                    html.Append(Resources2.StringTable.Lookup(2039091161 ^ 2039118197) + DateFormatter.Localize(DateFormatter.ToDateString(DateTime.Today)) + Resources2.StringTable.Lookup(~-1800558093 ^ 1800544476) + DateFormatter.Localize(DateTime.Now.ToString(Resources2.StringTable.Lookup(1508667372 ^ 1508645132))));
                }
                html.Append(Resources2.StringTable.Lookup(1996865144 ^ 1996867826));
            }
            // This closing piece is appended for every print type, after either branch.
            html.Append(Resources2.StringTable.Lookup(-492062120 >> 4 ^ -30749365));
            return html.ToString();
        }

        /// <summary>
        /// Builds the closing part of the receipt. fonts must be the array filled by
        /// BuildStyleSheet, because slots 1 and 2 are read for phone and address text.
        /// </summary>
        protected static string BuildFooter(ValdaLor.Code.PrintTypes printType, Font[] fonts)
        {
            ValdaLor.Code.DisplayInfo display = ValdaLor.Code.Utils.DisplayData;
            StringBuilder footer = new StringBuilder();
            string container = "";
            // container is one of three table entries chosen by print type. An unlisted type
            // leaves it empty, and it is still inserted into the date and branding pieces below.
            switch (printType)
            {
                case ValdaLor.Code.PrintTypes.A4:
                    container = Resources2.StringTable.Lookup(-122215347 ^ -122214161);
                    break;
                case ValdaLor.Code.PrintTypes.A5:
                    container = Resources2.StringTable.Lookup(1396360715 ^ 1396361933);
                    break;
                case ValdaLor.Code.PrintTypes.Thermal:
                    container = Resources2.StringTable.Lookup(unchecked(1686784721 - 1052356544) ^ 634427315);
                    break;
            }
            if (printType == ValdaLor.Code.PrintTypes.Thermal)
            {
                // A Tel or Address value of 3 places that item in the footer. Other values leave
                // it out, and the wrapper pieces are written only when at least one of the two is
                // 3.
                if (display.Tel == 3 || display.Address == 3)
                {
                    String str = "";
                    if (display.Tel == 3)
                    {
                        // Phone text is localized but address text is not, and each uses its own
                        // font slot (1 for phone, 2 for address).
                        str += ReceiptBuilder.FormatFontText(fonts[1], DateFormatter.Localize(display.TelText)) + Resources2.StringTable.Lookup(1396360715 ^ 1396355291);
                    }
                    if (display.Address == 3)
                    {
                        str += ReceiptBuilder.FormatFontText(fonts[2], display.AddressText) + Resources2.StringTable.Lookup(746483386 ^ 746461290);
                    }
                    footer.Append(Resources2.StringTable.Lookup(52893516 ^ 52912304));
                    footer.Append(Resources2.StringTable.Lookup(unchecked(-814538896 + -1069752709) ^ -1884366075) + str + Resources2.StringTable.Lookup(unchecked(-380506184 - 1210569707) ^ -1591055033));
                    footer.Append(Resources2.StringTable.Lookup(52893516 ^ 52912546));
                }
                // Only thermal output shows the print date in the footer. The colour rule matches
                // BuildStyleSheet: PrintDateColor 1 selects the alternate entry.
                if (display.PrintDate == 2)
                {
                    string printdatecolor = Resources2.StringTable.Lookup(162344199 ^ 162356841);
                    if (display.PrintDateColor == 1)
                    {
                        printdatecolor = Resources2.StringTable.Lookup(-113834527 ^ -113805711);
                    }
                    footer.Append(Resources2.StringTable.Lookup(-1593856187 << 2 ^ -2080456070) + printdatecolor + Resources2.StringTable.Lookup(1978091090 ^ 1978087850) + container + Resources2.StringTable.Lookup(350225000 ^ 350257788));
                    footer.Append(Resources2.StringTable.Lookup(1978091090 ^ 1978123896));
                    // Here the time comes first and the date second, the reverse of the A4/A5
                    // header order in BuildStyleSheet.
                    footer.Append(Resources2.StringTable.Lookup(1327501961 ^ 1327534667) + DateFormatter.Localize(DateTime.Now.ToString(Resources2.StringTable.Lookup(unchecked(1318971171 + -2029881534) ^ -710924155))) + Resources2.StringTable.Lookup(-85738764 ^ -85771716) + DateFormatter.Localize(DateFormatter.ToDateString(DateTime.Today)));
                    footer.Append(Resources2.StringTable.Lookup(unchecked(393959177 - -1621719892) ^ 2015660353));
                }
                footer.Append(Resources2.StringTable.Lookup(350225000 ^ 350257806) + container + Resources2.StringTable.Lookup(-1691478827 >> 4 ^ -105750293));
                footer.Append(Resources2.StringTable.Lookup(unchecked(927664226 + -768301629) ^ 159373715));
                // SettingText04 also appears in the A4/A5 header, so thermal and page output both
                // carry it, just in different places.
                footer.Append(Resources2.StringTable.Lookup(-2069325192 ^ -2069357998) + ClubConfiguration.SettingText04 + Resources2.StringTable.Lookup(1360857649 ^ 1360887747));
                footer.Append(Resources2.StringTable.Lookup(-1737614412 ^ -1737593734));
                footer.Append(Resources2.StringTable.Lookup(-113834527 ^ -113806839));
            }
            else
            {
                // Same phone/address rule as the thermal branch, with different surrounding
                // pieces. A4/A5 footers then end with the branding line built from container
                // instead of the thermal tail.
                if (display.Tel == 3 || display.Address == 3)
                {
                    String str = "";
                    if (display.Tel == 3)
                    {
                        str += ReceiptBuilder.FormatFontText(fonts[1], DateFormatter.Localize(display.TelText)) + Resources2.StringTable.Lookup(unchecked(-1228062940 + 965134725) ^ -262898055);
                    }
                    if (display.Address == 3)
                    {
                        str += ReceiptBuilder.FormatFontText(fonts[2], display.AddressText) + Resources2.StringTable.Lookup(1783396402 ^ 1783369442);
                    }
                    footer.Append(Resources2.StringTable.Lookup(-846484689 ^ -846471981));
                    footer.Append(Resources2.StringTable.Lookup(1760833562 ^ 1760839800) + str + Resources2.StringTable.Lookup(691493367 ^ 691482493));
                    footer.Append(Resources2.StringTable.Lookup(1360857649 ^ 1360887007));
                }
                footer.Append(ReceiptBuilder.BuildBrandingLine(container));
            }
            // This final piece is appended for every print type.
            footer.Append(Resources2.StringTable.Lookup(1360857649 ^ 1360875893));

            return footer.ToString();
        }

        /// <summary>
        /// Produces the signature area for one cell. The labels come from SignDescList[signIndex],
        /// and each signature column's width comes from the caller's split of the cell weight. Only
        /// SignCount values 1 to 4 produce output; any other count returns an empty string.
        /// </summary>
        protected static string BuildSignatureBlock(ValdaLor.Code.DisplayInfo display, Font[] fonts, int firstWidth, int secondWidth, bool square, int signIndex)
        {
            // signIndex must be a valid index into display.SignDescList. RenderReceipt reads the
            // same entry, so both see the same settings.
            SignDesc sign = display.SignDescList[signIndex];
            StringBuilder html = new StringBuilder();
            // The image piece starts as a fixed table entry. When SignDigitalEnable is set, it is
            // replaced by a path-based piece that places ClubConfiguration.AppDirectory between
            // two entries.
            string signImage = Resources2.StringTable.Lookup(-1441010648 ^ -1441084500);
            if (sign.SignDigitalEnable)
            {
                signImage = Resources2.StringTable.Lookup(-849624218 << 6 ^ 1458699820) + ClubConfiguration.AppDirectory + Resources2.StringTable.Lookup(-492062120 >> 4 ^ -30698609);
            }
            // square chooses between two layouts. They differ in fixed pieces and in which label
            // carries the image: the square layout attaches it to the last label of the first row,
            // the other layout to Sign1.
            if (square)
            {
                // Labels always use font slot 3. Counts of 3 and 4 split the labels over two rows
                // of two columns: the first row uses firstWidth and the second uses secondWidth.
                switch (sign.SignCount)
                {
                    // With one signature, Sign1 and the image fill the first column and the second
                    // column is written empty at secondWidth.
                    case 1:
                        html.Append(Resources2.StringTable.Lookup(~-1800558093 ^ 1800544698));
                        html.Append(Resources2.StringTable.Lookup(-707680340 ^ -707751946) + firstWidth.ToString() + Resources2.StringTable.Lookup(1209383756 ^ 1209308124) + ReceiptBuilder.FormatFontText(fonts[3], sign.Sign1) + Resources2.StringTable.Lookup(unchecked(-867829271 + -1308678613) ^ 2118473412) + signImage + Resources2.StringTable.Lookup(unchecked(-1228062940 + 965134725) ^ -262898141));
                        html.Append(Resources2.StringTable.Lookup(1209383756 ^ 1209307926) + secondWidth.ToString() + Resources2.StringTable.Lookup(1924645028 << 4 ^ 729621360));
                        html.Append(Resources2.StringTable.Lookup(2044680029 ^ 2044666003));
                        break;
                    // For two signatures in the square layout, the image follows Sign2, not Sign1.
                    case 2:
                        html.Append(Resources2.StringTable.Lookup(1147614120 ^ 1147618334));
                        html.Append(Resources2.StringTable.Lookup(-576519863 ^ -576575213) + firstWidth.ToString() + Resources2.StringTable.Lookup(896373834 ^ 896318682) + ReceiptBuilder.FormatFontText(fonts[3], sign.Sign1) + Resources2.StringTable.Lookup(-610078298 ^ -610018320));
                        html.Append(Resources2.StringTable.Lookup(1396360715 ^ 1396436561) + secondWidth.ToString() + Resources2.StringTable.Lookup(~-573373620 ^ 573429287) + ReceiptBuilder.FormatFontText(fonts[3], sign.Sign2) + Resources2.StringTable.Lookup(unchecked(-867829271 + -1308678613) ^ 2118473412) + signImage + Resources2.StringTable.Lookup(961115649 ^ 961085579));
                        html.Append(Resources2.StringTable.Lookup(-1196863316 >> 6 ^ -18689396));
                        break;
                    // For three signatures, the second row holds Sign3 in the first column and an
                    // empty second column, so the grid stays two columns wide.
                    case 3:
                        html.Append(Resources2.StringTable.Lookup(-707680340 ^ -707669990));
                        html.Append(Resources2.StringTable.Lookup(-259600274 << 6 ^ 565523418) + firstWidth.ToString() + Resources2.StringTable.Lookup(-1726218022 ^ -1726142390) + ReceiptBuilder.FormatFontText(fonts[3], sign.Sign1) + Resources2.StringTable.Lookup(-327712997 >> 2 ^ -81988208));
                        html.Append(Resources2.StringTable.Lookup(unchecked(927664226 + -768301629) ^ 159286911) + secondWidth.ToString() + Resources2.StringTable.Lookup(-929966925 ^ -930021849) + ReceiptBuilder.FormatFontText(fonts[3], sign.Sign2) + Resources2.StringTable.Lookup(-846484689 ^ -846471681) + signImage + Resources2.StringTable.Lookup(162344199 ^ 162356109));
                        html.Append(Resources2.StringTable.Lookup(unchecked(-124909366 + 2041334243) ^ 1916413283));
                        html.Append(Resources2.StringTable.Lookup(-1359667473 ^ -350270671 ^ 1172972136));
                        html.Append(Resources2.StringTable.Lookup(1360857649 ^ 1360798315) + firstWidth.ToString() + Resources2.StringTable.Lookup(-438520386 ^ -438461138) + ReceiptBuilder.FormatFontText(fonts[3], sign.Sign3) + Resources2.StringTable.Lookup(-1157458670 ^ -1157382332));
                        html.Append(Resources2.StringTable.Lookup(-381975925 >> 4 ^ -23949198) + secondWidth.ToString() + Resources2.StringTable.Lookup(896373834 ^ 896318842));
                        html.Append(Resources2.StringTable.Lookup(-1196863316 >> 6 ^ -18689396));
                        break;
                    // Four signatures fill both rows. Only Sign2 carries the image; Sign3 and
                    // Sign4 are plain labels.
                    case 4:
                        html.Append(Resources2.StringTable.Lookup(1876124041 ^ 1876104767));
                        html.Append(Resources2.StringTable.Lookup(unchecked(-867829271 + -1308678613) ^ 2118387790) + firstWidth.ToString() + Resources2.StringTable.Lookup(1712808650 ^ 1712736858) + ReceiptBuilder.FormatFontText(fonts[3], sign.Sign1) + Resources2.StringTable.Lookup(-259600274 << 6 ^ 565522902));
                        html.Append(Resources2.StringTable.Lookup(-1196863316 >> 6 ^ -18641640) + secondWidth.ToString() + Resources2.StringTable.Lookup(-197545311 ^ -197617611) + ReceiptBuilder.FormatFontText(fonts[3], sign.Sign2) + Resources2.StringTable.Lookup(-1693002687 ^ -1693015407) + signImage + Resources2.StringTable.Lookup(-1266819133 << 1 ^ 1761331468));
                        html.Append(Resources2.StringTable.Lookup(-1200136604 ^ -1200150102));
                        html.Append(Resources2.StringTable.Lookup(~-1800558093 ^ 1800544698));
                        html.Append(Resources2.StringTable.Lookup(-846484689 ^ -846560395) + firstWidth.ToString() + Resources2.StringTable.Lookup(-2113049536 ^ -2113125168) + ReceiptBuilder.FormatFontText(fonts[3], sign.Sign3) + Resources2.StringTable.Lookup(-549711858 ^ -549635496));
                        html.Append(Resources2.StringTable.Lookup(1482816939 << 5 ^ 205430074) + secondWidth.ToString() + Resources2.StringTable.Lookup(-1196863316 >> 6 ^ -18640938) + ReceiptBuilder.FormatFontText(fonts[3], sign.Sign4) + Resources2.StringTable.Lookup(-879648677 ^ -199639470 ^ 1065956447));
                        html.Append(Resources2.StringTable.Lookup(-11866580 ^ -11888158));
                        break;
                }
            }
            else
            {
                // In this layout the image always follows Sign1, including for counts 2 to 4. That
                // is the main difference from the square branch apart from the fixed pieces.
                switch (sign.SignCount)
                {
                    case 1:
                        html.Append(Resources2.StringTable.Lookup(1807523496 ^ 1807542558));
                        html.Append(Resources2.StringTable.Lookup(1996865144 ^ 1996789282) + firstWidth.ToString() + Resources2.StringTable.Lookup(-1595378260 ^ -687314642 ^ 2011247634) + ReceiptBuilder.FormatFontText(fonts[3], sign.Sign1) + Resources2.StringTable.Lookup(-259600274 << 6 ^ 565472592) + signImage + Resources2.StringTable.Lookup(unchecked(-716389800 + -112435898) ^ -828806892));
                        html.Append(Resources2.StringTable.Lookup(unchecked(-1785684659 + -486603352) ^ 2022607535) + secondWidth.ToString() + Resources2.StringTable.Lookup(1924645028 << 4 ^ 729621360));
                        html.Append(Resources2.StringTable.Lookup(964503126 ^ 964514200));
                        break;
                    case 2:
                        html.Append(Resources2.StringTable.Lookup(1552689959 ^ 1552702609));
                        html.Append(Resources2.StringTable.Lookup(1810673738 ^ 1810733072) + firstWidth.ToString() + Resources2.StringTable.Lookup(-1278185686 ^ -1278130246) + ReceiptBuilder.FormatFontText(fonts[3], sign.Sign1) + Resources2.StringTable.Lookup(unchecked(-814538896 + -1069752709) ^ -1884320965) + signImage + Resources2.StringTable.Lookup(858704041 ^ 858701347));
                        html.Append(Resources2.StringTable.Lookup(unchecked(927664226 + -768301629) ^ 159286911) + secondWidth.ToString() + Resources2.StringTable.Lookup(-1261680216 ^ -1261608132) + ReceiptBuilder.FormatFontText(fonts[3], sign.Sign2) + Resources2.StringTable.Lookup(unchecked(-133059626 + -240835125) ^ -373818377));
                        html.Append(Resources2.StringTable.Lookup(-327712997 >> 2 ^ -81942520));
                        break;
                    // As in the square branch, count 3 leaves the second column of the second row
                    // empty at secondWidth.
                    case 3:
                        html.Append(Resources2.StringTable.Lookup(1807523496 ^ 1807542558));
                        html.Append(Resources2.StringTable.Lookup(-1278185686 ^ -1278130320) + firstWidth.ToString() + Resources2.StringTable.Lookup(-122215347 ^ -122286883) + ReceiptBuilder.FormatFontText(fonts[3], sign.Sign1) + Resources2.StringTable.Lookup(585647274 ^ 585642618) + signImage + Resources2.StringTable.Lookup(unchecked(-716389800 + -112435898) ^ -828806892));
                        html.Append(Resources2.StringTable.Lookup(-750728884 ^ 1004412117 ^ -392167997) + secondWidth.ToString() + Resources2.StringTable.Lookup(-162893259 ^ -162834271) + ReceiptBuilder.FormatFontText(fonts[3], sign.Sign2) + Resources2.StringTable.Lookup(84131511 ^ 84055265));
                        html.Append(Resources2.StringTable.Lookup(~1022621565 ^ -1022591156));
                        html.Append(Resources2.StringTable.Lookup(unchecked(2110446498 + 1761194998) ^ -423299026));
                        html.Append(Resources2.StringTable.Lookup(-879648677 ^ -199639470 ^ 1065956947) + firstWidth.ToString() + Resources2.StringTable.Lookup(unchecked(834309398 + 624135758) ^ 1458516980) + ReceiptBuilder.FormatFontText(fonts[3], sign.Sign3) + Resources2.StringTable.Lookup(unchecked(2110446498 + 1761194998) ^ -423254578));
                        html.Append(Resources2.StringTable.Lookup(-430918399 ^ 750405468 ^ -890512889) + secondWidth.ToString() + Resources2.StringTable.Lookup(-428451128 ^ -428379144));
                        html.Append(Resources2.StringTable.Lookup(-455842963 ^ -455863133));
                        break;
                    case 4:
                        html.Append(Resources2.StringTable.Lookup(1168111894 >> 6 ^ 18221138));
                        html.Append(Resources2.StringTable.Lookup(162344199 ^ 162268509) + firstWidth.ToString() + Resources2.StringTable.Lookup(-610078298 ^ -610019018) + ReceiptBuilder.FormatFontText(fonts[3], sign.Sign1) + Resources2.StringTable.Lookup(-122215347 ^ -122203491) + signImage + Resources2.StringTable.Lookup(84131511 ^ 84133949));
                        html.Append(Resources2.StringTable.Lookup(-1737614412 ^ -1737542674) + secondWidth.ToString() + Resources2.StringTable.Lookup(unchecked(-133059626 + -240835125) ^ -373818571) + ReceiptBuilder.FormatFontText(fonts[3], sign.Sign2) + Resources2.StringTable.Lookup(1228991782 ^ 1229047664));
                        html.Append(Resources2.StringTable.Lookup(1712808650 ^ 1712788740));
                        html.Append(Resources2.StringTable.Lookup(-11866580 ^ -11888230));
                        html.Append(Resources2.StringTable.Lookup(-1111394284 ^ -1111470002) + firstWidth.ToString() + Resources2.StringTable.Lookup(350225000 ^ 350300920) + ReceiptBuilder.FormatFontText(fonts[3], sign.Sign3) + Resources2.StringTable.Lookup(-750728884 ^ 1004412117 ^ -392167473));
                        html.Append(Resources2.StringTable.Lookup(unchecked(1027838609 - -1261341635) ^ -2005715442) + secondWidth.ToString() + Resources2.StringTable.Lookup(unchecked(-1785684659 + -486603352) ^ 2022606945) + ReceiptBuilder.FormatFontText(fonts[3], sign.Sign4) + Resources2.StringTable.Lookup(unchecked(-696113402 - -692575843) ^ -3461313));
                        html.Append(Resources2.StringTable.Lookup(-2113049536 ^ -2113070194));
                        break;
                }
            }
            return html.ToString();
        }

        /// <summary>
        /// Builds the full receipt from rows of cells, in order: style sheet and header, an opening
        /// that depends on print type, one entry per row, then the footer. An empty rows list still
        /// produces the header and footer.
        /// </summary>
        public static string RenderReceipt(List<List<LabeledToken>> rows, ValdaLor.Code.PrintTypes printType, int signIndex)
        {
            ValdaLor.Code.DisplayInfo display = ValdaLor.Code.Utils.DisplayData;
            // sign is read here only to check SignEnable for signature cells. The labels
            // themselves are fetched again inside BuildSignatureBlock.
            SignDesc sign = display.SignDescList[signIndex];

            Font[] fonts;
            StringBuilder html = new StringBuilder();
            // fonts is filled by this call and reused below and in BuildFooter. It must therefore
            // be called first.
            html.Append(ReceiptPrinter.BuildStyleSheet(printType, out fonts));
            if (printType == ValdaLor.Code.PrintTypes.Thermal)
            {
                // display.FishWidth is inserted as text and also parsed with int.Parse for
                // FormatFontWithCount. A non-numeric value throws FormatException before any row
                // is written.
                html.Append(Resources2.StringTable.Lookup(1994105257 ^ 1994120889) + display.FishWidth + Resources2.StringTable.Lookup(-85738764 ^ -85735996) + ReceiptBuilder.FormatFontWithCount(fonts[4], int.Parse(display.FishWidth)) + Resources2.StringTable.Lookup(-85738764 ^ -85733986));
            }
            else
            {
                // A4 and A5 open the body with the slot-4 font tag and no width count.
                html.Append(Resources2.StringTable.Lookup(1250356520 ^ 1250335268) + ReceiptBuilder.FormatFontOpenTag(fonts[4]) + Resources2.StringTable.Lookup(1978091090 ^ 1978085688));
            }
            // Each row gets its own opening and closing piece, even when every cell in it is
            // skipped.
            foreach (List<LabeledToken> row in rows)
            {
                html.Append(Resources2.StringTable.Lookup(1807523496 ^ 1807542558));
                foreach (LabeledToken cell in row)
                {
                    // Square and Circle cells both become signature blocks. Only Square selects
                    // the square layout; Circle uses the other one.
                    if (cell.Type == CellKind.Square || cell.Type == CellKind.Circle)
                    {
                        // break leaves the whole cell loop for this row, not just this cell. When
                        // signatures are disabled, every cell after the first signature cell in
                        // the row is also dropped, while the row's closing piece is still written.
                        if (!sign.SignEnable)
                        {
                            break;
                        }
                        // The cell weight is split with integer division, and any odd unit goes to
                        // the second column. For example, weight 5 gives firstWidth 2 and
                        // secondWidth 3, and weight 1 gives 0 and 1.
                        int firstWidth = cell.GetWeight() / 2;
                        int secondWidth = cell.GetWeight() - firstWidth;
                        html.Append(ReceiptPrinter.BuildSignatureBlock(display, fonts, firstWidth, secondWidth, cell.Type == CellKind.Square, signIndex));
                    }
                    else if (cell.Text.Trim() == "" && cell.GetWeight() < 2 && cell.Type != CellKind.None && cell.GetCaption() == "")
                    {
                        // Reached for a cell whose text is blank after trimming, whose weight is
                        // below 2, whose type is not None and which has no caption. Such a cell
                        // gets one fixed filler piece instead of the normal cell output. cell.Text
                        // must not be null, since Trim is called on it.
                        html.Append(Resources2.StringTable.Lookup(585647274 ^ 585723690));
                    }
                    else
                    {
                        // A normal cell writes its weight and spacing only when each is above 1. A
                        // value of 1 or less falls back to whatever the fixed pieces imply.
                        html.Append(Resources2.StringTable.Lookup(unchecked(927664226 + -768301629) ^ 159286699));
                        if (cell.GetWeight() > 1)
                        {
                            html.Append(Resources2.StringTable.Lookup(1996865144 ^ 1996789216) + cell.GetWeight().ToString() + Resources2.StringTable.Lookup(1308560634 ^ 1308588908));
                        }
                        if (cell.GetSpacing() > 1)
                        {
                            html.Append(Resources2.StringTable.Lookup(1396360715 ^ 1396436411) + cell.GetSpacing().ToString() + Resources2.StringTable.Lookup(-1446505253 ^ -1446485171));
                        }
                        // Only captioned cells format their text with the cell's own font.
                        // GetScale must be within 0 to 4 for the five-slot fonts array.
                        // Uncaptioned text is written with no font formatting.
                        if (cell.GetCaption() != "")
                        {
                            html.Append(Resources2.StringTable.Lookup(-879648677 ^ -199639470 ^ 1065881615) + cell.GetCaption() + Resources2.StringTable.Lookup(-11866580 ^ -11888314));
                            html.Append(ReceiptBuilder.FormatFontText(fonts[cell.GetScale()], DateFormatter.Localize(cell.Text)));
                        }
                        else
                        {
                            // Uncaptioned text is still localized, just written after a fixed
                            // piece with no font wrapping.
                            html.Append(Resources2.StringTable.Lookup(1910004535 << 6 ^ 1981201066) + DateFormatter.Localize(cell.Text));
                        }
                        html.Append(Resources2.StringTable.Lookup(906454158 ^ 906433028));
                    }
                }
                // Closes the row even when the signature check above stopped the cell loop early.
                html.Append(Resources2.StringTable.Lookup(-1292197393 ^ -1292184031));
            }
            html.Append(Resources2.StringTable.Lookup(-438520386 ^ -438517162));
            // The same fonts array goes to the footer, so the footer's phone and address fonts
            // match the print type chosen at the start.
            html.Append(ReceiptPrinter.BuildFooter(printType, fonts));
            return html.ToString();
        }
    }
}
