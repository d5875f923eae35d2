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
        public static string FormatColoredFontText(Font a, string b, string c)
        {
            string d = "<font style=\"font: " + a.FontFamily.Name;
            d = d + " " + a.Size.ToString(CultureInfo.InvariantCulture) + "pt";
            d = d + ";color:" + c + ";\">";

            if (a.Bold == true)
            {
                d += "<b>";
            }
            if (a.Italic == true)
            {
                d += "<i>";
            }
            d += b;
            if (a.Italic == true)
            {
                d += "</i>";
            }
            if (a.Bold == true)
            {
                d += "</b>";
            }
            d += "</font>";
            return d;
        }
        /// <summary>
        /// 格式化字符串 
        /// </summary>
        public static string FormatFontText(Font a, string b)
        {
            string c = "<font style=\"font: " + a.FontFamily.Name;
            c = c + " " + a.Size.ToString(CultureInfo.InvariantCulture) + "pt";
            c = c + ";\">";
            if (a.Bold == true)
            {
                c += "<b>";
            }
            if (a.Italic == true)
            {
                c += "<i>";
            }
            c += b;
            if (a.Italic == true)
            {
                c += "</i>";
            }
            if (a.Bold == true)
            {
                c += "</b>";
            }
            c += "</font>";
            return c;
        }
        /// <summary>
        /// 格式化字符串 
        /// </summary>
        public static string FormatFontOpenTag(Font a)
        {
            string b = "<font style=\"font: " + a.FontFamily.Name + " " + a.Size.ToString(CultureInfo.InvariantCulture) + "pt";
            if (a.Bold == true)
            {
                b += " bold";
            }
            if (a.Italic == true)
            {
                b += " italic";
            }
            b += "\">";
            return b;
        }
        /// <summary>
        /// 格式化字符串 
        /// </summary>
        public static string FormatPositionedFont(Font a, int b, int c, int d)
        {
            string e = "<font style=\"font: " + a.FontFamily.Name + " " + a.Size.ToString(CultureInfo.InvariantCulture) + "pt";
            if (a.Bold == true)
            {
                e += " bold";
            }
            if (a.Italic == true)
            {
                e += " italic";
            }
            if (b != 0)
            {
                e += " " + b.ToString() + "%;";
            }
            e += " " + c.ToString() + "%; height: " + d.ToString() + "px;\">";
            return e;
        }
        /// <summary>
        /// 格式化字符串
        /// </summary>
        public static string FormatFontWithCount(Font a, int b)
        {
            string c = "<font style=\"font: " + a.FontFamily.Name + " " + a.Size.ToString(CultureInfo.InvariantCulture) +
                "pt" + " " + b.ToString() + "%; height:" + b.ToString() + "px;";
            if (a.Bold == true)
            {
                c += " bold";
            }
            if (a.Italic == true)
            {
                c += " italic";
            }
            c += "\">";
            return c;
        }
        /// <summary>
        /// 按照有逗号的字符解析
        /// </summary>
        public static Font ParseFont(string a)
        {
            CultureInfo b = CultureInfo.InvariantCulture;
            if (a == null)
            {
                return null;
            }
            string c = a.Trim();
            if (c.Length == 0)
            {
                return null;
            }
            // Separators are tried in this order and the first one found past index 0 ends the
            // family name, so "Arial; 10pt" splits at the semicolon even when a comma appears
            // later. When no separator is found past index 0, the whole trimmed string becomes the
            // family name and the size stays at 8.25.
            char[] d = new char[] { '؛', ';', b.TextInfo.ListSeparator[0], ',' };
            // g ends up holding the separator that actually split the string, and later splits of
            // the size and style parts use only that character.
            char g = d[0];

            string h = c;

            string m = null;
            // These are the defaults used for any part the string leaves out: size 8.25, regular
            // style, measured in points.
            float n = 8.25f;
            FontStyle o = FontStyle.Regular;
            GraphicsUnit p = GraphicsUnit.Point;
            int s = -1;
            foreach (char x in d)
            {
                // IndexOf returns 0 when the string starts with the separator; the loop skips that
                // case, so a string starting with one is taken whole as the family name.
                s = c.IndexOf(x);
                g = x;
                if (s > 0)
                {
                    break;
                }
            }
            if (s > 0)
            {
                h = c.Substring(0, s);
                if (s < c.Length - 1)
                {
                    // Everything from "style=" to the end is treated as the style list, and the
                    // size text is taken only from between the separator and that marker.
                    int y = c.IndexOf("style=");
                    string @as;
                    if (y != -1)
                    {
                        m = c.Substring(y, c.Length - y);
                        if (!m.StartsWith("style="))
                        {
                            throw new Exception();
                        }
                        @as = c.Substring(s + 1, y - s - 1);
                    }
                    else
                    {
                        @as = c.Substring(s + 1, c.Length - s - 1);
                    }
                    string bt = null;
                    string by = null;
                    @as = @as.Trim();
                    int cs = @as.Length;
                    if (cs > 0)
                    {
                        int dt = 0;
                        // The leading run of non-letter characters is read as the size and the
                        // rest as the unit. For "10pt" that gives "10" and "pt", and for "12.5"
                        // the whole text is the size.
                        while (dt < cs && !char.IsLetter(@as[dt]))
                        {
                            dt++;
                        }
                        char[] ej = new char[] { g, ' ' };
                        if (dt > 0)
                        {
                            bt = @as.Substring(0, dt).Trim(ej);
                        }
                        if (dt < cs)
                        {
                            by = @as.Substring(dt).TrimEnd(ej);
                        }
                    }
                    if (bt != null)
                    {
                        // A "pt" left inside the numeric part is stripped before conversion, so
                        // "10pt" and "10" both parse as 10.
                        bt = bt.Replace("pt", "");
                    }
                    string[] @do = new string[] { bt, by };
                    if (@do[0] != null)
                    {
                        try
                        {
                            // The number is converted with the invariant culture, so the decimal
                            // point must be "." whatever the machine's regional settings are. Any
                            // conversion failure is rethrown as a plain Exception.
                            n = (float)TypeDescriptor.GetConverter(typeof(float)).ConvertFromString(null, b, @do[0]);
                        }
                        catch
                        {
                            throw new Exception();
                        }
                    }
                    if (m != null)
                    {
                        int ek = m.IndexOf("=");
                        string el = m.Substring(ek + 1, (m.Length - "style=".Length));
                        char[] em = new char[] { g };
                        foreach (string ep in el.Split(em))
                        {
                            string eq = ep.Trim();
                            try
                            {
                                // Style names are parsed case-insensitively and OR-ed together, so
                                // "bold, italic" gives Bold | Italic. An unknown name throws from
                                // Enum.Parse.
                                o |= (FontStyle)Enum.Parse(typeof(FontStyle), eq, true);
                            }
                            catch (Exception es)
                            {
                                if (!(es is InvalidEnumArgumentException))
                                {
                                    throw new Exception();
                                }
                                throw;
                            }
                            FontStyle er = FontStyle.Bold | FontStyle.Italic | FontStyle.Underline | FontStyle.Strikeout;
                            // The combined flags are checked against the four known FontStyle bits
                            // after each part is added, so a numeric part outside those bits fails
                            // at once.
                            if ((o | er) != er)
                            {
                                throw new InvalidEnumArgumentException("value", (int)o, typeof(FontStyle));
                            }
                        }
                    }
                }
            }
            // The unit is always Point, because nothing in the parser changes p.
            return new Font(h, n, o, p);
        }
        /// <summary>
        /// 获取样式内容
        /// </summary>
        public static string BuildHeaderStyles(bool a, out Font[] b, out string c)
        {
            // Fonts[0..4] belong to the layout chosen when a is true and Fonts[5..9] to the other
            // one. The caller receives the set in b, indexed 0 to 4.
            DisplayInfo d = Utils.DisplayData;
            b = new Font[5];
            b[0] = d.Fonts[0];
            b[1] = d.Fonts[1];
            b[2] = d.Fonts[2];
            b[3] = d.Fonts[3];
            b[4] = d.Fonts[4];
            // c is returned to the caller with a different value for each of the two layouts: "56"
            // when a is true and "57" otherwise.
            c = "56";
            if (a == false)
            {
                b[0] = d.Fonts[5];
                b[1] = d.Fonts[6];
                b[2] = d.Fonts[7];
                b[3] = d.Fonts[8];
                b[4] = d.Fonts[9];
                c = "57";
            }

            StringBuilder e = new StringBuilder();
            e.Append("<style type=\"text/css\">");
            e.Append("BODY{font-family:Tahoma;FONT-SIZE: 10pt;margin-top:0px;margin-left:0px;}");
            e.Append(".even{background-color: " + d.BackColorEven + ";padding:1px}");
            e.Append(".odd{background-color: " + d.BackColorOdd + ";padding:1px}");
            e.Append(".line{  border-top-width: 1px; border-top-style: dashed; border-top-color: " + d.Line + "; }");
            e.Append("table{border-collapse: collapse}");
            e.Append("</style>");
            e.Append("<table>");
            e.Append("<tr>");
            e.Append("      <td nowrap class=\"cl\" bgcolor=\"" + d.BackColorHeader + "\">");
            e.Append("            <th align=\"right\" bgcolor=\"" + d.BackColorHeader + "\">");
            e.Append("            <th align=\"right\" bgcolor=\"" + d.BackColorTitle + "\">");
            // The title colour is placed between two looked-up strings, so those strings must hold
            // the markup that comes before and after the colour value.
            e.Append(StringTable.Lookup(75218) + d.BackColorTitle + StringTable.Lookup(29426));
            e.Append("              <font style=\"font-size:8px;\">&nbsp;</font>");
            e.Append("      <td class=\"cl\" bgcolor=\"" + d.BackColorHeader + "\">");
            e.Append("            <th align=\"right\" bgcolor=\"" + d.BackColorTitle + "\" valign=\"top\">");
            e.Append("            <th align=\"right\" bgcolor=\"" + d.BackColorOdd + "\" valign=\"top\">");
            e.Append("</th>");
            e.Append("</tr>");
            return e.ToString();
        }
        /// <summary>
        /// 获取简单的Html内容
        /// </summary>
        public static string BuildAltHeaderStyles(out Font[] a, out string b)
        {
            DisplayInfo c = Utils.DisplayData;
            a = new Font[5];
            // This header always uses the third font set, Fonts[10..14], and returns "30" in b
            // whatever the layout is.
            a[0] = c.Fonts[10];
            a[1] = c.Fonts[11];
            a[2] = c.Fonts[12];
            a[3] = c.Fonts[13];
            a[4] = c.Fonts[14];
            b = "30";
            StringBuilder d = new StringBuilder();
            d.Append("<table border=\"0\" cellspacing=\"0\" cellpadding=\"1\" dir=\"rtl\">");
            d.Append("<tr>");
            d.Append("      <td nowrap class=\"cl\" bgcolor=\"" + c.Line + "\">");
            d.Append("        <table border=\"0\" cellspacing=\"0\" cellpadding=\"1\" width=\"100%\">");
            d.Append("	      <tr>");
            d.Append("            <th align=\"right\" bgcolor=\"white\">");
            d.Append("              <font style=\"font-size:8px;\">&nbsp;</font>");
            d.Append("            </td>");
            d.Append("          </tr>");
            d.Append("        </table>");
            d.Append("	</td>");
            return d.ToString();
        }
        /// <summary>
        /// 格式化html内容
        /// </summary>
        public static string BuildInvoiceHeader(bool a, out Font[] b, out string c)
        {
            DisplayInfo d = Utils.DisplayData;
            b = new Font[5];
            b[0] = d.Fonts[0];
            b[1] = d.Fonts[1];
            b[2] = d.Fonts[2];
            b[3] = d.Fonts[3];
            b[4] = d.Fonts[4];
            // e, c and h are paired per layout: 190/85/47 when a is true and 141/51/45 otherwise.
            // h and e are written into the image size string below, and the logo size also depends
            // on the same flag.
            string e = "190";
            c = "85";
            string g = d.LogoSizeA4;
            string h = "47";
            if (a == false)
            {
                b[0] = d.Fonts[5];
                b[1] = d.Fonts[6];
                b[2] = d.Fonts[7];
                b[3] = d.Fonts[8];
                b[4] = d.Fonts[9];
                e = "141";
                c = "51";
                g = d.LogoSizeA5;
                h = "45";
            }
            // The contact block is built from the fonts chosen above, so it must run after the
            // layout swap.
            string m = BuildContactBlock(b, g);
            StringBuilder n = new StringBuilder();
            n.Append("<style type=\"text/css\">");
            n.Append("BODY{font-family:Tahoma;FONT-SIZE: 10.5pt;margin-top:0px;margin-left:0px;}");
            n.Append(".even{background-color: " + d.BackColorEven + ";padding:1px}");
            n.Append(".odd{background-color: " + d.BackColorOdd + ";padding:1px}");
            n.Append(".line{  border-top-width: 1px; border-top-style: dashed; border-top-color: " + d.Line + "; }");
            n.Append("table{border-collapse: collapse}");
            n.Append("</style>");
            n.Append("<table border=\"0\" cellspacing=\"0\" cellpadding=\"1\">");
            n.Append("<tr>");
            n.Append("      <td nowrap class=\"cl\"  bgcolor=\"" + d.BackColorHeader + "\">");
            n.Append("            <th align=\"right\" bgcolor=\"" + d.BackColorHeader + "\">");
            n.Append("            <th align=\"right\" bgcolor=\"" + d.BackColorTitle + "\">");
            n.Append(StringTable.Lookup(75218) + d.BackColorTitle + StringTable.Lookup(29426));
            n.Append("              <font style=\"font-size:8px;\">&nbsp;</font>");
            n.Append("      <td class=\"cl\"  bgcolor=\"" + d.BackColorHeader + "\">");
            n.Append("            <th align=\"right\" bgcolor=\"" + d.BackColorTitle + "\" valign=\"top\">");
            n.Append("            <th align=\"right\" bgcolor=\"" + d.BackColorOdd + "\" valign=\"top\">");

            //日期颜色
            string o = "#000000";
            // A PrintDateColor of 1 selects grey for the date text, and any other value keeps
            // black.
            if (d.PrintDateColor == 1)
            {
                o = "#808080";
            }
            n.Append("              <font style=\"font-size:8px;\">&nbsp;</font>");
            n.Append("            </td>");
            n.Append("          </tr>");
            n.Append(string.Concat(new string[]
			{
				"<img src=\"",
				h,
				"mm,",
				e,
				"mm\">",
				ClubConfiguration.SettingText04,
				"\">"
			}));
            n.Append("      <th align=\"left\" valign=\"top\">" + m + "      </td>");
            n.Append(string.Concat(new string[]
			{
				"<font style=\"font-size:8px;\">&nbsp;",
				h,
				"mm,",
				e,
				"mm\">",
				"</font>",
				"<font style=\"color:",
				o,
				";\">"
			}));
            // The date and time are appended only when PrintDate equals 2. The time is formatted
            // with a pattern taken from the string table, and both values pass through Localize.
            if (d.PrintDate == 2)
            {
                n.Append(StringTable.Lookup(30380) + DateFormatter.Localize(DateFormatter.ToDateString(DateTime.Today)) + StringTable.Lookup(30416) + DateFormatter.Localize(DateTime.Now.ToString(StringTable.Lookup(30432))));
            }
            n.Append("</font>");
            n.Append("</th>");
            n.Append("</table>");
            return n.ToString();
        }
        /// <summary>
        /// 格式化html内容
        /// </summary>
        public static string BuildOrderHeader(bool a, out Font[] b, out string c, string d, string e, string g, string h)
        {
            DisplayInfo m = Utils.DisplayData;
            b = new Font[5];
            b[0] = m.Fonts[0];
            b[1] = m.Fonts[1];
            b[2] = m.Fonts[2];
            b[3] = m.Fonts[3];
            b[4] = m.Fonts[4];
            string n = "56";
            // c carries three comma-separated numbers for the caller: "72,16,56" when a is true
            // and "80,16,57" otherwise. The last number matches n.
            c = "72,16,56";
            string o = "48";
            string p = m.LogoSizeA4;
            string s = "47";
            if (a == false)
            {
                b[0] = m.Fonts[5];
                b[1] = m.Fonts[6];
                b[2] = m.Fonts[7];
                b[3] = m.Fonts[8];
                b[4] = m.Fonts[9];
                n = "57";
                c = "80,16,57";
                o = "48";
                p = m.LogoSizeA5;
                s = "45";
            }
            string t = BuildLogoBlock(b, p);
            StringBuilder w = new StringBuilder();
            w.Append("<style type=\"text/css\">");
            w.Append("BODY{font-family:Tahoma;FONT-SIZE: 10pt;margin-top:0px;margin-left:0px;}");
            w.Append(".even{background-color: " + m.BackColorEven + ";padding:1px}");
            w.Append(".odd{background-color: " + m.BackColorOdd + ";padding:1px}");
            w.Append(".line{  border-top-width: 1px; border-top-style: dashed; border-top-color: " + m.Line + "; }");
            w.Append("table{border-collapse: collapse}");
            w.Append("</style>");
            // The page break comes before the table, so each order header starts on a new printed
            // page.
            w.Append("<div STYLE=\"page-break-after: always\"></div>");
            w.Append("<table>");
            w.Append("      <td nowrap class=\"cl\"  bgcolor=\"" + m.BackColorHeader + "\">");
            w.Append("            <th align=\"right\" bgcolor=\"" + m.BackColorHeader + "\">");
            w.Append("            <th align=\"right\" bgcolor=\"" + m.BackColorTitle + "\">");
            w.Append(StringTable.Lookup(75218) + m.BackColorTitle + StringTable.Lookup(29426));
            w.Append("              <font style=\"font-size:8px;\">&nbsp;</font>");
            w.Append("      <td class=\"cl\"  bgcolor=\"" + m.BackColorHeader + "\">");
            w.Append("            <th align=\"right\" bgcolor=\"" + m.BackColorTitle + "\" valign=\"top\">");
            w.Append("            <th align=\"right\" bgcolor=\"" + m.BackColorOdd + "\" valign=\"top\">");
            w.Append("              <font style=\"font-size:8px;\">&nbsp;</font>");
            w.Append("            </td>");
            w.Append("          </tr>");
            w.Append(string.Concat(new string[]
			{
				"<img src=\"",
				s,
				"mm\">",
				n,
				"mm\">",
				ClubConfiguration.SettingText04,
				"\">"
			}));
            w.Append("<th align=\"left\" valign=\"top\">" + t + "</td>");
            w.Append(string.Concat(new string[]
			{
				"<font style=\"font-size:",
				s,
				"pt;\">",
				o,
				"</font>"
			}));
            // The number and date blocks appear only when their flag equals 2. d/e and g/h are
            // each printed as a main line with a smaller or larger second line below.
            if (m.FactorNumber == 2)
            {
                w.Append(DateFormatter.Localize(d) + "<br><font style=\"font-size:8.25pt;\">" + DateFormatter.Localize(e) + "</font>");
            }
            if (m.FactorDate == 2)
            {
                w.Append(DateFormatter.Localize(g) + "<br><font style=\"font-size:16pt;\">" + DateFormatter.Localize(h));
            }
            w.Append("</th>");
            w.Append("</table>");
            return w.ToString();
        }
        /// <summary>
        /// 格式化html内容
        /// </summary>
        public static string BuildBrandingLine(string a)
        {
            StringBuilder b = new StringBuilder();
            // The whole block is written only for unregistered copies. Registered copies get an
            // empty string, so callers can append the result without checking.
            if (!App.Licensing.Bootstrapper.LicenseService.IsRegistered)
            {
                // a is the paper-size label passed in by the caller. BuildFullReceipt passes the
                // layout value returned by BuildInvoiceHeader.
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
        public static string BuildFishHeader(out Font[] a, out string b)
        {
            DisplayInfo c = Utils.DisplayData;
            a = new Font[5];
            a[0] = c.Fonts[10];
            a[1] = c.Fonts[11];
            a[2] = c.Fonts[12];
            a[3] = c.Fonts[13];
            a[4] = c.Fonts[14];
            b = "30";
            // BuildFishHeader uses its own logo size and the third font set, and its contact block
            // uses a[1] and a[2] from that set.
            string d = c.LogoSizeFish;
            string e = BuildContactBlock(a, d);
            StringBuilder g = new StringBuilder();
            g.Append("<table border=\"0\" cellspacing=\"0\" cellpadding=\"1\" dir=\"rtl\">");
            g.Append("<tr>");
            g.Append("      <td nowrap class=\"cl\" bgcolor=\"" + c.Line + "\">");
            g.Append("        <table border=\"0\" cellspacing=\"0\" cellpadding=\"1\" width=\"100%\">");
            g.Append("	      <tr>");
            g.Append("            <th align=\"right\" bgcolor=\"white\">");
            g.Append("              <font style=\"font-size:8px;\">&nbsp;</font>");
            g.Append("            </td>");
            g.Append("          </tr>");
            g.Append("        </table>");
            g.Append("	</td>");
            g.Append("    </tr>");
            g.Append("<th>" + e + "</th>");
            g.Append("</table>");
            return g.ToString();
        }
        /// <summary>
        /// LOGO图片内容设置
        /// </summary>
        protected static string BuildContactBlock(Font[] a, string b)
        {
            DisplayInfo c = Utils.DisplayData;
            string d = "";
            // When Name equals 2, Logo values 1 to 5 choose the order of name, image and contact
            // lines, and any other Logo value produces an empty block. When Name has any other
            // value, the name is left out and only the image, phone and address are written.
            if (c.Name == 2)
            {
                switch (c.Logo)
                {
                    case 1:
                        d = d + FormatFontText(a[0], DateFormatter.Localize(c.NameText)) + "<br>";
                        if (c.Tel == 2)
                        {
                            d = d + FormatFontText(a[1], DateFormatter.Localize(c.TelText)) + "<br>";
                        }
                        if (c.Address == 2)
                        {
                            d = d + FormatFontText(a[2], c.AddressText) + "<br> ";
                        }
                        break;
                    case 2:
                        d = d + StringTable.Lookup(30966) + b + StringTable.Lookup(30994) + ClubConfiguration.AppDirectory + StringTable.Lookup(31016);
                        d = d + FormatFontText(a[0], DateFormatter.Localize(c.NameText)) + "<br>";
                        if (c.Tel == 2)
                        {
                            d = d + FormatFontText(a[1], DateFormatter.Localize(c.TelText)) + "<br>";
                        }
                        if (c.Address == 2)
                        {
                            d = d + FormatFontText(a[2], c.AddressText) + "<br> ";
                        }
                        break;
                    case 3:
                        d = d + FormatFontText(a[0], DateFormatter.Localize(c.NameText)) + "<br>";
                        d = d + StringTable.Lookup(30966) + b + StringTable.Lookup(30994) + ClubConfiguration.AppDirectory + StringTable.Lookup(31016);
                        if (c.Tel == 2)
                        {
                            d = d + FormatFontText(a[1], DateFormatter.Localize(c.TelText)) + "<br>";
                        }
                        if (c.Address == 2)
                        {
                            d = d + FormatFontText(a[2], c.AddressText) + " ";
                        }
                        break;
                    case 4:
                        // The image string here is fixed to "56mm,1900" and ignores b. The onError
                        // handler swaps in "45mm,1900" when that source fails to load.
                        d += "<img src=\"56mm,1900\" onError=\"if(this.src.indexOf('56mm,1900') != -1)this.src='45mm,1900'\">";
                        d = d + "<br>" + FormatFontText(a[0], DateFormatter.Localize(c.NameText)) + "<br>";
                        d = d + StringTable.Lookup(31260) + b + StringTable.Lookup(30994) + ClubConfiguration.AppDirectory + StringTable.Lookup(31432);
                        d += "<br>";
                        // Phone and address share one 10.5pt line, with a space between them only
                        // when both are shown.
                        if (c.Tel == 2 || c.Address == 2)
                        {
                            d += "<font style=\"font-size:10.5pt;\">";
                            if (c.Tel == 2)
                            {
                                d += FormatFontText(a[1], DateFormatter.Localize(c.TelText));
                            }
                            if (c.Tel == 2 && c.Address == 2)
                            {
                                d += " ";
                            }
                            if (c.Address == 2)
                            {
                                d += FormatFontText(a[2], c.AddressText);
                            }
                            d += "</font>";
                        }
                        d += "<br>";
                        break;
                    case 5:
                        d += "<br>";
                        d = d + StringTable.Lookup(31654) + b + StringTable.Lookup(30994) + ClubConfiguration.AppDirectory + StringTable.Lookup(31432);
                        d = d + "<br>" + FormatFontText(a[0], DateFormatter.Localize(c.NameText)) + "<br>";
                        d += "<br>";
                        if (c.Tel == 2 || c.Address == 2)
                        {
                            d += "<font style=\"font-size:10.5pt;\">";
                            if (c.Tel == 2)
                            {
                                d += FormatFontText(a[1], DateFormatter.Localize(c.TelText));
                            }
                            if (c.Tel == 2 && c.Address == 2)
                            {
                                d += " ";
                            }
                            if (c.Address == 2)
                            {
                                d += FormatFontText(a[2], c.AddressText);
                            }
                            d += "</font>";
                        }
                        d += "<br>";
                        break;
                }
            }
            else
            {
                if (c.Logo != 1)
                {
                    // The onError check searches for AppDirectory and not for b, so the fallback
                    // fires only when the failing source contains that text.
                    d = d + "<img src=\"" + b + "mm,1900\" onError=\"if(this.src.indexOf('" + ClubConfiguration.AppDirectory + "mm,1900') != -1)this.src='45mm,1900'\">";
                }
                if (c.Tel == 2)
                {
                    d = d + FormatFontText(a[1], DateFormatter.Localize(c.TelText)) + "<br>";
                }
                if (c.Address == 2)
                {
                    d = d + FormatFontText(a[2], c.AddressText) + "";
                }
            }
            return d;
        }
        /// <summary>
        /// LOGO图片内容设置
        /// </summary>
        private static string BuildLogoBlock(Font[] a, string b)
        {
            DisplayInfo c = Utils.DisplayData;
            string d = "";
            if (c.Name == 2)
            {
                switch (c.Logo)
                {
                    case 1:
                        d = d + FormatFontText(a[0], DateFormatter.Localize(c.NameText)) + "<br>";
                        break;
                    case 2:
                        d = d + "<img src=\""+b+"mm,1900\" onError=\"if(this.src.indexOf('"+ClubConfiguration.AppDirectory+"mm,1900') != -1)this.src='45mm,1900'\">";
                        d = d + FormatFontText(a[0], DateFormatter.Localize(c.NameText));
                        break;
                    case 3:
                        d = d + FormatFontText(a[0], DateFormatter.Localize(c.NameText)) + "<br>";
                        d = d + "<img src=\""+b+"mm,1900\" onError=\"if(this.src.indexOf('"+ClubConfiguration.AppDirectory+"mm,1900') != -1)this.src='45mm,1900'\">";
                        break;
                    case 4:
                        d += "<img src=\"56mm,1900\" onError=\"if(this.src.indexOf('56mm,1900') != -1)this.src='45mm,1900'\">";
                        d = d + "<br>" + FormatFontText(a[0], DateFormatter.Localize(c.NameText)) + "<br>";
                        d = d + "<img src=\""+b+"mm,1900\" onError=\"if(this.src.indexOf('"+ClubConfiguration.AppDirectory+"mm,1900') != -1)this.src='45mm,1900'\">";
                        d += "<br>";
                        break;
                    case 5:
                        d += "<br>";
                        d = d + "<img src=\""+b+"mm,1900\" onError=\"if(this.src.indexOf('"+ClubConfiguration.AppDirectory+"mm,1900') != -1)this.src='45mm,1900'\">";
                        d = d + "<br>" + FormatFontText(a[0], DateFormatter.Localize(c.NameText)) + "<br>";
                        d += "<br>";
                        break;
                }
            }
            else
            {
                if (c.Logo != 1)
                {
                    d = d + "<img src=\"" + b + "mm,1900\" onError=\"if(this.src.indexOf('" + ClubConfiguration.AppDirectory + "mm,1900') != -1)this.src='45mm,1900'\">+<br>";
                }
            }
            return d;
        }
        /// <summary>
        /// 获取单列HTML内容
        /// </summary>
        public static string BuildReceipt(string a, List<string> b, List<string[]> c, string[] d, bool e)
        {
            // This overload builds a receipt with no extra footer rows, discount row or round-off
            // row.
            return BuildReceiptWithFooterRows(a, b, c, d, e, null);
        }
        /// <summary>
        /// 获取单列HTML内容
        /// </summary>
        public static string BuildReceiptWithFooterRows(string a, List<string> b, List<string[]> c, string[] d, bool e, string[] g)
        {
            return BuildFullReceipt(a, b, c, d, e, g, null, null);
        }
        /// <summary>
        /// 格式化html内容
        /// </summary>
        public static string BuildFullReceipt(string a, List<string> b, List<string[]> c, string[] d, bool e, string[] g, string[] h, string[] m)
        {
            DisplayInfo n = Utils.DisplayData;
            string o;
            Font[] p;
            StringBuilder s = new StringBuilder();
            // The header must be built first, because it fills p with the fonts and o with the
            // layout value that every later row and the branding line use.
            s.Append(BuildInvoiceHeader(e, out p, out o));
            // t, the number of column titles, sets the colspan arithmetic for every totals row.
            // Those rows are skipped when their value count is not smaller than t.
            int t = b.Count;
            s.Append(StringTable.Lookup(30476) + FormatFontOpenTag(p[4]) + StringTable.Lookup(30570));
            s.Append("<br>");
            s.Append(string.Concat(new string[]
			{
				StringTable.Lookup(30576),
				t.ToString(),
				StringTable.Lookup(234960),
				FormatFontText(p[3], DateFormatter.Localize(a)),
				StringTable.Lookup(30622)
			}));
            s.Append("</th>");
            foreach (string y in b)
            {
                s.Append("<th class=\"even\" nowrap>" + FormatFontText(p[3], DateFormatter.Localize(y)) + "</th>");
            }
            s.Append("</th>");
            s.Append("<th class=\"even\" nowrap>");
            if (g != null)
            {
                // With N values after the label, the label cell spans t - N columns. For example,
                // t = 6 and g = {label, x, y} gives a label spanning 4 columns followed by 2 value
                // cells.
                int @as = g.Length - 1;
                if (t - @as > 0)
                {
                    s.Append("<th class=\"even\" nowrap colspan=\"" + (t - @as) + "\">" + FormatFontText(p[3], DateFormatter.Localize(g[0])) + "合计</th>");
                    for (int by = 1; by < g.Length; by++)
                    {
                        s.Append("<th class=\"even\" nowrap>" + FormatFontText(p[3], DateFormatter.Localize(g[by])) + "</th>");
                    }
                    s.Append("<th class=\"even\" nowrap>");
                }
            }
            foreach (string[] @do in c)
            {
                s.Append("<tr>");
                // Every row is read up to the length of the first row, so no row may be shorter
                // than c[0], and c must not be empty.
                for (int dt = 0; dt < c[0].Length; dt++)
                {
                    // Cells that already contain "color:" are treated as preformatted markup and
                    // are inserted without Localize.
                    if (@do[dt] != null && @do[dt].Contains("color:"))
                    {
                        s.Append("<th nowrap>" + @do[dt] + "</th>");
                    }
                    else
                    {
                        s.Append("<th nowrap>" + DateFormatter.Localize(@do[dt]) + "</th>");
                    }
                }
                s.Append("</th>");
            }
            if (d != null)
            {
                int ej = 0;
                // Unlike the other footer arrays, empty entries in d are neither counted nor
                // emitted. For example, d = {label, "10", "", "5"} with t = 5 gives a label
                // spanning 3 columns and two value cells.
                for (int ek = 1; ek < d.Length; ek++)
                {
                    if (d[ek] != "")
                    {
                        ej++;
                    }
                }
                if (t - ej > 0)
                {
                    s.Append("<tr><th class=\"even\" nowrap align=\"right\" colspan=\"" + (t - ej) + "\">" + FormatFontText(p[3], DateFormatter.Localize(d[0])) + "合计</th>");
                    for (int el = 1; el < d.Length; el++)
                    {
                        if (d[el] != "")
                        {
                            s.Append("<th class=\"even\" nowrap align=\"center\">" + FormatFontText(p[3], DateFormatter.Localize(d[el])) + "</th>");
                        }
                    }
                    s.Append("<th></th>");
                }
            }
            if (h != null)
            {
                int em = h.Length - 1;
                if (t - em > 0)
                {
                    s.Append("<tr><th class=\"even\" nowrap align=\"right\" colspan=\"" + (t - em) + "\">" + FormatFontText(p[3], DateFormatter.Localize(h[0])) + "减免</th>");
                    for (int en = 1; en < h.Length; en++)
                    {
                        s.Append("<th class=\"even\" nowrap align=\"center\">" + FormatFontText(p[3], DateFormatter.Localize(h[en])) + "</th>");
                    }
                    s.Append("<th></th>");
                }
            }
            if (m != null)
            {
                int eo = m.Length - 1;
                if (t - eo > 0)
                {
                    s.Append("<tr><th class=\"even\" nowrap align=\"right\" colspan=\"" + (t - eo) + "\">" + FormatFontText(p[3], DateFormatter.Localize(m[0])) + "抹零</th>");
                    for (int ep = 1; ep < m.Length; ep++)
                    {
                        s.Append("<th class=\"even\" nowrap align=\"center\">" + FormatFontText(p[3], DateFormatter.Localize(m[ep])) + "</th>");
                    }
                    s.Append("<th></th>");
                }
            }
            int w = b.Count;
            // Slot 4 of SignDescList holds the description and signature settings used for this
            // receipt.
            if (n.SignDescList[4].DescEnable && n.SignDescList[4].Desc != "")
            {
                s.Append("<tr><th class=\"even\" nowrap colspan=\"" + w + "\">" + DateFormatter.ToHtml(n.SignDescList[4].Desc.Replace(StringTable.Lookup(16368), StringTable.Lookup(30416))) + "</th>");
            }
            if (n.SignDescList[4].SignEnable)
            {
                string eq = "";
                if (n.SignDescList[4].SignDigitalEnable)
                {
                    eq = StringTable.Lookup(303616) + ClubConfiguration.AppDirectory + StringTable.Lookup(303726);
                }
                // SignCount values from 1 to 4 add one signature row each. The digital-signature
                // fragment goes only after the first signature, and any other count adds nothing.
                if (n.SignDescList[4].SignCount == 1)
                {
                    s.Append("<tr><th class=\"even\" nowrap align=\"left\"  colspan=\"" + w + "\">" + FormatFontText(p[3], n.SignDescList[4].Sign1) + StringTable.Lookup(30416) + eq + "</th>");
                }
                else if (n.SignDescList[4].SignCount == 2)
                {
                    s.Append("<tr><th class=\"even\" nowrap align=\"left\" colspan=\"" + w + "\">" + FormatFontText(p[3], n.SignDescList[4].Sign1) + StringTable.Lookup(30416) + eq + "</th>");
                    s.Append("<tr><th class=\"even\" nowrap align=\"left\"  colspan=\"" + w + "\">" + FormatFontText(p[3], n.SignDescList[4].Sign2) + "</th>");
                }
                else if (n.SignDescList[4].SignCount == 3)
                {
                    s.Append("<tr><th class=\"even\" nowrap align=\"left\"  colspan=\"" + w + "\">" + FormatFontText(p[3], n.SignDescList[4].Sign1) + StringTable.Lookup(30416) + eq + "</th>");
                    s.Append("<tr><th class=\"even\" nowrap align=\"left\"  colspan=\"" + w + "\">" + FormatFontText(p[3], n.SignDescList[4].Sign2) + "</th>");
                    s.Append("<tr><th class=\"even\" nowrap align=\"left\"  colspan=\"" + w + "\">" + FormatFontText(p[3], n.SignDescList[4].Sign3) + "</th>");
                }
                else if (n.SignDescList[4].SignCount == 4)
                {
                    s.Append("<tr><th class=\"even\" nowrap align=\"left\"  colspan=\"" + w + "\">" + FormatFontText(p[3], n.SignDescList[4].Sign1) + StringTable.Lookup(30416) + eq + "</th>");
                    s.Append("<tr><th class=\"even\" nowrap align=\"left\" colspan=\"" + w + "\">" + FormatFontText(p[3], n.SignDescList[4].Sign2) + "</th>");
                    s.Append("<tr><th class=\"even\" nowrap align=\"left\" colspan=\"" + w + "\">" + FormatFontText(p[3], n.SignDescList[4].Sign3) + "</th>");
                    s.Append("<tr><th class=\"even\" nowrap align=\"left\" colspan=\"" + w + "\">" + FormatFontText(p[3], n.SignDescList[4].Sign4) + "</th>");
                }
            }
            s.Append("<tr>");
            // Display data is re-read at this point, so the phone and address flags checked next
            // may differ from those the header used.
            n.Read();
            // A Tel or Address value of 3 places that item in the footer. A value of 2 puts it in
            // the header contact block instead.
            if (n.Tel == 3 || n.Address == 3)
            {
                string er = "";
                if (n.Tel == 3)
                {
                    er = er + FormatFontText(p[1], DateFormatter.Localize(n.TelText)) + " ";
                }
                if (n.Address == 3)
                {
                    er = er + FormatFontText(p[2], n.AddressText) + " ";
                }
                s.Append("<tr>");
                s.Append(StringTable.Lookup(30818) + er + StringTable.Lookup(30346));
                s.Append("<th class=\"even\"></th>");
            }
            // The branding line comes last and is empty on registered copies.
            s.Append(BuildBrandingLine(o));
            s.Append("</table>");
            return s.ToString();
        }
        /// <summary>
        /// 获取Tel/Address等信息
        /// </summary>
        public static string BuildAddressLine(string a, string b, string c, string d, ValdaLor.Code.PrintTypes e)
        {
            string g = "";
            // b, c and d must not be null, because each is trimmed before its flag is checked.
            if (b.Trim() != "" && Utils.DisplayData.FactorTel == 2)
            {
                g = g + b.Trim() + StringTable.Lookup(304088);
            }
            if (c.Trim() != "" && Utils.DisplayData.FactorMobile == 2)
            {
                g = g + c.Trim() + StringTable.Lookup(304088);
            }
            if (d.Trim() != "" && Utils.DisplayData.FactorAddress == 2)
            {
                g = g + d.Trim() + StringTable.Lookup(304088);
            }
            if (g != "")
            {
                // This strip assumes the looked-up separator is exactly three characters long, so
                // that only the separator after the last item is removed.
                g = g.Substring(0, g.Length - 3);
            }
            string h = "";
            // Thermal output joins the name and the contact line with CRLF, and every other print
            // type uses an HTML <br>.
            if (e == ValdaLor.Code.PrintTypes.Thermal)
            {
                if (g == "")
                {
                    h = a;
                }
                else
                {
                    h = a + "\r\n" + g;
                }
            }
            else if (g == "")
            {
                h = a;
            }
            else
            {
                h = a + "<br>" + g + "";
            }
            return h;
        }
    }
}
