/*
 * Builds the HTML pieces of printed receipts and their headers from System.Drawing fonts and the
 * display settings returned by Utils.DisplayData. Small formatters turn a Font into inline
 * font-style markup, and ParseFont reads a "family; size; style=..." text back into a Font. Each
 * header builder picks one of three five-font sets and some layout numbers from its paper flag,
 * returns them through out parameters, and embeds a contact or logo block built from the same
 * fonts. BuildFullReceipt is the main path: it calls BuildInvoiceHeader first and then uses the
 * returned fonts and paper size for the column titles, data rows, footer rows, signatures, contact
 * footer and branding line. BuildAddressLine separately joins a first line with optional phone,
 * mobile and address parts for thermal or HTML output.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Drawing;
using System.Globalization;

using ValdaLor.Code;
using StringTable = Resources2.StringTable;
using DateFormatter = Formatting.DateFormatter;
using ClubConfiguration = App.Config.ClubConfiguration;

namespace HtmlExport
{
    /// <summary>
    /// 字体和Html之间的转换的工具类
    /// </summary>
	class ReceiptBuilder
	{
        /// <summary>
        /// 格式化字符串 
        /// </summary>
        public static string FormatColoredFontText(Font font, string text, string color)
        {
            // The size uses the invariant culture so the decimal point is always '.', for example
            // 10.5 gives "10.5pt" even where the current culture writes "10,5". The color goes
            // straight into the style attribute, and the text is appended unchanged.
            string html = "<font style=\"font: " + font.FontFamily.Name;
            html = html + " " + font.Size.ToString(CultureInfo.InvariantCulture) + "pt";
            html = html + ";color:" + color + ";\">";

            // Bold opens before italic so the tags nest properly, for example a bold italic font
            // gives <b><i>text</i></b>.
            if (font.Bold == true)
            {
                html += "<b>";
            }
            if (font.Italic == true)
            {
                html += "<i>";
            }
            html += text;
            // Closing tags come in the reverse order of the opening ones so the nesting stays
            // valid.
            if (font.Italic == true)
            {
                html += "</i>";
            }
            if (font.Bold == true)
            {
                html += "</b>";
            }
            html += "</font>";
            return html;
        }
        /// <summary>
        /// 格式化字符串 
        /// </summary>
        public static string FormatFontText(Font font, string text)
        {
            // Same markup as FormatColoredFontText but without a color declaration, so the text
            // keeps the color of its surroundings.
            string html = "<font style=\"font: " + font.FontFamily.Name;
            html = html + " " + font.Size.ToString(CultureInfo.InvariantCulture) + "pt";
            html = html + ";\">";
            if (font.Bold == true)
            {
                html += "<b>";
            }
            if (font.Italic == true)
            {
                html += "<i>";
            }
            html += text;
            if (font.Italic == true)
            {
                html += "</i>";
            }
            if (font.Bold == true)
            {
                html += "</b>";
            }
            html += "</font>";
            return html;
        }
        /// <summary>
        /// 格式化字符串 
        /// </summary>
        public static string FormatFontOpenTag(Font font)
        {
            // Only an opening tag is returned, and the caller must close it with </font>. Bold and
            // italic become words in the font shorthand instead of b and i tags, for example
            // Tahoma 9pt bold gives <font style="font: Tahoma 9pt bold">.
            string html = "<font style=\"font: " + font.FontFamily.Name + " " + font.Size.ToString(CultureInfo.InvariantCulture) + "pt";
            if (font.Bold == true)
            {
                html += " bold";
            }
            if (font.Italic == true)
            {
                html += " italic";
            }
            html += "\">";
            return html;
        }
        /// <summary>
        /// 格式化字符串 
        /// </summary>
        public static string FormatPositionedFont(Font font, int b, int width, int height)
        {
            // The style words come first, then b as a percentage when it is non-zero, then width
            // as a percentage and height in pixels. For example, a regular Arial 8pt font with b =
            // 0, width = 50 and height = 20 gives <font style="font: Arial 8pt 50%; height:
            // 20px;">.
            string html = "<font style=\"font: " + font.FontFamily.Name + " " + font.Size.ToString(CultureInfo.InvariantCulture) + "pt";
            if (font.Bold == true)
            {
                html += " bold";
            }
            if (font.Italic == true)
            {
                html += " italic";
            }
            // With b = 0 no extra percentage is written, so the width percentage directly follows
            // the size or style words.
            if (b != 0)
            {
                html += " " + b.ToString() + "%;";
            }
            html += " " + width.ToString() + "%; height: " + height.ToString() + "px;\">";
            return html;
        }
        /// <summary>
        /// 格式化字符串
        /// </summary>
        public static string FormatFontWithCount(Font font, int width)
        {
            // Width is written twice, once as a percentage and once as a pixel height, and bold or
            // italic come after the height. For example, width 30 with a bold Tahoma 9pt font
            // gives font: Tahoma 9pt 30%; height:30px; bold.
            string html = "<font style=\"font: " + font.FontFamily.Name + " " + font.Size.ToString(CultureInfo.InvariantCulture) +
                "pt" + " " + width.ToString() + "%; height:" + width.ToString() + "px;";
            if (font.Bold == true)
            {
                html += " bold";
            }
            if (font.Italic == true)
            {
                html += " italic";
            }
            html += "\">";
            return html;
        }
        /// <summary>
        /// 按照有逗号的字符解析
        /// </summary>
        public static Font ParseFont(string fontText)
        {
            // The text is read as a family name, then a size part, then an optional "style=" list,
            // all split by one separator character. For example, "Arial;10pt;style=Bold" gives
            // Arial, 10 and Bold. A null or blank text gives null instead of a Font.
            CultureInfo culture = CultureInfo.InvariantCulture;
            if (fontText == null)
            {
                return null;
            }
            string trimmed = fontText.Trim();
            if (trimmed.Length == 0)
            {
                return null;
            }
            // The candidates are tried in this order: the Arabic semicolon, ';', the culture's
            // list separator, then ','. The first one found past position 0 wins.
            char[] separators = new char[] { '؛', ';', culture.TextInfo.ListSeparator[0], ',' };
            // separator ends up holding the one that actually split the string, and later splits of
            // the size and style parts use only that character.
            char separator = separators[0];

            // When no candidate is found past position 0, the whole trimmed text stays the family
            // name and the size stays at its 8.25 default.
            string familyName = trimmed;

            string styleText = null;
            float size = 8.25f;
            FontStyle style = FontStyle.Regular;
            GraphicsUnit unit = GraphicsUnit.Point;
            int separatorIndex = -1;
            // A separator at index 0 does not count, so a text that starts with ';' is searched
            // again with the next candidate.
            foreach (char candidate in separators)
            {
                separatorIndex = trimmed.IndexOf(candidate);
                separator = candidate;
                if (separatorIndex > 0)
                {
                    break;
                }
            }
            // Every later step needs a real split, so text without one returns a Font with the
            // default size and a regular style.
            if (separatorIndex > 0)
            {
                familyName = trimmed.Substring(0, separatorIndex);
                // A separator that is the last character leaves nothing to parse, so size and
                // style keep their defaults.
                if (separatorIndex < trimmed.Length - 1)
                {
                    // The size part runs from just after the first separator up to "style=", or up
                    // to the end of the text when there is no style list. In
                    // "Arial;10pt;style=Bold", styleIndex is 11 and the size text is "10pt;".
                    int styleIndex = trimmed.IndexOf("style=");
                    string sizeText;
                    if (styleIndex != -1)
                    {
                        styleText = trimmed.Substring(styleIndex, trimmed.Length - styleIndex);
                        if (!styleText.StartsWith("style="))
                        {
                            throw new Exception();
                        }
                        sizeText = trimmed.Substring(separatorIndex + 1, styleIndex - separatorIndex - 1);
                    }
                    else
                    {
                        sizeText = trimmed.Substring(separatorIndex + 1, trimmed.Length - separatorIndex - 1);
                    }
                    string numberPart = null;
                    string unitPart = null;
                    sizeText = sizeText.Trim();
                    int sizeTextLength = sizeText.Length;
                    // The number is every character before the first letter. In "10pt;" that is
                    // "10", and "10.5pt" gives "10.5". Separator characters and spaces at the
                    // edges are then trimmed away.
                    if (sizeTextLength > 0)
                    {
                        int numberLength = 0;
                        while (numberLength < sizeTextLength && !char.IsLetter(sizeText[numberLength]))
                        {
                            numberLength++;
                        }
                        char[] trimChars = new char[] { separator, ' ' };
                        if (numberLength > 0)
                        {
                            numberPart = sizeText.Substring(0, numberLength).Trim(trimChars);
                        }
                        if (numberLength < sizeTextLength)
                        {
                            unitPart = sizeText.Substring(numberLength).TrimEnd(trimChars);
                        }
                    }
                    if (numberPart != null)
                    {
                        numberPart = numberPart.Replace("pt", "");
                    }
                    string[] sizeParts = new string[] { numberPart, unitPart };
                    // The number is converted with the invariant culture, so "10.5" parses but
                    // "10,5" does not. Any conversion failure is rethrown as a plain Exception.
                    if (sizeParts[0] != null)
                    {
                        try
                        {
                            size = (float)TypeDescriptor.GetConverter(typeof(float)).ConvertFromString(null, culture, sizeParts[0]);
                        }
                        catch
                        {
                            throw new Exception();
                        }
                    }
                    if (styleText != null)
                    {
                        // styleText always starts with "style=", so equalsIndex is 5 and the
                        // substring takes exactly the rest. "style=Bold;Italic" gives
                        // "Bold;Italic".
                        int equalsIndex = styleText.IndexOf("=");
                        string styleList = styleText.Substring(equalsIndex + 1, (styleText.Length - "style=".Length));
                        char[] styleSeparators = new char[] { separator };
                        // The style list is split by the same separator that split the family
                        // name, so "style=Bold,Italic" is one entry when ';' was the separator.
                        foreach (string styleEntry in styleList.Split(styleSeparators))
                        {
                            string styleName = styleEntry.Trim();
                            try
                            {
                                // Names are matched without regard to case, so "bold" works, and
                                // each entry is ORed into the running style. An unknown or empty
                                // entry, such as the one after a trailing separator, makes
                                // Enum.Parse fail and ends in a plain Exception.
                                style |= (FontStyle)Enum.Parse(typeof(FontStyle), styleName, true);
                            }
                            catch (Exception ex)
                            {
                                if (!(ex is InvalidEnumArgumentException))
                                {
                                    throw new Exception();
                                }
                                throw;
                            }
                            FontStyle knownStyles = FontStyle.Bold | FontStyle.Italic | FontStyle.Underline | FontStyle.Strikeout;
                            // The running style must stay inside Bold, Italic, Underline and
                            // Strikeout. A numeric entry such as "16" parses to the value 16, and
                            // 16 | 15 is not 15, so it throws InvalidEnumArgumentException.
                            if ((style | knownStyles) != knownStyles)
                            {
                                throw new InvalidEnumArgumentException("value", (int)style, typeof(FontStyle));
                            }
                        }
                    }
                }
            }
            // The unit is always Point, because nothing in the parser changes unit.
            return new Font(familyName, size, style, unit);
        }
        /// <summary>
        /// 获取样式内容
        /// </summary>
        public static string BuildHeaderStyles(bool isA4, out Font[] fonts, out string paperSize)
        {
            // Fonts[0..4] belong to the layout chosen when isA4 is true and Fonts[5..9] to the other
            // one. The caller receives the set in fonts, indexed 0 to 4.
            DisplayInfo display = Utils.DisplayData;
            fonts = new Font[5];
            fonts[0] = display.Fonts[0];
            fonts[1] = display.Fonts[1];
            fonts[2] = display.Fonts[2];
            fonts[3] = display.Fonts[3];
            fonts[4] = display.Fonts[4];
            // paperSize is returned to the caller with a different value for each of the two layouts: "56"
            // when isA4 is true and "57" otherwise.
            paperSize = "56";
            if (isA4 == false)
            {
                fonts[0] = display.Fonts[5];
                fonts[1] = display.Fonts[6];
                fonts[2] = display.Fonts[7];
                fonts[3] = display.Fonts[8];
                fonts[4] = display.Fonts[9];
                paperSize = "57";
            }

            // The CSS defines the .even and .odd row backgrounds and the dashed .line border from
            // the display colors. BuildFullReceipt's cells use the .even class. The body font is
            // fixed at Tahoma 10pt.
            StringBuilder html = new StringBuilder();
            html.Append("<style type=\"text/css\">");
            html.Append("BODY{font-family:Tahoma;FONT-SIZE: 10pt;margin-top:0px;margin-left:0px;}");
            html.Append(".even{background-color: " + display.BackColorEven + ";padding:1px}");
            html.Append(".odd{background-color: " + display.BackColorOdd + ";padding:1px}");
            html.Append(".line{  border-top-width: 1px; border-top-style: dashed; border-top-color: " + display.Line + "; }");
            html.Append("table{border-collapse: collapse}");
            html.Append("</style>");
            html.Append("<table>");
            html.Append("<tr>");
            html.Append("      <td nowrap class=\"cl\" bgcolor=\"" + display.BackColorHeader + "\">");
            html.Append("            <th align=\"right\" bgcolor=\"" + display.BackColorHeader + "\">");
            html.Append("            <th align=\"right\" bgcolor=\"" + display.BackColorTitle + "\">");
            // The title background color is placed between two StringTable entries, so the markup
            // around it depends on what those entries hold.
            html.Append(StringTable.Lookup(75218) + display.BackColorTitle + StringTable.Lookup(29426));
            html.Append("              <font style=\"font-size:8px;\">&nbsp;</font>");
            html.Append("      <td class=\"cl\" bgcolor=\"" + display.BackColorHeader + "\">");
            html.Append("            <th align=\"right\" bgcolor=\"" + display.BackColorTitle + "\" valign=\"top\">");
            html.Append("            <th align=\"right\" bgcolor=\"" + display.BackColorOdd + "\" valign=\"top\">");
            html.Append("</th>");
            html.Append("</tr>");
            return html.ToString();
        }
        /// <summary>
        /// 获取简单的Html内容
        /// </summary>
        public static string BuildAltHeaderStyles(out Font[] fonts, out string paperSize)
        {
            DisplayInfo display = Utils.DisplayData;
            fonts = new Font[5];
            // This header always uses the third font set, Fonts[10..14], and returns "30" in paperSize
            // whatever the layout is.
            fonts[0] = display.Fonts[10];
            fonts[1] = display.Fonts[11];
            fonts[2] = display.Fonts[12];
            fonts[3] = display.Fonts[13];
            fonts[4] = display.Fonts[14];
            paperSize = "30";
            // There is no style block here. The table is laid out right to left, with display.Line
            // as the outer cell background and a white inner header cell holding an 8px spacer.
            StringBuilder html = new StringBuilder();
            html.Append("<table border=\"0\" cellspacing=\"0\" cellpadding=\"1\" dir=\"rtl\">");
            html.Append("<tr>");
            html.Append("      <td nowrap class=\"cl\" bgcolor=\"" + display.Line + "\">");
            html.Append("        <table border=\"0\" cellspacing=\"0\" cellpadding=\"1\" width=\"100%\">");
            html.Append("	      <tr>");
            html.Append("            <th align=\"right\" bgcolor=\"white\">");
            html.Append("              <font style=\"font-size:8px;\">&nbsp;</font>");
            html.Append("            </td>");
            html.Append("          </tr>");
            html.Append("        </table>");
            html.Append("	</td>");
            return html.ToString();
        }
        /// <summary>
        /// 格式化html内容
        /// </summary>
        public static string BuildInvoiceHeader(bool isA4, out Font[] fonts, out string paperSize)
        {
            DisplayInfo display = Utils.DisplayData;
            fonts = new Font[5];
            fonts[0] = display.Fonts[0];
            fonts[1] = display.Fonts[1];
            fonts[2] = display.Fonts[2];
            fonts[3] = display.Fonts[3];
            fonts[4] = display.Fonts[4];
            // widthText, paperSize and sizeText are paired per layout: 190/85/47 when isA4 is true and 141/51/45 otherwise.
            // sizeText and widthText are written into the image size string below, and the logo size also depends
            // on the same flag.
            string widthText = "190";
            paperSize = "85";
            string logoSize = display.LogoSizeA4;
            string sizeText = "47";
            if (isA4 == false)
            {
                fonts[0] = display.Fonts[5];
                fonts[1] = display.Fonts[6];
                fonts[2] = display.Fonts[7];
                fonts[3] = display.Fonts[8];
                fonts[4] = display.Fonts[9];
                widthText = "141";
                paperSize = "51";
                logoSize = display.LogoSizeA5;
                sizeText = "45";
            }
            // The contact block is built only after the layout is settled, so it gets the chosen
            // font set and logo size. Inside it, fonts[0] is used for the name, fonts[1] for the
            // phone and fonts[2] for the address.
            string contactBlock = BuildContactBlock(fonts, logoSize);
            StringBuilder html = new StringBuilder();
            // This style block matches BuildHeaderStyles except that the body font is 10.5pt.
            html.Append("<style type=\"text/css\">");
            html.Append("BODY{font-family:Tahoma;FONT-SIZE: 10.5pt;margin-top:0px;margin-left:0px;}");
            html.Append(".even{background-color: " + display.BackColorEven + ";padding:1px}");
            html.Append(".odd{background-color: " + display.BackColorOdd + ";padding:1px}");
            html.Append(".line{  border-top-width: 1px; border-top-style: dashed; border-top-color: " + display.Line + "; }");
            html.Append("table{border-collapse: collapse}");
            html.Append("</style>");
            html.Append("<table border=\"0\" cellspacing=\"0\" cellpadding=\"1\">");
            html.Append("<tr>");
            html.Append("      <td nowrap class=\"cl\"  bgcolor=\"" + display.BackColorHeader + "\">");
            html.Append("            <th align=\"right\" bgcolor=\"" + display.BackColorHeader + "\">");
            html.Append("            <th align=\"right\" bgcolor=\"" + display.BackColorTitle + "\">");
            html.Append(StringTable.Lookup(75218) + display.BackColorTitle + StringTable.Lookup(29426));
            html.Append("              <font style=\"font-size:8px;\">&nbsp;</font>");
            html.Append("      <td class=\"cl\"  bgcolor=\"" + display.BackColorHeader + "\">");
            html.Append("            <th align=\"right\" bgcolor=\"" + display.BackColorTitle + "\" valign=\"top\">");
            html.Append("            <th align=\"right\" bgcolor=\"" + display.BackColorOdd + "\" valign=\"top\">");

            //日期颜色
            string dateColor = "#000000";
            // Only PrintDateColor equal to 1 turns the date gray (#808080). Every other value
            // leaves it black.
            if (display.PrintDateColor == 1)
            {
                dateColor = "#808080";
            }
            html.Append("              <font style=\"font-size:8px;\">&nbsp;</font>");
            html.Append("            </td>");
            html.Append("          </tr>");
            // The image source holds the size pair for the layout, "47mm,190mm" for A4 and
            // "45mm,141mm" otherwise, followed by ClubConfiguration.SettingText04.
            html.Append(string.Concat(new string[]
			{
				"<img src=\"",
				sizeText,
				"mm,",
				widthText,
				"mm\">",
				ClubConfiguration.SettingText04,
				"\">"
			}));
            html.Append("      <th align=\"left\" valign=\"top\">" + contactBlock + "      </td>");
            // The same size pair is repeated inside a spacer font. A span in dateColor is then
            // opened, and the optional date goes into it until the </font> that follows.
            html.Append(string.Concat(new string[]
			{
				"<font style=\"font-size:8px;\">&nbsp;",
				sizeText,
				"mm,",
				widthText,
				"mm\">",
				"</font>",
				"<font style=\"color:",
				dateColor,
				";\">"
			}));
            // The date line appears only when PrintDate equals 2. Today's date and the current
            // time, the time formatted with a StringTable pattern, each pass through
            // DateFormatter.Localize and sit between StringTable pieces.
            if (display.PrintDate == 2)
            {
                html.Append(StringTable.Lookup(30380) + DateFormatter.Localize(DateFormatter.ToDateString(DateTime.Today)) + StringTable.Lookup(30416) + DateFormatter.Localize(DateTime.Now.ToString(StringTable.Lookup(30432))));
            }
            html.Append("</font>");
            html.Append("</th>");
            html.Append("</table>");
            return html.ToString();
        }
        /// <summary>
        /// 格式化html内容
        /// </summary>
        public static string BuildOrderHeader(bool isA4, out Font[] fonts, out string layoutNumbers, string numberLine, string numberSecondLine, string dateLine, string dateSecondLine)
        {
            DisplayInfo display = Utils.DisplayData;
            fonts = new Font[5];
            fonts[0] = display.Fonts[0];
            fonts[1] = display.Fonts[1];
            fonts[2] = display.Fonts[2];
            fonts[3] = display.Fonts[3];
            fonts[4] = display.Fonts[4];
            // n is the second size in the image string and tracks the last number of
            // layoutNumbers. o is "48" in both layouts and is printed as text in a font sized by
            // sizeText.
            string n = "56";
            // layoutNumbers carries three comma-separated numbers for the caller: "72,16,56" when isA4 is true
            // and "80,16,57" otherwise. The last number matches n.
            layoutNumbers = "72,16,56";
            string o = "48";
            string logoSize = display.LogoSizeA4;
            string sizeText = "47";
            if (isA4 == false)
            {
                fonts[0] = display.Fonts[5];
                fonts[1] = display.Fonts[6];
                fonts[2] = display.Fonts[7];
                fonts[3] = display.Fonts[8];
                fonts[4] = display.Fonts[9];
                n = "57";
                layoutNumbers = "80,16,57";
                o = "48";
                logoSize = display.LogoSizeA5;
                sizeText = "45";
            }
            // BuildLogoBlock shows only the name and logo image, using fonts[0]. Phone and address
            // are not part of this header.
            string logoBlock = BuildLogoBlock(fonts, logoSize);
            StringBuilder html = new StringBuilder();
            html.Append("<style type=\"text/css\">");
            html.Append("BODY{font-family:Tahoma;FONT-SIZE: 10pt;margin-top:0px;margin-left:0px;}");
            html.Append(".even{background-color: " + display.BackColorEven + ";padding:1px}");
            html.Append(".odd{background-color: " + display.BackColorOdd + ";padding:1px}");
            html.Append(".line{  border-top-width: 1px; border-top-style: dashed; border-top-color: " + display.Line + "; }");
            html.Append("table{border-collapse: collapse}");
            html.Append("</style>");
            // The empty div with page-break-after makes the order header start on a new printed
            // page.
            html.Append("<div STYLE=\"page-break-after: always\"></div>");
            html.Append("<table>");
            html.Append("      <td nowrap class=\"cl\"  bgcolor=\"" + display.BackColorHeader + "\">");
            html.Append("            <th align=\"right\" bgcolor=\"" + display.BackColorHeader + "\">");
            html.Append("            <th align=\"right\" bgcolor=\"" + display.BackColorTitle + "\">");
            html.Append(StringTable.Lookup(75218) + display.BackColorTitle + StringTable.Lookup(29426));
            html.Append("              <font style=\"font-size:8px;\">&nbsp;</font>");
            html.Append("      <td class=\"cl\"  bgcolor=\"" + display.BackColorHeader + "\">");
            html.Append("            <th align=\"right\" bgcolor=\"" + display.BackColorTitle + "\" valign=\"top\">");
            html.Append("            <th align=\"right\" bgcolor=\"" + display.BackColorOdd + "\" valign=\"top\">");
            html.Append("              <font style=\"font-size:8px;\">&nbsp;</font>");
            html.Append("            </td>");
            html.Append("          </tr>");
            // The image markup combines sizeText and n, for example 47 and 56 for A4, followed by
            // ClubConfiguration.SettingText04.
            html.Append(string.Concat(new string[]
			{
				"<img src=\"",
				sizeText,
				"mm\">",
				n,
				"mm\">",
				ClubConfiguration.SettingText04,
				"\">"
			}));
            html.Append("<th align=\"left\" valign=\"top\">" + logoBlock + "</td>");
            // For A4 this prints "48" at a font size of 47pt, and 45pt otherwise.
            html.Append(string.Concat(new string[]
			{
				"<font style=\"font-size:",
				sizeText,
				"pt;\">",
				o,
				"</font>"
			}));
            // The number and date blocks appear only when their flag equals 2. numberLine/numberSecondLine and dateLine/dateSecondLine are
            // each printed as a main line with a smaller or larger second line below.
            if (display.FactorNumber == 2)
            {
                // The number's second line is set at 8.25pt. Both lines pass through
                // DateFormatter.Localize.
                html.Append(DateFormatter.Localize(numberLine) + "<br><font style=\"font-size:8.25pt;\">" + DateFormatter.Localize(numberSecondLine) + "</font>");
            }
            if (display.FactorDate == 2)
            {
                // The date's second line is set at 16pt.
                html.Append(DateFormatter.Localize(dateLine) + "<br><font style=\"font-size:16pt;\">" + DateFormatter.Localize(dateSecondLine));
            }
            html.Append("</th>");
            html.Append("</table>");
            return html.ToString();
        }
        /// <summary>
        /// 格式化html内容
        /// </summary>
        public static string BuildBrandingLine(string a)
        {
            // Registered copies get an empty string. Otherwise a notice block is built from the
            // paper size a, fixed Chinese text, StringTable entries and ClubConfiguration values,
            // and it starts and ends with <br>.
            StringBuilder b = new StringBuilder();
            if (!App.Licensing.Bootstrapper.LicenseService.IsRegistered)
            {
                b.Append("<br>打印机参数：纸尺寸：" + a + StringTable.Lookup(302726));
                b.Append(" 条码纸尺寸：89mm 用户名称：printer@mail.example");
                b.Append(" 版本：" + ClubConfiguration.AppDirectory + StringTable.Lookup(302958));
                b.Append(StringTable.Lookup(302998) + ClubConfiguration.SettingText02 + StringTable.Lookup(303128));
                b.Append(StringTable.Lookup(30670));
                b.Append(StringTable.Lookup(302776));
                b.Append(StringTable.Lookup(303178));
                b.Append(" 版权所有©2011-2099 示例软件公司保留所有权利。");
                b.Append("<br>");
            }
            return b.ToString();
        }
        /// <summary>
        /// 获取简单的Html内容
        /// </summary>
        public static string BuildFishHeader(out Font[] fonts, out string paperSize)
        {
            DisplayInfo display = Utils.DisplayData;
            fonts = new Font[5];
            fonts[0] = display.Fonts[10];
            fonts[1] = display.Fonts[11];
            fonts[2] = display.Fonts[12];
            fonts[3] = display.Fonts[13];
            fonts[4] = display.Fonts[14];
            paperSize = "30";
            // BuildFishHeader uses its own logo size and the third font set, and its contact block
            // uses fonts[1] and fonts[2] from that set.
            string logoSize = display.LogoSizeFish;
            string contactBlock = BuildContactBlock(fonts, logoSize);
            // This uses the same right-to-left table skeleton as BuildAltHeaderStyles, then closes
            // the row and places the contact block in a cell of its own.
            StringBuilder html = new StringBuilder();
            html.Append("<table border=\"0\" cellspacing=\"0\" cellpadding=\"1\" dir=\"rtl\">");
            html.Append("<tr>");
            html.Append("      <td nowrap class=\"cl\" bgcolor=\"" + display.Line + "\">");
            html.Append("        <table border=\"0\" cellspacing=\"0\" cellpadding=\"1\" width=\"100%\">");
            html.Append("	      <tr>");
            html.Append("            <th align=\"right\" bgcolor=\"white\">");
            html.Append("              <font style=\"font-size:8px;\">&nbsp;</font>");
            html.Append("            </td>");
            html.Append("          </tr>");
            html.Append("        </table>");
            html.Append("	</td>");
            html.Append("    </tr>");
            html.Append("<th>" + contactBlock + "</th>");
            html.Append("</table>");
            return html.ToString();
        }
        /// <summary>
        /// LOGO图片内容设置
        /// </summary>
        protected static string BuildContactBlock(Font[] fonts, string logoSize)
        {
            // Name equal to 2 shows the shop name, and Logo then picks the order of name, image
            // and contact lines. Logo values outside 1 to 5 leave that branch empty. Phone and
            // address print here only when their flag is 2. The flag value 3 is handled in
            // BuildFullReceipt's footer instead.
            DisplayInfo display = Utils.DisplayData;
            string html = "";
            if (display.Name == 2)
            {
                switch (display.Logo)
                {
                    // Case 1 prints no image: the name, then the phone and address each on its own
                    // line.
                    case 1:
                        html = html + FormatFontText(fonts[0], DateFormatter.Localize(display.NameText)) + "<br>";
                        if (display.Tel == 2)
                        {
                            html = html + FormatFontText(fonts[1], DateFormatter.Localize(display.TelText)) + "<br>";
                        }
                        if (display.Address == 2)
                        {
                            html = html + FormatFontText(fonts[2], display.AddressText) + "<br> ";
                        }
                        break;
                    case 2:
                        // Case 2 puts the image first. It is built from StringTable pieces around
                        // logoSize and ClubConfiguration.AppDirectory, and the name and contact
                        // lines follow.
                        html = html + StringTable.Lookup(30966) + logoSize + StringTable.Lookup(30994) + ClubConfiguration.AppDirectory + StringTable.Lookup(31016);
                        html = html + FormatFontText(fonts[0], DateFormatter.Localize(display.NameText)) + "<br>";
                        if (display.Tel == 2)
                        {
                            html = html + FormatFontText(fonts[1], DateFormatter.Localize(display.TelText)) + "<br>";
                        }
                        if (display.Address == 2)
                        {
                            html = html + FormatFontText(fonts[2], display.AddressText) + "<br> ";
                        }
                        break;
                    case 3:
                        // Case 3 prints the name before the image, and the address gets a trailing
                        // space instead of a <br>.
                        html = html + FormatFontText(fonts[0], DateFormatter.Localize(display.NameText)) + "<br>";
                        html = html + StringTable.Lookup(30966) + logoSize + StringTable.Lookup(30994) + ClubConfiguration.AppDirectory + StringTable.Lookup(31016);
                        if (display.Tel == 2)
                        {
                            html = html + FormatFontText(fonts[1], DateFormatter.Localize(display.TelText)) + "<br>";
                        }
                        if (display.Address == 2)
                        {
                            html = html + FormatFontText(fonts[2], display.AddressText) + " ";
                        }
                        break;
                    case 4:
                        // The image string here is fixed to "56mm,1900" and ignores logoSize. The onError
                        // handler swaps in "45mm,1900" when that source fails to load.
                        html += "<img src=\"56mm,1900\" onError=\"if(this.src.indexOf('56mm,1900') != -1)this.src='45mm,1900'\">";
                        // The name sits on its own line between the fixed image and a second image
                        // built from logoSize.
                        html = html + "<br>" + FormatFontText(fonts[0], DateFormatter.Localize(display.NameText)) + "<br>";
                        html = html + StringTable.Lookup(31260) + logoSize + StringTable.Lookup(30994) + ClubConfiguration.AppDirectory + StringTable.Lookup(31432);
                        html += "<br>";
                        // Here the phone and address share one 10.5pt span on a single line,
                        // separated by a space only when both are shown. Cases 1 to 3 put each on
                        // its own line instead.
                        if (display.Tel == 2 || display.Address == 2)
                        {
                            html += "<font style=\"font-size:10.5pt;\">";
                            if (display.Tel == 2)
                            {
                                html += FormatFontText(fonts[1], DateFormatter.Localize(display.TelText));
                            }
                            if (display.Tel == 2 && display.Address == 2)
                            {
                                html += " ";
                            }
                            if (display.Address == 2)
                            {
                                html += FormatFontText(fonts[2], display.AddressText);
                            }
                            html += "</font>";
                        }
                        html += "<br>";
                        break;
                    case 5:
                        // Case 5 is like case 4 but without the fixed image: a blank line, the
                        // sized image, then the name with extra line breaks.
                        html += "<br>";
                        html = html + StringTable.Lookup(31654) + logoSize + StringTable.Lookup(30994) + ClubConfiguration.AppDirectory + StringTable.Lookup(31432);
                        html = html + "<br>" + FormatFontText(fonts[0], DateFormatter.Localize(display.NameText)) + "<br>";
                        html += "<br>";
                        if (display.Tel == 2 || display.Address == 2)
                        {
                            html += "<font style=\"font-size:10.5pt;\">";
                            if (display.Tel == 2)
                            {
                                html += FormatFontText(fonts[1], DateFormatter.Localize(display.TelText));
                            }
                            if (display.Tel == 2 && display.Address == 2)
                            {
                                html += " ";
                            }
                            if (display.Address == 2)
                            {
                                html += FormatFontText(fonts[2], display.AddressText);
                            }
                            html += "</font>";
                        }
                        html += "<br>";
                        break;
                }
            }
            else
            {
                // With Name other than 2 the name is left out, and the logo image appears unless
                // Logo is 1.
                if (display.Logo != 1)
                {
                    // The onError check searches for AppDirectory and not for logoSize, so the fallback
                    // fires only when the failing source contains that text.
                    html = html + "<img src=\"" + logoSize + "mm,1900\" onError=\"if(this.src.indexOf('" + ClubConfiguration.AppDirectory + "mm,1900') != -1)this.src='45mm,1900'\">";
                }
                // The address text is not passed through DateFormatter.Localize, while the name
                // and phone are, here and in every other branch.
                if (display.Tel == 2)
                {
                    html = html + FormatFontText(fonts[1], DateFormatter.Localize(display.TelText)) + "<br>";
                }
                if (display.Address == 2)
                {
                    html = html + FormatFontText(fonts[2], display.AddressText) + "";
                }
            }
            return html;
        }
        /// <summary>
        /// LOGO图片内容设置
        /// </summary>
        private static string BuildLogoBlock(Font[] fonts, string logoSize)
        {
            // This mirrors BuildContactBlock's choice of name and image order for Logo 1 to 5, but
            // adds no phone or address lines. Each image tag is written inline from logoSize.
            DisplayInfo display = Utils.DisplayData;
            string html = "";
            if (display.Name == 2)
            {
                switch (display.Logo)
                {
                    case 1:
                        html = html + FormatFontText(fonts[0], DateFormatter.Localize(display.NameText)) + "<br>";
                        break;
                    case 2:
                        // Case 2 puts the image directly before the name, with no line break
                        // between them.
                        html = html + "<img src=\""+logoSize+"mm,1900\" onError=\"if(this.src.indexOf('"+ClubConfiguration.AppDirectory+"mm,1900') != -1)this.src='45mm,1900'\">";
                        html = html + FormatFontText(fonts[0], DateFormatter.Localize(display.NameText));
                        break;
                    case 3:
                        html = html + FormatFontText(fonts[0], DateFormatter.Localize(display.NameText)) + "<br>";
                        html = html + "<img src=\""+logoSize+"mm,1900\" onError=\"if(this.src.indexOf('"+ClubConfiguration.AppDirectory+"mm,1900') != -1)this.src='45mm,1900'\">";
                        break;
                    case 4:
                        // Case 4 shows the fixed 56mm image, then the name, then the image sized
                        // by logoSize.
                        html += "<img src=\"56mm,1900\" onError=\"if(this.src.indexOf('56mm,1900') != -1)this.src='45mm,1900'\">";
                        html = html + "<br>" + FormatFontText(fonts[0], DateFormatter.Localize(display.NameText)) + "<br>";
                        html = html + "<img src=\""+logoSize+"mm,1900\" onError=\"if(this.src.indexOf('"+ClubConfiguration.AppDirectory+"mm,1900') != -1)this.src='45mm,1900'\">";
                        html += "<br>";
                        break;
                    case 5:
                        html += "<br>";
                        html = html + "<img src=\""+logoSize+"mm,1900\" onError=\"if(this.src.indexOf('"+ClubConfiguration.AppDirectory+"mm,1900') != -1)this.src='45mm,1900'\">";
                        html = html + "<br>" + FormatFontText(fonts[0], DateFormatter.Localize(display.NameText)) + "<br>";
                        html += "<br>";
                        break;
                }
            }
            else
            {
                if (display.Logo != 1)
                {
                    html = html + "<img src=\"" + logoSize + "mm,1900\" onError=\"if(this.src.indexOf('" + ClubConfiguration.AppDirectory + "mm,1900') != -1)this.src='45mm,1900'\">+<br>";
                }
            }
            return html;
        }
        /// <summary>
        /// 获取单列HTML内容
        /// </summary>
        public static string BuildReceipt(string title, List<string> headers, List<string[]> rows, string[] totals, bool isA4)
        {
            // This is BuildFullReceipt with no footer, discount or round-off rows, using only the
            // title, headers, rows and totals.
            return BuildReceiptWithFooterRows(title, headers, rows, totals, isA4, null);
        }
        /// <summary>
        /// 获取单列HTML内容
        /// </summary>
        public static string BuildReceiptWithFooterRows(string title, List<string> headers, List<string[]> rows, string[] totals, bool isA4, string[] footerRow)
        {
            // This is BuildFullReceipt with the footer row but no discount or round-off rows.
            return BuildFullReceipt(title, headers, rows, totals, isA4, footerRow, null, null);
        }
        /// <summary>
        /// 格式化html内容
        /// </summary>
        public static string BuildFullReceipt(string title, List<string> headers, List<string[]> rows, string[] totals, bool isA4, string[] footerRow, string[] discountRow, string[] roundOffRow)
        {
            DisplayInfo display = Utils.DisplayData;
            string paperSize;
            Font[] fonts;
            StringBuilder html = new StringBuilder();
            // The header must be built first, because it fills fonts and paperSize with the fonts and the
            // layout value that every later row and the branding line use.
            html.Append(BuildInvoiceHeader(isA4, out fonts, out paperSize));
            // columnCount, the number of column titles, sets the colspan arithmetic for every totals row.
            // Those rows are skipped when their value count is not smaller than columnCount.
            int columnCount = headers.Count;
            // FormatFontOpenTag returns an unclosed tag, so fonts[4] styles whatever follows until
            // a later closing tag. It is wrapped in StringTable pieces.
            html.Append(StringTable.Lookup(30476) + FormatFontOpenTag(fonts[4]) + StringTable.Lookup(30570));
            html.Append("<br>");
            // columnCount is placed between StringTable pieces, so this title line's markup
            // changes with the number of column titles. The title uses fonts[3].
            html.Append(string.Concat(new string[]
			{
				StringTable.Lookup(30576),
				columnCount.ToString(),
				StringTable.Lookup(234960),
				FormatFontText(fonts[3], DateFormatter.Localize(title)),
				StringTable.Lookup(30622)
			}));
            html.Append("</th>");
            // Each column title is localized and printed in fonts[3] in an .even cell.
            foreach (string header in headers)
            {
                html.Append("<th class=\"even\" nowrap>" + FormatFontText(fonts[3], DateFormatter.Localize(header)) + "</th>");
            }
            html.Append("</th>");
            html.Append("<th class=\"even\" nowrap>");
            if (footerRow != null)
            {
                // With N values after the label, the label cell spans columnCount - N columns. For example,
                // columnCount = 6 and footerRow = {label, x, y} gives a label spanning 4 columns followed by 2 value
                // cells.
                int footerValueCount = footerRow.Length - 1;
                // When footerRow has as many values as there are columns or more, the whole footer
                // row is left out. The label cell gets the fixed suffix 合计.
                if (columnCount - footerValueCount > 0)
                {
                    html.Append("<th class=\"even\" nowrap colspan=\"" + (columnCount - footerValueCount) + "\">" + FormatFontText(fonts[3], DateFormatter.Localize(footerRow[0])) + "合计</th>");
                    for (int footerIndex = 1; footerIndex < footerRow.Length; footerIndex++)
                    {
                        html.Append("<th class=\"even\" nowrap>" + FormatFontText(fonts[3], DateFormatter.Localize(footerRow[footerIndex])) + "</th>");
                    }
                    html.Append("<th class=\"even\" nowrap>");
                }
            }
            foreach (string[] row in rows)
            {
                html.Append("<tr>");
                // Every row is read up to the length of the first row, so no row may be shorter
                // than rows[0], and rows must not be empty.
                for (int cellIndex = 0; cellIndex < rows[0].Length; cellIndex++)
                {
                    // A cell containing "color:" is taken as ready markup and written without
                    // DateFormatter.Localize. Every other cell, including a null one, goes through
                    // Localize.
                    if (row[cellIndex] != null && row[cellIndex].Contains("color:"))
                    {
                        html.Append("<th nowrap>" + row[cellIndex] + "</th>");
                    }
                    else
                    {
                        html.Append("<th nowrap>" + DateFormatter.Localize(row[cellIndex]) + "</th>");
                    }
                }
                html.Append("</th>");
            }
            // A null totals array skips this block. A non-null one needs at least the label at
            // index 0.
            if (totals != null)
            {
                int filledCount = 0;
                // Unlike the other footer arrays, empty entries in totals are neither counted nor
                // emitted. For example, totals = {label, "10", "", "5"} with columnCount = 5 gives a label
                // spanning 3 columns and two value cells.
                for (int countIndex = 1; countIndex < totals.Length; countIndex++)
                {
                    // Only the empty string is left out, so a null entry counts as filled and is
                    // printed.
                    if (totals[countIndex] != "")
                    {
                        filledCount++;
                    }
                }
                if (columnCount - filledCount > 0)
                {
                    // The label gets the suffix 合计. Value cells are centered here, while the label
                    // is aligned right.
                    html.Append("<tr><th class=\"even\" nowrap align=\"right\" colspan=\"" + (columnCount - filledCount) + "\">" + FormatFontText(fonts[3], DateFormatter.Localize(totals[0])) + "合计</th>");
                    for (int totalIndex = 1; totalIndex < totals.Length; totalIndex++)
                    {
                        if (totals[totalIndex] != "")
                        {
                            html.Append("<th class=\"even\" nowrap align=\"center\">" + FormatFontText(fonts[3], DateFormatter.Localize(totals[totalIndex])) + "</th>");
                        }
                    }
                    html.Append("<th></th>");
                }
            }
            // Discount rows follow the footer rule: every value after the label is counted and
            // printed, even an empty one. The label gets the suffix 减免.
            if (discountRow != null)
            {
                int discountValueCount = discountRow.Length - 1;
                if (columnCount - discountValueCount > 0)
                {
                    html.Append("<tr><th class=\"even\" nowrap align=\"right\" colspan=\"" + (columnCount - discountValueCount) + "\">" + FormatFontText(fonts[3], DateFormatter.Localize(discountRow[0])) + "减免</th>");
                    for (int discountIndex = 1; discountIndex < discountRow.Length; discountIndex++)
                    {
                        html.Append("<th class=\"even\" nowrap align=\"center\">" + FormatFontText(fonts[3], DateFormatter.Localize(discountRow[discountIndex])) + "</th>");
                    }
                    html.Append("<th></th>");
                }
            }
            // The round-off row uses the same colspan rule, with the suffix 抹零.
            if (roundOffRow != null)
            {
                int roundOffValueCount = roundOffRow.Length - 1;
                if (columnCount - roundOffValueCount > 0)
                {
                    html.Append("<tr><th class=\"even\" nowrap align=\"right\" colspan=\"" + (columnCount - roundOffValueCount) + "\">" + FormatFontText(fonts[3], DateFormatter.Localize(roundOffRow[0])) + "抹零</th>");
                    for (int roundOffIndex = 1; roundOffIndex < roundOffRow.Length; roundOffIndex++)
                    {
                        html.Append("<th class=\"even\" nowrap align=\"center\">" + FormatFontText(fonts[3], DateFormatter.Localize(roundOffRow[roundOffIndex])) + "</th>");
                    }
                    html.Append("<th></th>");
                }
            }
            // fullRowColspan makes the note and signature rows span every column title.
            int fullRowColspan = headers.Count;
            // Entry 4 of SignDescList supplies this receipt's note and signatures. The note shows
            // only when it is enabled and not empty, after one StringTable string is replaced by
            // another and the result is passed through DateFormatter.ToHtml.
            if (display.SignDescList[4].DescEnable && display.SignDescList[4].Desc != "")
            {
                html.Append("<tr><th class=\"even\" nowrap colspan=\"" + fullRowColspan + "\">" + DateFormatter.ToHtml(display.SignDescList[4].Desc.Replace(StringTable.Lookup(16368), StringTable.Lookup(30416))) + "</th>");
            }
            // SignCount from 1 to 4 prints that many signature rows. Any other count prints none,
            // even when signing is enabled.
            if (display.SignDescList[4].SignEnable)
            {
                string digitalSign = "";
                // The digital signature markup is built from StringTable pieces around
                // ClubConfiguration.AppDirectory. It follows only the first signature line.
                if (display.SignDescList[4].SignDigitalEnable)
                {
                    digitalSign = StringTable.Lookup(303616) + ClubConfiguration.AppDirectory + StringTable.Lookup(303726);
                }
                if (display.SignDescList[4].SignCount == 1)
                {
                    html.Append("<tr><th class=\"even\" nowrap align=\"left\"  colspan=\"" + fullRowColspan + "\">" + FormatFontText(fonts[3], display.SignDescList[4].Sign1) + StringTable.Lookup(30416) + digitalSign + "</th>");
                }
                else if (display.SignDescList[4].SignCount == 2)
                {
                    html.Append("<tr><th class=\"even\" nowrap align=\"left\" colspan=\"" + fullRowColspan + "\">" + FormatFontText(fonts[3], display.SignDescList[4].Sign1) + StringTable.Lookup(30416) + digitalSign + "</th>");
                    html.Append("<tr><th class=\"even\" nowrap align=\"left\"  colspan=\"" + fullRowColspan + "\">" + FormatFontText(fonts[3], display.SignDescList[4].Sign2) + "</th>");
                }
                else if (display.SignDescList[4].SignCount == 3)
                {
                    html.Append("<tr><th class=\"even\" nowrap align=\"left\"  colspan=\"" + fullRowColspan + "\">" + FormatFontText(fonts[3], display.SignDescList[4].Sign1) + StringTable.Lookup(30416) + digitalSign + "</th>");
                    html.Append("<tr><th class=\"even\" nowrap align=\"left\"  colspan=\"" + fullRowColspan + "\">" + FormatFontText(fonts[3], display.SignDescList[4].Sign2) + "</th>");
                    html.Append("<tr><th class=\"even\" nowrap align=\"left\"  colspan=\"" + fullRowColspan + "\">" + FormatFontText(fonts[3], display.SignDescList[4].Sign3) + "</th>");
                }
                else if (display.SignDescList[4].SignCount == 4)
                {
                    html.Append("<tr><th class=\"even\" nowrap align=\"left\"  colspan=\"" + fullRowColspan + "\">" + FormatFontText(fonts[3], display.SignDescList[4].Sign1) + StringTable.Lookup(30416) + digitalSign + "</th>");
                    html.Append("<tr><th class=\"even\" nowrap align=\"left\" colspan=\"" + fullRowColspan + "\">" + FormatFontText(fonts[3], display.SignDescList[4].Sign2) + "</th>");
                    html.Append("<tr><th class=\"even\" nowrap align=\"left\" colspan=\"" + fullRowColspan + "\">" + FormatFontText(fonts[3], display.SignDescList[4].Sign3) + "</th>");
                    html.Append("<tr><th class=\"even\" nowrap align=\"left\" colspan=\"" + fullRowColspan + "\">" + FormatFontText(fonts[3], display.SignDescList[4].Sign4) + "</th>");
                }
            }
            html.Append("<tr>");
            // display.Read() runs before the flag checks below, so the contact footer uses
            // whatever values Read leaves in display. The fonts chosen by the header are local and
            // are not picked again.
            display.Read();
            // A flag value of 3 places the phone or address in this footer row, while the value 2
            // places them in the header. Both values share one line, each followed by a space.
            if (display.Tel == 3 || display.Address == 3)
            {
                string contactText = "";
                if (display.Tel == 3)
                {
                    contactText = contactText + FormatFontText(fonts[1], DateFormatter.Localize(display.TelText)) + " ";
                }
                if (display.Address == 3)
                {
                    contactText = contactText + FormatFontText(fonts[2], display.AddressText) + " ";
                }
                html.Append("<tr>");
                html.Append(StringTable.Lookup(30818) + contactText + StringTable.Lookup(30346));
                html.Append("<th class=\"even\"></th>");
            }
            // paperSize comes from BuildInvoiceHeader: "85" for A4 and "51" otherwise. It is
            // printed inside the notice that BuildBrandingLine adds for unregistered copies.
            html.Append(BuildBrandingLine(paperSize));
            html.Append("</table>");
            return html.ToString();
        }
        /// <summary>
        /// 获取Tel/Address等信息
        /// </summary>
        public static string BuildAddressLine(string firstLine, string tel, string mobile, string address, ValdaLor.Code.PrintTypes printType)
        {
            string contactLine = "";
            // tel, mobile and address must not be null, because each is trimmed before its flag is checked.
            if (tel.Trim() != "" && Utils.DisplayData.FactorTel == 2)
            {
                // Each kept part is trimmed and followed by the StringTable separator. A part is
                // kept only when it is not blank and its Factor flag equals 2.
                contactLine = contactLine + tel.Trim() + StringTable.Lookup(304088);
            }
            if (mobile.Trim() != "" && Utils.DisplayData.FactorMobile == 2)
            {
                contactLine = contactLine + mobile.Trim() + StringTable.Lookup(304088);
            }
            if (address.Trim() != "" && Utils.DisplayData.FactorAddress == 2)
            {
                contactLine = contactLine + address.Trim() + StringTable.Lookup(304088);
            }
            if (contactLine != "")
            {
                // The last three characters are cut to drop the separator after the final part.
                // This matches only when that StringTable entry is three characters long.
                contactLine = contactLine.Substring(0, contactLine.Length - 3);
            }
            string result = "";
            // Thermal output joins the first line and the contact line with CRLF, and every other print
            // type uses an HTML <br>.
            if (printType == ValdaLor.Code.PrintTypes.Thermal)
            {
                // With no contact part the first line is returned alone, with no trailing line
                // break in either output form.
                if (contactLine == "")
                {
                    result = firstLine;
                }
                else
                {
                    result = firstLine + "\r\n" + contactLine;
                }
            }
            else if (contactLine == "")
            {
                result = firstLine;
            }
            else
            {
                result = firstLine + "<br>" + contactLine + "";
            }
            return result;
        }
    }
}
