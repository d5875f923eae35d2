/*
 * Checks the HTML builders for receipts, vouchers, member lists, chart reports and invoices. They
 * read a settings object whose fonts, signatures, widths and header texts are set in the
 * constructor. Since slot i is 8.25 + i points, a size in the output shows which slot a builder
 * took: 12.25pt is slot 4 of the A4 slots 0 to 4, 17.25pt is slot 9 of the A5 slots 5 to 9, and
 * 22.25pt is slot 14 of the thermal slots 10 to 14. Css rebuilds the exact markup a slot gives a
 * text, so Contains checks match whole fragments. The builders that re-read settings from the
 * database are checked to fail with a DbException raised in DisplayInfo.Read.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.Globalization;
using System.Threading;
using App.Config;
using App.Database;
using App.Licensing;
using App.Tokens;
using Formatting;
using HtmlExport;
using PrintRendering;
using ReceiptPrinting;
using ValdaLor.Classes;
using ValdaLor.Code;
using Xunit;
using Invoices = Reports2.ReportBuilder;
using ChartReports = Reports.ReportBuilder;

namespace MiviZo.Tests
{
    /// <summary>
    /// The HTML page builders, run under the program's is-IS culture (decimal ',' group '.'), on a
    /// DisplayInfo built here with its defaults, since DisplayInfo.Read's query is hidden. Font
    /// slot i is 8.25 + i points, so each page shows which slots it took.
    /// </summary>
    public class PrintBuildersTests : TestDatabase, IDisposable
    {
        /// <summary>
        /// The thread's culture at construction; Dispose puts it back so is-IS doesn't carry over
        /// to later tests on the same thread.
        /// </summary>
        private readonly CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        /// <summary>
        /// The same object is assigned to Utils.DisplayData, so a test's later edits, such as
        /// enabling a signature or changing FactorTel, are seen by the builders.
        /// </summary>
        private readonly DisplayInfo display = new DisplayInfo();

        public PrintBuildersTests()
        {
            CultureInfo icelandic = new CultureInfo("is-IS");
            // Both separators are pinned so the number texts don't depend on the platform's is-IS
            // data.
            icelandic.NumberFormat.NumberDecimalSeparator = ",";
            icelandic.NumberFormat.NumberGroupSeparator = ".";
            Thread.CurrentThread.CurrentCulture = icelandic;
            // The licence service is set before any builder runs; the branding-line check depends
            // on the copy being unregistered.
            Bootstrapper.LicenseService = new Licensing2.ApiCredentials(ClubConfiguration.SettingText09);
            for (int i = 0; i < 15; i++)
            {
                // i = 0 parses to 8.25pt and i = 14 to 22.25pt, filling all 15 slots that the A4,
                // A5 and thermal builders take.
                display.Fonts[i] = ReceiptBuilder.ParseFont("DejaVu Sans, " + (8 + i) + ".25pt");
            }
            for (int i = 0; i < 5; i++)
            {
                // Every entry has two signatures, so the second, "امضا مشتری", is the text looked
                // for when a signature block is enabled.
                display.SignDescList[i] = new SignDesc { SignCount = 2, Sign1 = "امضا مدیر", Sign2 = "امضا مشتری", Desc = "" };
            }
            // The thermal width; 80 less 6 gives the 74 in the FormatFontWithCount checks.
            display.FishWidth = "80";
            display.BackColorEven = "#EEEEEE";
            display.NameText = "باشگاه 7";
            display.TelText = "021-5550";
            display.AddressText = "تهران";
            Utils.DisplayData = display;
        }

        /// <summary>
        /// xUnit disposes through IDisposable, which this class lists again, so the interface maps
        /// to this public Dispose and not the hidden base one. It restores the culture, then runs
        /// the base cleanup.
        /// </summary>
        public new void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = culture;
            base.Dispose();
        }

        private string Css(int slot, string text)
        {
            // Localize runs first, matching how the builders write localized texts such as "باشگاه
            // ۷".
            return ReceiptBuilder.FormatFontText(display.Fonts[slot], DateFormatter.Localize(text));
        }

        [Fact]
        public void TableReport_BuildReceipt()
        {
            // As PersonClassReportForm prints it: the page is built up to the footer, where
            // BuildFullReceipt re-reads the settings (ReceiptBuilder.cs:949) and DisplayInfo.Read's
            // hidden query (DisplayInfo.cs:366) fails, so no page comes back.
            var headers = new List<string> { "ردیف", "نام", "هزينه نهايي" };
            var rows = new List<string[]> { new[] { "1", "علی", "1.250" }, new[] { "2", "رضا", "750" } };
            // ThrowsAny accepts any DbException subtype; the table and rows are fine, and the
            // throw comes from the footer step.
            var failure = Assert.ThrowsAny<DbException>(() => ReceiptBuilder.BuildReceipt("گزارش ثبت نامی", headers, rows, new[] { "جمع", "2.000" }, true));
            // The stack trace ties the failure to the settings re-read, not to the table data.
            Assert.Contains("DisplayInfo.Read", failure.StackTrace);
        }

        [Fact]
        public void FontHelpers_ParseFontAndFormatCss()
        {
            // "style=Bold, Italic" sets both flags; the text markup then wraps the text in b and
            // i, while the open tag names the styles inline.
            Font font = ReceiptBuilder.ParseFont("DejaVu Sans, 12.5pt, style=Bold, Italic");
            Assert.Equal(12.5f, font.Size);
            Assert.Equal(FontStyle.Bold | FontStyle.Italic, font.Style);
            string family = font.FontFamily.Name;
            Assert.Equal("<font style=\"font: " + family + " 12.5pt;\"><b><i>متن</i></b></font>", ReceiptBuilder.FormatFontText(font, "متن"));
            Assert.Equal("<font style=\"font: " + family + " 12.5pt bold italic\">", ReceiptBuilder.FormatFontOpenTag(font));
            Assert.Equal("<font style=\"font: " + family + " 12.5pt;color:#FF0000;\"><b><i>x</i></b></font>", ReceiptBuilder.FormatColoredFontText(font, "x", "#FF0000"));
            // The count becomes both a percent width and a pixel height: 74 gives "74%;
            // height:74px;".
            Assert.StartsWith("<font style=\"font: " + family + " 12.5pt 74%; height:74px;", ReceiptBuilder.FormatFontWithCount(font, 74));

            // The first separator found ends the family; a bare size is points; no size is 8.25.
            Assert.Equal(9f, ReceiptBuilder.ParseFont("DejaVu Sans; 9").Size);
            // A name alone gives 8.25, and a blank string gives null rather than a font.
            Assert.Equal(8.25f, ReceiptBuilder.ParseFont("DejaVu Sans").Size);
            Assert.Null(ReceiptBuilder.ParseFont("  "));
            // An unknown style name or a malformed size throws instead of falling back.
            Assert.ThrowsAny<Exception>(() => ReceiptBuilder.ParseFont("DejaVu Sans, 10pt, style=Heavy"));
            Assert.ThrowsAny<Exception>(() => ReceiptBuilder.ParseFont("DejaVu Sans, 1.2.3pt"));
        }

        [Fact]
        public void AddressLine_BuildAddressLine()
        {
            // The phone is trimmed: " 021-44 " is written as "021-44". A4 joins the parts with
            // <br>, and the thermal format joins them with \r\n.
            string page = ReceiptBuilder.BuildAddressLine("1403/01/05", " 021-44 ", "0912", "تهران", PrintTypes.A4);
            Assert.StartsWith("1403/01/05<br>021-44", page);
            Assert.Contains("0912", page);
            Assert.Contains("تهران", page);
            Assert.StartsWith("1403/01/05\r\n021-44", ReceiptBuilder.BuildAddressLine("1403/01/05", "021-44", "", "", PrintTypes.Thermal));

            // Items come only when set and their Factor flag is 2; with none the line is the name.
            display.FactorTel = 1;
            // With FactorTel at 1 the given phone is dropped. The mobile " " and the empty address
            // count as unset, so only the name "a" is left.
            Assert.DoesNotContain("021-44", ReceiptBuilder.BuildAddressLine("a", "021-44", " ", "", PrintTypes.A4));
            Assert.Equal("a", ReceiptBuilder.BuildAddressLine("a", "021-44", " ", "", PrintTypes.A4));
            Assert.Equal("a", ReceiptBuilder.BuildAddressLine("a", "021-44", " ", "", PrintTypes.Thermal));
        }

        [Fact]
        public void PageHeader_BuildInvoiceHeaderAndBrandingLine()
        {
            Font[] fonts;
            string size;
            // true builds the A4 header: fonts from slots 0 to 4 and size "85".
            string a4 = ReceiptBuilder.BuildInvoiceHeader(true, out fonts, out size);
            Assert.Equal(new[] { display.Fonts[0], display.Fonts[1], display.Fonts[2], display.Fonts[3], display.Fonts[4] }, fonts);
            Assert.Equal("85", size);
            Assert.Contains(".even{background-color: #EEEEEE;padding:1px}", a4);
            // Name, phone and address take slots 0, 1 and 2, joined by <br>. The address goes
            // straight through FormatFontText without Localize.
            Assert.Contains(Css(0, "باشگاه 7") + "<br>" + Css(1, "021-5550") + "<br>" + ReceiptBuilder.FormatFontText(display.Fonts[2], "تهران"), a4);
            // The name's digit appears localized, 7 as ۷.
            Assert.Contains("باشگاه ۷", a4);
            Assert.Contains(DateFormatter.Localize(DateFormatter.ToDateString(DateTime.Today)), a4);
            Assert.Contains("<font style=\"color:#000000;\">", a4); // the date's colour, not shown as text

            string a5 = ReceiptBuilder.BuildInvoiceHeader(false, out fonts, out size);
            // The A5 header ends on slot 9 and returns "51".
            Assert.Same(display.Fonts[9], fonts[4]);
            Assert.Equal("51", size);
            // 13.25pt is slot 5, the first A5 slot.
            Assert.Contains("font: DejaVu Sans 13.25pt;", a5);

            ReceiptBuilder.BuildFishHeader(out fonts, out size);
            // The thermal header ends on slot 14 and returns "30"; that size is then passed to the
            // branding line.
            Assert.Same(display.Fonts[14], fonts[4]);
            Assert.Equal("30", size);

            // Unregistered copies end every page with the branding line; it names the folder.
            Assert.Contains(Folder, ReceiptBuilder.BuildBrandingLine(size));
        }

        private static List<string> Voucher(params string[] more)
        {
            // Index 0 is empty, then date, type, source, number, amount, amount in words and
            // description up to 7. Cheque vouchers add bank, date and user at 8, 9 and 10,
            // matching the label lists.
            var list = new List<string> { "", "1403/01/05", "نقدی", "حواله پرداخت", "123", "1.250.000", "یک میلیون", "" };
            list.AddRange(more);
            return list;
        }

        [Fact]
        public void VoucherPage_BuildDetailedTicket()
        {
            // As FinancialPrintForm prints a payment on A4: 8 labels and values.
            var labels = new List<string> { "[CustomerName] پرداخت", "[Code] پرداخت", "نوع", "منبع", "شماره", "مبلغ به عدد", "مبلغ به حروف ریال:", "توضیحات:" };
            // Entry 0's signature and description are enabled, so the page must carry "با تشکر"
            // and the second signature.
            display.SignDescList[0].SignEnable = true;
            display.SignDescList[0].DescEnable = true;
            display.SignDescList[0].Desc = "با تشکر";
            // true selects A4: the page's base font is slot 4 (12.25pt), and labels and values
            // take slot 3.
            string html = TicketPrinter.BuildDetailedTicket(" پرداخت", true, labels, Voucher(), null, null);
            Assert.Contains("font: DejaVu Sans 12.25pt\"", html);
            Assert.Contains(Css(3, " پرداخت"), html);
            // Labels 1 to 6 appear in slot 3, while label 0 with its [CustomerName] placeholder is
            // not written as given.
            foreach (int i in new[] { 1, 2, 3, 4, 5, 6 })
            {
                Assert.Contains(Css(3, labels[i]), html);
            }
            Assert.Contains(DateFormatter.Localize("1403/01/05"), html);
            Assert.Contains(DateFormatter.Localize("123"), html);
            Assert.Contains(Css(3, "1.250.000"), html);
            Assert.Contains(DateFormatter.Localize("با تشکر"), html);
            Assert.Contains(ReceiptBuilder.FormatFontText(display.Fonts[3], "امضا مشتری"), html);
            Assert.DoesNotContain(Css(3, "[CustomerName] پرداخت"), html);

            // A cheque adds bank, customer and user (8 to 10); A5 takes the fonts 5 to 9.
            labels.AddRange(new[] { ":چک", "مشتری", "[UserName]" });
            string cheque = TicketPrinter.BuildDetailedTicket(" چک", false, labels, Voucher("بانک ملی", "1403/02/01", "admin"), null, null);
            // Splitting on the bank text gives 2 parts only if it occurs exactly once.
            Assert.Equal(2, cheque.Split(new[] { DateFormatter.Localize("بانک ملی") }, StringSplitOptions.None).Length); // once
            Assert.Contains(Css(8, "مشتری"), cheque);
            Assert.Contains(DateFormatter.Localize("admin"), cheque);
            // false selects A5, whose base font is slot 9, 17.25pt.
            Assert.Contains("font: DejaVu Sans 17.25pt\"", cheque);
        }

        [Fact]
        public void VoucherSlip_BuildDatedTicket()
        {
            // As FinancialPrintForm prints on the thermal printer: FishWidth 80 less 6 is 74.
            var labels = new List<string> { "[CustomerName] دریافت", "[Code] دریافت", "نوع :نام", "منبع", "شماره", "مبلغ به عدد", "مبلغ به حروف ریال:", "توضیحات:" };
            display.SignDescList[0].SignEnable = true;
            display.SignDescList[0].SignDigitalEnable = true;
            string html = TicketPrinter.BuildDatedTicket(" دریافت", labels, Voucher(), null, null);
            // The thermal slip opens with slot 14 at the width 74.
            Assert.Contains(ReceiptBuilder.FormatFontWithCount(display.Fonts[14], 74), html);
            Assert.Contains("22.25pt 74%", html);
            // A label in slot 13 is followed directly by its localized value.
            Assert.Contains(Css(13, "نوع :نام") + DateFormatter.Localize("نقدی"), html);
            Assert.Contains("29.6", html);
            Assert.Contains(ClubConfiguration.SettingText04, html);

            // The bank line (8) prints once, whether the list ends there or a cheque goes on to 10.
            labels.AddRange(new[] { ":چک", "مشتری", "[UserName]" });
            // The first voucher ends at the bank (index 8); the second goes on to the user (index
            // 10).
            foreach (List<string> voucher in new[] { Voucher("بانک ملی"), Voucher("بانک ملی", "1403/02/01", "admin") })
            {
                Assert.Equal(2, TicketPrinter.BuildDatedTicket(" چک", labels, voucher, null, null).Split(new[] { DateFormatter.Localize("بانک ملی") }, StringSplitOptions.None).Length);
            }
        }

        [Fact]
        public void MemberList_RenderReceipt()
        {
            // As ClassMembersPrintForm prints a class: title, headers, one member, one blank row.
            var rows = new List<List<LabeledToken>>
            {
                new List<LabeledToken> { new LabeledToken(" سطح مبتدی", CellKind.Title, 3) },
                new List<LabeledToken> { new LabeledToken("ردیف", CellKind.Header, 1, "لیست اسامی شرکت کنندگان"), new LabeledToken("نام", CellKind.Header, 1) },
                new List<LabeledToken> { new LabeledToken("12", CellKind.Cell, 1), new LabeledToken("علی", CellKind.Cell, 1) },
                new List<LabeledToken> { new LabeledToken("13", CellKind.Cell, 1), new LabeledToken("", CellKind.Cell, 1) },
                new List<LabeledToken> { new LabeledToken("", CellKind.Square, 4) },
            };
            display.SignDescList[1].SignEnable = true;
            // The last argument picks SignDescList[1], the entry just enabled, so the signature
            // block appears.
            string a4 = ReceiptPrinter.RenderReceipt(rows, PrintTypes.A4, 1);
            Assert.Contains(" سطح مبتدی", a4);
            Assert.Contains(Resources2.StringTable.Lookup(1996865144 ^ 1996789216) + "3" + Resources2.StringTable.Lookup(1308560634 ^ 1308588908), a4);
            Assert.Contains(Css(4, "ردیف"), a4);
            Assert.Contains("لیست اسامی شرکت کنندگان", a4);
            // Cell values are localized: "12" becomes "۱۲".
            Assert.Contains("۱۲", a4);
            Assert.Contains("علی", a4);
            Assert.Contains(ReceiptBuilder.FormatFontText(display.Fonts[3], "امضا مشتری"), a4);
            Assert.Contains("font: DejaVu Sans 12.25pt\"", a4);

            string a5 = ReceiptPrinter.RenderReceipt(rows, PrintTypes.A5, 1);
            // On A5 the headers move from slot 4 to slot 9.
            Assert.Contains(Css(9, "ردیف"), a5);
            // With signatures off the signature cell is left out.
            display.SignDescList[1].SignEnable = false;
            Assert.DoesNotContain("امضا مشتری", ReceiptPrinter.RenderReceipt(rows, PrintTypes.A4, 1));
        }
        [Fact]
        public void ChartAndTableReports_BuildTableReportAndBuildChartReport()
        {
            // Both pages re-read the settings after their body and chart (Reports/ReportBuilder.cs
            // :111 and :221), so DisplayInfo.Read's hidden query stops them as it stops BuildReceipt.
            var headers = new List<string> { "ماه", "درآمد", "هزینه" };
            var points = new List<ChartData> { new ChartData { date = DateTime.Today, month = 1, amount = 1234.5 }, new ChartData { date = DateTime.Today, month = 2, amount = 10 } };
            // The table report fails in DisplayInfo.Read after its body and chart are built, as
            // BuildReceipt does.
            var failure = Assert.ThrowsAny<DbException>(() => ChartReports.BuildTableReport("درآمد", headers, new List<string[]> { new[] { "فروردین", "1.234,5", "0" } }, null, true, points, Chart.ChartModel.Pie3D, 2));
            Assert.Contains("DisplayInfo.Read", failure.StackTrace);
            // The chart report is called with the main connection closed, and still fails in
            // DisplayInfo.Read.
            DatabaseHelper.MainConnection.Close();
            failure = Assert.ThrowsAny<DbException>(() => ChartReports.BuildChartReport("درآمد", headers, points, false, Chart.ChartModel.Pie, 1));
            Assert.Contains("DisplayInfo.Read", failure.StackTrace);

            // The page style before them is built from the A5 fonts 5 to 9 when isA4 is false.
            Font[] fonts;
            string branding;
            // With false the page style writes the club name in slot 5, the first A5 slot, and
            // returns slot 9 as its last font.
            Assert.Contains(Css(5, "باشگاه 7"), ChartReports.BuildPageStyle(false, out fonts, out branding));
            Assert.Same(display.Fonts[9], fonts[4]);
        }

        [Fact]
        public void InvoicePage_BuildDetailedReport()
        {
            var titles = new List<string> { "فاکتور فروش", "خدمات", "کالاها", "پرداخت ها" };
            var texts = new[] {new List<string> { "شماره", "تاریخ", "مشتری", "جمع", "تخفیف", "مالیات", "قابل پرداخت", "پرداخت شده" },
                new List<string> { "ردیف", "شرح", "مبلغ" }, new List<string>(), new List<string>() };
            var values = new[]
            {
                new List<string[]> { new[] { "1024", "1403/01/05", "علی رضایی", "500.000", "0", "0", "500.000", "200.000", "", "" } },
                new List<string[]> { new[] { "1", "شهریه", "300.000" }, new[] { "2", "بیمه", "200.000" } },
                new List<string[]>(), new List<string[]>(),
            };
            // true selects A4: titles and labels take slot 3, row values slot 4, and the page base
            // font is 12.25pt.
            string html = Invoices.BuildDetailedReport(titles, texts, values, true);
            Assert.Contains(Css(3, "فاکتور فروش"), html);
            Assert.Contains(Css(3, "خدمات"), html);
            // A section with no rows leaves out its title as well.
            Assert.DoesNotContain(Css(3, "کالاها"), html);
            Assert.Contains(Css(4, "شهریه"), html);
            Assert.Contains(Css(4, "200.000"), html);
            Assert.Contains(DateFormatter.Localize("1024"), html);
            Assert.Contains(Css(3, "قابل پرداخت"), html);
            // The paid amount, the eighth header value, appears localized.
            Assert.Contains(DateFormatter.Localize("200.000"), html);
            Assert.Contains("font: DejaVu Sans 12.25pt\"", html);
        }

        [Fact]
        public void InvoiceSlips_BuildCompactReportAndBuildSummaryReport()
        {
            var titles = new List<string> { "فاکتور", "خدمات", "", "" };
            var texts = new[] {new List<string> { "شماره", "تاریخ", "مشتری", "جمع", "تخفیف", "مالیات", "قابل پرداخت", "پرداخت شده" },
                new List<string> { "شرح", "مبلغ" }, new List<string>(), new List<string>() };
            var values = new[]
            {
                new List<string[]> { new[] { "1024", "1403/01/05", "علی", "500", "0", "0", "500", "", "", "" } },
                new List<string[]> { new[] { "شهریه", "500" } }, new List<string[]>(), new List<string[]>(),
            };
            // The compact slip uses the thermal slots: width 74 on slot 14, item values in slot 14
            // and labels in slot 13.
            string slip = Invoices.BuildCompactReport(titles, texts, values);
            Assert.Contains(ReceiptBuilder.FormatFontWithCount(display.Fonts[14], 74), slip);
            Assert.Contains(Css(14, "شهریه"), slip);
            Assert.Contains(Css(13, "قابل پرداخت"), slip);

            var footerTexts = new List<string> { "تاریخ", "ساعت", "صندوق", "جمع", "تخفیف", "مالیات", "قابل پرداخت", "پرداختی", "توضیح" };
            var footerValues = new List<string> { "1403/01/05", "10:30", "1", "900", "0", "0", "900", "900", "" };
            // The summary writes its title and footer labels in slot 13, each label followed by
            // its localized value, and row values in slot 14.
            string summary = Invoices.BuildSummaryReport("باشگاه", new List<string> { "شرح", "مبلغ" }, new List<string[]> { new[] { "شهریه", "900" } }, footerTexts, footerValues);
            Assert.Contains(Css(13, "باشگاه"), summary);
            Assert.Contains(Css(13, "تاریخ") + DateFormatter.Localize("1403/01/05"), summary);
            Assert.Contains(Css(14, "900"), summary);
            Assert.Contains(Css(13, "پرداختی"), summary);
        }
    }
}
