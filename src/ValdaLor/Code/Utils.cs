/*
 * Collects static helpers that the rest of the program shares: opening the shared database
 * connection, building date-filtered OleDb commands, filling date ranges for a period picker,
 * formatting numbers from display settings, exporting tables to Excel, printing a WebBrowser to a
 * PDF printer, seeding default settings rows and rewriting control captions. Many helpers read the
 * static DisplayData, which ReadDisplayInfo fills, so number formatting, the two-argument date
 * choice and CheckUpdates need it loaded first. InitValues runs CorrectItemValues before
 * DisplayData is read. OpenConnection expects the main connection to be closed when called, and
 * ends the process when it finds it open.
 */
using App.Config;
using App.Database;
using ValdaLor.Classes;
using ValdaLor.Controls;
using ValdaLor.Sources;
using Formatting;
using Microsoft.Win32;
using PersonPresenceMaintenance;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Management;
using System.Net;
using System.Net.Security;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Updater;
using ListView = System.Windows.Forms.ListView;

namespace ValdaLor.Code
{
    public class Utils
    {
        /// <summary>
        /// Shared display settings. It stays null until ReadDisplayInfo runs, and ToNumberString,
        /// ToNumberStringList, the four-argument SetDates overload and CheckUpdates all read it.
        /// </summary>
        public static DisplayInfo DisplayData;

        /// <summary>
        /// The folder the program runs in, ending with a separator.
        /// </summary>
        public static string RunningPath
        {
            // Built from Environment.CurrentDirectory, so the result follows the process working
            // directory and changes if that directory is changed at run time.
            get { return Environment.CurrentDirectory + Path.DirectorySeparatorChar; }
        }
        /// <summary>
        /// ExitApp sets this to true just before calling Application.Exit. Nothing in this class
        /// ever sets it back to false.
        /// </summary>
        public static bool AutoExit;

        /// <summary>
        /// Tells MoveListViewItems where to put the selected row. Up and Down move it one place.
        /// UpEnd and DownEnd move it to the first or last position.
        /// </summary>
        public enum MoveDirection
        {
            Up = 0,
            Down = 1,
            UpEnd = 2,
            DownEnd = 3,
        }

        #region Updates
        /// <summary>
        /// Runs only when DisplayData.AutoUpdate is 2, and at most once per day. The stamp is
        /// stored as DateTime.Today (midnight), and the check needs more than one full day since
        /// then. So a stamp from midnight lets the next check happen at any moment after the
        /// following midnight, but not exactly at it.
        /// </summary>
        public static void CheckUpdates()
        {
            if (DisplayData.AutoUpdate != 2)
                return;
            // Both moments are turned into TimeSpans from their tick counts, so the subtraction
            // gives the elapsed time between them.
            TimeSpan time1 = new TimeSpan(DateTime.Now.Ticks);
            TimeSpan time2 = new TimeSpan(DisplayData.LastCheckUpdate.Ticks);
            if (time1.Subtract(time2).TotalDays > 1)
            {
                // The stamp is saved before the thread starts. A check that later fails or finds
                // nothing still counts as that day's check.
                DisplayData.LastCheckUpdate = DateTime.Today;
                // The version lookup and the update dialog run on a new thread, so the caller
                // returns at once and does not wait for the network.
                System.Threading.Thread th = new System.Threading.Thread(delegate ()
                {
                    System.Version currentVer = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                    var hasUpdate = VersionChecker.CheckUpdates(currentVer);
                    if (hasUpdate)
                    {
                        var frm = new MiviZo.About.UpdateForm(true);
                        frm.ShowDialog();
                    }
                });
                th.Start();
            }
        }

        /// <summary>
        /// Does the same check as CheckUpdates, but runs on the calling thread. It has no
        /// AutoUpdate or date gating and leaves LastCheckUpdate untouched.
        /// </summary>
        public static void CheckUpdatesNet()
        {
            System.Version currentVer = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            var hasUpdate = VersionChecker.CheckUpdates(currentVer);
            if (hasUpdate)
            {
                var frm = new MiviZo.About.UpdateForm(true);
                frm.ShowDialog();
            }
        }
        #endregion

        #region Printer

        /// <summary>
        /// Queries WMI for all Win32_Printer instances and returns the first one whose Name
        /// matches, ignoring case. It returns null when no printer matches.
        /// </summary>
        public static ManagementObject ExistPrinter(string printer)
        {
            using (var searcher = new ManagementObjectSearcher("Select * from Win32_Printer"))
            {
                using (var printers = searcher.Get())
                {
                    foreach (var p in printers)
                    {
                        var printerObject = (ManagementObject)p;
                        // String.Compare with ignoreCase true returns 0 for names that differ only
                        // in letter case.
                        if (String.Compare(printerObject["Name"].ToString(), printer, true) == 0)
                        {
                            return printerObject;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Makes the first installed PDF printer from a fixed list the Windows default, prints the
        /// browser content, then tries to put the previous default back. It returns false after
        /// showing PdfPrinterForm when none of the listed printers is installed.
        /// </summary>
        public static bool ExportPdf(WebBrowser wb)
        {
            ManagementObject printPdfMo = null;
            // Order in this array is the preference order. The loop below stops at the first
            // installed name, and i records its index for use after the loop.
            string[] printers = new string[4];
            printers[0] = "Bullzip PDF Printer";
            printers[1] = "doPDF v7";
            printers[2] = "WinLine PDF";
            printers[3] = "novaPDF v8";

            // A new PrinterSettings starts on the system default printer, so currentPrinterName
            // holds the default as it was before this method changes it.
            var ps = new PrinterSettings();

            var currentPrinterName = ps.PrinterName;

            int i = -1;
            for (int j = 0; j < printers.Length; j++)
            {
                printPdfMo = ExistPrinter(printers[j]);
                if (printPdfMo != null)
                {
                    i = j;
                    break;
                }
            }

            if (printPdfMo == null)
            {
                ValdaLor.Forms.PdfPrinterForm frm = new ValdaLor.Forms.PdfPrinterForm();
                frm.ShowDialog();
                return false;
            }

            // WebBrowser.Print sends the page to the Windows default printer, so the PDF printer
            // is made default through WMI before printing.
            printPdfMo.InvokeMethod("SetDefaultPrinter", null, null);

            ps.PrinterName = printers[i];
            wb.Print();

            // Looks up the old default by name and sets it back as default. Any failure here is
            // swallowed, so if the old printer cannot be found, the PDF printer stays the Windows
            // default.
            try
            {
                printPdfMo = ExistPrinter(currentPrinterName);
                printPdfMo.InvokeMethod("SetDefaultPrinter", null, null);
            }
            catch { }

            ps.PrinterName = currentPrinterName;
            return true;
        }
        #endregion

        #region Dates

        /// <summary>
        /// Picks the calendar from DisplayData.DateLanguage. The value 1 selects the Gregorian
        /// branch, and every other value selects the Persian one.
        /// </summary>
        public static void SetDates(int index, ref DateTime? from, ref DateTime? to)
        {
            SetDates(index, ref from, ref to, DisplayData.DateLanguage != 1);
        }

        /// <summary>
        /// Index meanings, shared by both branches: 1 today, 2 this week, 3 this month, 4 this
        /// year, 5 open-ended from a start, 6 open-started up to an end, 7 no range. Any other
        /// index leaves from and to as they were.
        /// </summary>
        public static void SetDates(int index, ref DateTime? from, ref DateTime? to, bool fa)
        {
            if (fa)
                SetDatesFa(index, ref from, ref to);
            else
                SetDatesEn(index, ref from, ref to);
        }
        #endregion

        #region DatesFa

        /// <summary>
        /// Works out month and year bounds in the Persian calendar. The results are still ordinary
        /// DateTime values at midnight, so callers can pass them straight to GetDateCmd.
        /// </summary>
        private static void SetDatesFa(int index, ref DateTime? from, ref DateTime? to)
        {
            var date = new PersianCalendar();
            var year = date.GetYear(DateTime.Today);
            var month = date.GetMonth(DateTime.Today);
            switch (index)
            {
                case 1: from = to = DateTime.Today; break;
                case 2:
                    // The shift makes Saturday offset 0. DayOfWeek.Saturday is 6, and (6 + 1) % 7
                    // = 0. Friday ends the week at offset 6. On a Wednesday (3) the offset is 4,
                    // so from is the Saturday four days back and to is the Friday two days ahead.
                    int dayOfWeek = ((int)date.GetDayOfWeek(DateTime.Today) + 1) % 7;
                    from = DateTime.Today.AddDays(-1 * dayOfWeek);
                    to = DateTime.Today.AddDays(6 - dayOfWeek);
                    break;
                case 3:
                    // The DateTime constructor that takes a Calendar reads year, month and day as
                    // Persian values and returns the matching Gregorian instant.
                    from = new DateTime(year, month, 1, date);
                    // The first day of the next month (or of the next year after month 12), minus
                    // one day, gives this month's last day. This works whatever the month's length
                    // is, including a longer final month in a leap year.
                    to = (month >= 12) ? new DateTime(year + 1, 1, 1, date) : new DateTime(year, month + 1, 1, date);
                    to = to.Value.AddDays(-1);
                    break;
                case 4:
                    from = new DateTime(year, 1, 1, date);
                    // The first day of the next Persian year, minus one day, is the last day of
                    // this year, whether it has 365 or 366 days.
                    to = new DateTime(year + 1, 1, 1, date);
                    to = to.Value.AddDays(-1);
                    break;
                case 5:
                    // Keeps a start date the caller already chose. It falls back to today only
                    // when from is null.
                    to = null;
                    if (from == null)
                        from = DateTime.Today;
                    break;
                case 6:
                    // Keeps an end date the caller already chose. It falls back to today only when
                    // to is null.
                    from = null;
                    if (to == null)
                        to = DateTime.Today;
                    break;
                case 7: from = to = null; break;
            }
        }
        #endregion

        #region DatesEn

        /// <summary>
        /// Same cases as SetDatesFa, but month and year bounds use the Gregorian calendar. The week
        /// still runs Saturday to Friday.
        /// </summary>
        private static void SetDatesEn(int index, ref DateTime? from, ref DateTime? to)
        {
            var year = DateTime.Today.Year;
            var month = DateTime.Today.Month;
            switch (index)
            {
                case 1: from = to = DateTime.Today; break;
                case 2:
                    // On a Sunday (0) the offset is 1, so from is the day before and to is five
                    // days ahead.
                    int dayOfWeek = ((int)DateTime.Today.DayOfWeek + 1) % 7;
                    from = DateTime.Today.AddDays(-1 * dayOfWeek);
                    to = DateTime.Today.AddDays(6 - dayOfWeek);
                    break;
                case 3:
                    from = new DateTime(year, month, 1);
                    // December rolls over to January 1 of the next year before the one-day step
                    // back, so to becomes December 31.
                    to = (month >= 12) ? new DateTime(year + 1, 1, 1) : new DateTime(year, month + 1, 1);
                    to = to.Value.AddDays(-1);
                    break;
                case 4:
                    from = new DateTime(year, 1, 1);
                    to = new DateTime(year + 1, 1, 1);
                    to = to.Value.AddDays(-1);
                    break;
                case 5:
                    to = null;
                    if (from == null)
                        from = DateTime.Today;
                    break;
                case 6:
                    from = null;
                    if (to == null)
                        to = DateTime.Today;
                    break;
                case 7: from = to = null; break;
            }
        }
        #endregion

        #region DateCmd
        /// <summary>
        /// Replaces the {date} placeholder in query with a range condition on field, then creates a
        /// command on the main connection. The caller must open that connection before running the
        /// command. When both dates are null, the placeholder is removed together with its AND or
        /// WHERE connector.
        /// </summary>
        public static OleDbCommand GetDateCmd(string query, string field, DateTime? date1, DateTime? date2)
        {
            string temp = "";
            // Moving the end forward one day and then comparing with < includes all of the last
            // day. An end of the 10th becomes field < the 11th at 00:00, so times late on the 10th
            // still match.
            if (date2.HasValue)
                date2 = date2.Value.AddDays(1);

            if (date1.HasValue && date2.HasValue)
                temp = @" ( {field} >= (@DateFrom) AND {field} < (@DateTo) ) ";
            else if (!date1.HasValue && date2.HasValue)
                temp = @" ( {field} < (@DateTo) ) ";
            else if (date1.HasValue)
                temp = @" ( {field} >= (@DateFrom) ) ";
            else
            {
                // These patterns cover a single or double space after AND, and the {datef}
                // variant. A placeholder between WHERE and another condition keeps the WHERE and
                // drops its own AND.
                query = query.Replace("AND {date}", "");
                query = query.Replace("AND  {date}", "");
                query = query.Replace("AND {datef}", "");
                query = query.Replace("AND  {datef}", "");
                query = query.Replace("WHERE {date} AND", "WHERE");
                query = query.Replace("WHERE {datef} AND", "WHERE");
            }
            // field is pasted into the SQL text as it is, so it must be a column expression
            // written in code, not user input.
            temp = temp.Replace("{field}", field);
            query = query.Replace("{date}", temp);
            OleDbCommand cmd = new OleDbCommand(query, DatabaseHelper.MainConnection);
            // OleDb matches parameters by position, not by name. DateFrom must therefore be added
            // before DateTo whenever both markers appear in that order in the text. .Date drops
            // any time part.
            if (date1.HasValue)
                cmd.Parameters.AddWithValue("DateFrom", date1.Value.Date);
            if (date2.HasValue)
                cmd.Parameters.AddWithValue("DateTo", date2.Value.Date);
            return cmd;
        }

        /// <summary>
        /// Same as GetDateCmd, but both bounds are wrapped in DateAdd('d', -1, ...) inside the
        /// SQL. The database therefore compares against one day earlier than the values bound here.
        /// </summary>
        public static OleDbCommand GetDateCmdWithFunc(string query, string field, DateTime? date1, DateTime? date2)
        {
            string temp = "";
            // Together with the DateAdd in the SQL, the bounds end up one day earlier than given.
            // With date1 on the 5th and date2 on the 10th, the filter is field >= the 4th and
            // field < the 10th.
            if (date2.HasValue)
                date2 = date2.Value.AddDays(1);

            if (date1.HasValue && date2.HasValue)
                temp = @" ( {field} >= DateAdd('d', -1, @DateFrom) AND {field} < DateAdd('d', -1, @DateTo) ) ";
            else if (!date1.HasValue && date2.HasValue)
                temp = @" ( {field} < DateAdd('d', -1, @DateTo) ) ";
            else if (date1.HasValue)
                temp = @" ( {field} >= DateAdd('d', -1, @DateFrom) ) ";
            else
            {
                query = query.Replace("AND {date}", "");
                query = query.Replace("AND  {date}", "");
                query = query.Replace("AND {datef}", "");
                query = query.Replace("AND  {datef}", "");
                query = query.Replace("WHERE {date} AND", "WHERE");
                query = query.Replace("WHERE {datef} AND", "WHERE");
            }
            temp = temp.Replace("{field}", field);
            query = query.Replace("{date}", temp);
            OleDbCommand cmd = new OleDbCommand(query, DatabaseHelper.MainConnection);
            if (date1.HasValue)
                cmd.Parameters.AddWithValue("DateFrom", date1.Value.Date);
            if (date2.HasValue)
                cmd.Parameters.AddWithValue("DateTo", date2.Value.Date);
            return cmd;
        }

        /// <summary>
        /// Fills two independent ranges: {fdate} uses field with date1 and date2, and {ldate} uses
        /// field2 with date3 and date4. Unlike the two-date overloads, the end dates are not moved
        /// forward a day. An end of the 10th gives field &lt; the 10th at 00:00, so that day itself
        /// is excluded.
        /// </summary>
        public static OleDbCommand GetDateCmd(string query, string field, DateTime? date1, DateTime? date2,
            string field2, DateTime? date3, DateTime? date4)
        {
            string temp = "";

            if (date1.HasValue && date2.HasValue)
                temp = @" ( {field} >= (@DateFrom) AND {field} < (@DateTo) ) ";
            else if (!date1.HasValue && date2.HasValue)
                temp = @" ( {field} < (@DateTo) ) ";
            else if (date1.HasValue)
                temp = @" ( {field} >= (@DateFrom) ) ";
            else
            {
                // Only the AND-prefixed forms are removed here. There is no WHERE-prefixed removal
                // for these placeholders.
                query = query.Replace("AND {fdate}", "");
                query = query.Replace("AND  {fdate}", "");
                query = query.Replace("AND {fdatef}", "");
                query = query.Replace("AND  {fdatef}", "");
            }
            temp = temp.Replace("{field}", field);
            query = query.Replace("{fdate}", temp);

            // temp is reset so the second range does not carry over text from the first.
            temp = "";
            if (date3.HasValue && date4.HasValue)
                temp = @" ( {field2} >= (@DateFrom2) AND {field2} < (@DateTo2) ) ";
            else if (!date3.HasValue && date4.HasValue)
                temp = @" ( {field2} < (@DateTo2) ) ";
            else if (date3.HasValue)
                temp = @" ( {field2} >= (@DateFrom2) ) ";
            else
            {
                query = query.Replace("AND {ldate}", "");
                query = query.Replace("AND  {ldate}", "");
                query = query.Replace("AND {ldatef}", "");
                query = query.Replace("AND  {ldatef}", "");
            }
            temp = temp.Replace("{field2}", field2);
            query = query.Replace("{ldate}", temp);

            // Parameters are added in the order DateFrom, DateTo, DateFrom2, DateTo2. Because
            // OleDb binds by position, the query text must list the markers in that same order,
            // with only the ones that are present.
            OleDbCommand cmd = new OleDbCommand(query, DatabaseHelper.MainConnection);
            if (date1.HasValue)
                cmd.Parameters.AddWithValue("DateFrom", date1.Value.Date);
            if (date2.HasValue)
                cmd.Parameters.AddWithValue("DateTo", date2.Value.Date);

            if (date3.HasValue)
                cmd.Parameters.AddWithValue("DateFrom2", date3.Value.Date);
            if (date4.HasValue)
                cmd.Parameters.AddWithValue("DateTo2", date4.Value.Date);
            return cmd;
        }
        #endregion

        #region Excel
        /// <summary>
        /// Writes headers to row 1 and data rows from row 2, styles the sheet, saves it to path and
        /// opens it with the associated program. Any exception on the way shows an error box and
        /// returns false.
        /// </summary>
        public static bool ExportExcel(string path, List<string> headers, List<string[]> data)
        {
            try
            {
                var newFile = new FileInfo(path);
                // An existing file is deleted first, so the package is always built from an empty
                // workbook and never appends to an old one.
                if (newFile.Exists)
                {
                    newFile.Delete();
                    // A fresh FileInfo is made because FileInfo keeps its earlier state, which
                    // would still say that the file exists.
                    newFile = new FileInfo(path);
                }

                using (var package = new OfficeOpenXml.ExcelPackage(newFile))
                {
                    OfficeOpenXml.ExcelWorksheet sheet = package.Workbook.Worksheets.Add("سارا احمدی");

                    for (int j = 0; j < headers.Count; j++)
                    {
                        sheet.Cells[1, j + 1].Value = headers[j];
                    }

                    for (int i = 0; i < data.Count; i++)
                    {
                        for (int j = 0; j < data[i].Length; j++)
                        {
                            // Cells that the IsNumber extension accepts are stored as doubles from
                            // GetExcellNumber, so the spreadsheet treats them as numbers. All
                            // other cells are stored as text.
                            if (data[i][j].IsNumber())
                                sheet.Cells[i + 2, j + 1].Value = Convert.ToDouble(data[i][j].GetExcellNumber());
                            else
                                sheet.Cells[i + 2, j + 1].Value = data[i][j];
                        }
                    }

                    // The styled block covers data.Count + 1 rows and headers.Count columns. Cells
                    // beyond the header count in a longer data row get no borders or font.
                    using (var rangeCells = sheet.Cells[1, 1, data.Count + 1, headers.Count])
                    {
                        rangeCells.Style.Fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;
                        rangeCells.Style.Fill.BackgroundColor.SetColor(Color.White);
                        rangeCells.Style.Font.Color.SetColor(Color.Black);
                        rangeCells.Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
                        rangeCells.Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
                        rangeCells.Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
                        rangeCells.Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
                        rangeCells.Style.VerticalAlignment = OfficeOpenXml.Style.ExcelVerticalAlignment.Center;
                        rangeCells.Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
                        // Cells are set to use the font named Yekan. The name only takes effect if
                        // that font is available to the spreadsheet program.
                        rangeCells.Style.Font.Name = "Yekan";
                        rangeCells.Style.Font.Size = 12;
                    }

                    // The header row is styled after the whole block, so its bold white-on-blue
                    // settings override the white fill and black font set above.
                    using (var rangeHeader = sheet.Cells[1, 1, 1, headers.Count])
                    {
                        rangeHeader.Style.Font.Bold = true;
                        rangeHeader.Style.Fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;
                        rangeHeader.Style.Fill.BackgroundColor.SetColor(Color.FromArgb(0, 162, 232));
                        rangeHeader.Style.Font.Color.SetColor(Color.White);
                    }

                    sheet.Cells.AutoFitColumns();

                    package.Workbook.Properties.Title = "سارا احمدی";
                    package.Workbook.Properties.Author = "شرکت نمونه";
                    package.Workbook.Properties.Comments = "";
                    package.Workbook.Properties.Company = "sample.example";

                    package.Save();
                    // Opens the saved file with the program registered for its type. If this call
                    // throws, the catch still returns false even though the file has already been
                    // saved.
                    Process.Start(package.File.FullName);
                }
            }
            catch
            {
                MessageBoxFa.Show("امکان ایجاد فایل اکسل وجود ندارد.", "خطا", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Uses the same delete-then-create steps as ExportExcel, but stores every value as text,
        /// adds no styling and does not open the file afterwards.
        /// </summary>
        public static bool ExportExcelClassic(string path, List<string> headers, List<string[]> data)
        {
            try
            {
                var newFile = new FileInfo(path);
                if (newFile.Exists)
                {
                    newFile.Delete();
                    newFile = new FileInfo(path);
                }

                using (var package = new OfficeOpenXml.ExcelPackage(newFile))
                {
                    OfficeOpenXml.ExcelWorksheet sheet = package.Workbook.Worksheets.Add("Sara Ahmadi");
                    for (int j = 0; j < headers.Count; j++)
                    {
                        sheet.Cells[1, j + 1].Value = headers[j];
                    }

                    for (int i = 0; i < data.Count; i++)
                    {
                        for (int j = 0; j < data[i].Length; j++)
                        {
                            sheet.Cells[i + 2, j + 1].Value = data[i][j];
                        }
                    }

                    sheet.Cells.AutoFitColumns();

                    package.Workbook.Properties.Title = "Sara Ahmadi";
                    package.Workbook.Properties.Author = "clinic.example";
                    package.Workbook.Properties.Comments = "";
                    package.Workbook.Properties.Company = "clinic.example";
                    
                    package.Save();
                }
            }
            catch
            {
                MessageBoxFa.Show("امکان ایجاد فایل اکسل وجود ندارد.", "خطا", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return false;
            }
            return true;
        }
        #endregion

        #region Registry

        /// <summary>
        /// Writes page setup values under the current user's Internet Explorer PageSetup key, which
        /// WebBrowser printing reads. Nothing is written when the key does not exist, and all
        /// errors are ignored.
        /// </summary>
        public static void SetPrinterPage()
        {
            try
            {
                string hkcuBase = @"Software\Microsoft\Internet Explorer\PageSetup\";

                RegistryKey appRoot = Registry.CurrentUser.OpenSubKey(hkcuBase, true);

                if (appRoot != null)
                {
                    // These three are written as DWORD values. The margin methods below write
                    // strings instead.
                    appRoot.SetValue("footer_sep", 1, RegistryValueKind.DWord);
                    appRoot.SetValue("margin_left", 9, RegistryValueKind.DWord);
                    appRoot.SetValue("header_sep", 1, RegistryValueKind.DWord);
                    appRoot.Close();
                }
            }
            catch { }
        }

        public static void SetPrinterMargin()
        {
            try
            {
                string hkcuBase = @"Software\Microsoft\Internet Explorer\PageSetup\";

                RegistryKey appRoot = Registry.CurrentUser.OpenSubKey(hkcuBase, true);

                if (appRoot != null)
                {
                    // RegistryKey.SetValue with a double stores it as a string value, not as a
                    // number.
                    appRoot.SetValue("margin_top", 1.00);
                    appRoot.SetValue("margin_bottom", 1.00);
                    appRoot.Close();
                }
            }
            catch { }
        }

        public static void SetPrinterHeaderFooter()
        {
            try
            {
                string hkcuBase = @"Software\Microsoft\Internet Explorer\PageSetup\";

                RegistryKey appRoot = Registry.CurrentUser.OpenSubKey(hkcuBase, true);

                if (appRoot != null)
                {
                    // Empty header and footer strings stop the browser from printing its default
                    // page title, address and page numbers.
                    appRoot.SetValue("header", "");
                    appRoot.SetValue("footer", "");
                    appRoot.SetValue("h_nofc", "نسخه نمایشی");
                    appRoot.Close();
                }
            }
            catch { }
        }
        #endregion

        #region GetNumberString

        /// <summary>
        /// Uses the shared DisplayData, so ReadDisplayInfo must have run first.
        /// </summary>
        public static string ToNumberString(double value, bool money)
        {
            return ToNumberString(value, money, DisplayData);
        }

        /// <summary>
        /// The digits setting has two meanings. Zero or below is the number of decimal places to
        /// show, so -2 gives format "0.00". Above zero, the value is rounded to a multiple of
        /// digits: with digits = 1000 (the default), 12345 becomes 12000 and prints as "12000".
        /// </summary>
        public static string ToNumberString(double value, bool money, DisplayInfo info)
        {
            // FormatMoney applies when money is true, and FormatValue applies otherwise.
            int digits = money ? info.FormatMoney : info.FormatValue;
            string ss = "";
            double finalValue = value;
            if (digits <= 0)
            {
                for (int i = 0; i < digits * -1; i++)
                {
                    ss += "0";
                }
                // With digits at -3, the loop adds three zeros and the format becomes "0.000", so
                // 2.5 prints as "2.500".
                ss = "0." + ss;
            }
            else
            {
                ss = "0";
                // Math.Round uses round-half-to-even by default. With digits at 1000, 12500 gives
                // 12.5, which rounds to 12, so the result is 12000. 13500 gives 13.5, which rounds
                // to 14, so the result is 14000.
                finalValue = Math.Round(finalValue / digits, 0) * digits;
            }

            if (!money)
                ss = ss.Replace(",", "");

            // The second section gives negatives an explicit minus, so -12000 prints as "-12000".
            string output = finalValue.ToString(ss + ";-" + ss);

            return DateFormatter.ReplaceNumbers(output);
        }

        /// <summary>
        /// Works like ToNumberString, but uses "#" instead of "0" when rounding to a multiple. A
        /// value that rounds to zero therefore prints as an empty string: 400 with digits 1000
        /// gives "". The result is not passed through DateFormatter.ReplaceNumbers.
        /// </summary>
        public static string ToNumberStringList(double value, bool money, bool leftNegative)
        {
            int digits = money ? DisplayData.FormatMoney : DisplayData.FormatValue;
            string ss = "";
            double finalValue = value;
            if (digits <= 0)
            {
                for (int i = 0; i < digits * -1; i++)
                {
                    ss += "0";
                }
                ss = "0." + ss;
            }
            else
            {
                ss = "#";
                finalValue = Math.Round(finalValue / digits, 0) * digits;
            }

            if (!money)
                ss = ss.Replace(",", "");

            // leftNegative selects the single-section format, where .NET places the default minus
            // sign itself.
            if (leftNegative)
                return finalValue.ToString(ss);

            return finalValue.ToString(ss + ";-" + ss);
        }

        public static string ToNumberStringList(double value, bool money)
        {
            return ToNumberStringList(value, money, false);
        }
        #endregion

        #region Init Application

        /// <summary>
        /// Replaces DisplayData with a new instance each time. Any reference held to the old
        /// instance keeps the values read earlier.
        /// </summary>
        public static void ReadDisplayInfo()
        {
            DisplayData = new DisplayInfo();
            DisplayData.Read();
        }

        /// <summary>
        /// Opens the main connection, upgrades the Items row 83 layout, and inserts each listed
        /// ItemsInformation row only when it is missing. It then resets row 243, closes the
        /// connection and saves derived display flags if row 113 was just created. The connection
        /// must be closed on entry, because OpenConnection treats an open connection as an error.
        /// </summary>
        public static void CorrectItemValues()
        {
            OpenConnection();

            string query;
            OleDbCommand cmd;
            OleDbDataReader reader;

            query = "SELECT * FROM Items WHERE ItemID = 83";
            cmd = new OleDbCommand(query, DatabaseHelper.MainConnection);
            // Reads the ItemID 83 row. Its ItemValues holds '#'-separated fields.
            reader = cmd.ExecuteReader();
            if (reader.Read())
            {
                char[] splitChar = { '#' };
                var expression = reader["ItemValues"].ToString();
                string[] parts = expression.Split(splitChar);
                // Older ItemValues for row 83 hold fewer fields. This rebuild keeps fields 0 to 9,
                // inserts "2" as field 10, and moves old fields 10 and 11 after it. For example,
                // "a#b#c#d#e#f#g#h#i#j#k#l#" becomes "...#j#2#k#l#". The new form's thirteen fields
                // and closing '#' split into fourteen parts. The rebuild reads parts[11], so a value
                // with fewer than 12 '#'-separated fields throws here.
                if (parts.Length < 14)
                {
                    string val = "";
                    for (int i = 0; i < 10; i++)
                    {
                        val += parts[i] + "#";
                    }
                    val += "2#";
                    val += parts[10] + "#" + parts[11] + "#";
                    // Single quotes are doubled because the value is pasted into the SQL text
                    // rather than passed as a parameter.
                    DatabaseHelper.ExecuteCommand("UPDATE Items SET ItemValues = '" + val.Replace("'", "''") + "' WHERE ItemID = 83");
                }
            }
            else
            {
                // When row 83 does not exist, it is created with the current thirteen-field
                // layout.
                DatabaseHelper.ExecuteCommand("INSERT INTO Items (ItemID, ItemName, ItemValues) VALUES (83, 'دسترسی', '0#1#1#0#1#1#0#1#1#2##1#1#')");
            }
            // The reader is closed before the next commands run on the same connection.
            reader.Close();

            int id = (int)DatabaseHelper.QueryScalar("SELECT COUNT(*) FROM ItemsInformation WHERE ItemID = 84");
            // Each of these inserts copies the ItemID = 1 row of Items under the ID being checked.
            // Every check counts rows first, so running the method again adds no duplicates.
            if (id == 0)
                DatabaseHelper.ExecuteCommand("INSERT INTO ItemsInformation (ItemID, ItemName, ItemPrice, ItemCount, ItemPriceKharid, ElaviyatForoosh, ItemCountMin) SELECT 84, ItemName, ItemPrice, ItemCount, ItemPriceKharid, ItemPriceKharid, ItemCountMin FROM Items WHERE ItemID=1");

            id = (int)DatabaseHelper.QueryScalar("SELECT COUNT(*) FROM ItemsInformation WHERE ItemID = 85");
            if (id == 0)
                DatabaseHelper.ExecuteCommand("INSERT INTO ItemsInformation (ItemID, ItemName, ItemPrice, ItemCount, ItemPriceKharid, ElaviyatForoosh, ItemCountMin) SELECT 85, ItemName, ItemPrice, ItemCount, ItemPriceKharid, ItemPriceKharid, ItemCountMin FROM Items WHERE ItemID=1");

            id = (int)DatabaseHelper.QueryScalar("SELECT COUNT(*) FROM ItemsInformation WHERE ItemID = 86");
            if (id == 0)
                DatabaseHelper.ExecuteCommand("INSERT INTO ItemsInformation (ItemID, ItemName, ItemPrice, ItemCount, ItemPriceKharid, ElaviyatForoosh, ItemCountMin) SELECT 86, ItemName, ItemPrice, ItemCount, ItemPriceKharid, ItemPriceKharid, ItemCountMin FROM Items WHERE ItemID=1");

            id = (int)DatabaseHelper.QueryScalar("SELECT COUNT(*) FROM ItemsInformation WHERE ItemID = 91");
            if (id == 0)
                DatabaseHelper.ExecuteCommand("INSERT INTO ItemsInformation (ItemID, ItemName, ItemPrice, ItemCount, ItemPriceKharid, ElaviyatForoosh, ItemCountMin) SELECT 91, ItemName, ItemPrice, ItemCount, ItemPriceKharid, ItemPriceKharid, ItemCountMin FROM Items WHERE ItemID=1");

            // From here on, rows that do not exist are created with a plain default value in
            // ItemName. Rows that already exist keep whatever value they have.
            id = (int)DatabaseHelper.QueryScalar("SELECT COUNT(*) FROM ItemsInformation WHERE ItemID = 11");
            if (id == 0)
                DatabaseHelper.ExecuteCommand("INSERT INTO ItemsInformation (ItemID, ItemName) VALUES (11, '0')");

            id = (int)DatabaseHelper.QueryScalar("SELECT COUNT(*) FROM ItemsInformation WHERE ItemID = 92");
            if (id == 0)
                DatabaseHelper.ExecuteCommand("INSERT INTO ItemsInformation (ItemID, ItemName) VALUES (92, '0')");
            
            // info is only saved when save becomes true, which happens only when row 113 is
            // created during this call.
            DisplayInfo info = new DisplayInfo();
            bool save = false;
            id = (int)DatabaseHelper.QueryScalar("SELECT COUNT(*) FROM ItemsInformation WHERE ItemID = 113");
            // The flags below are only worked out the first time row 113 is created. They come
            // from Items rows 1 to 4 in order, and they are written through info.Save after the
            // connection is closed.
            if (id == 0)
            {
                DatabaseHelper.ExecuteCommand("INSERT INTO ItemsInformation (ItemID, ItemName) VALUES (113, '0')");
                info = new DisplayInfo();
                query = "SELECT ItemID, ItemCount, ItemCountMin FROM Items WHERE ItemID BETWEEN 1 AND 4 ORDER BY ItemID";
                cmd = new OleDbCommand(query, DatabaseHelper.MainConnection);
                reader = cmd.ExecuteReader();
                // Each row is read only if the query returned it; the flags of missing rows stay 0.
                if (reader.Read())
                {
                    if (reader["ItemID"].ToString() == "1")
                        info.Name = 1;
                    if (reader["ItemCount"].ToString() == "10")
                        info.Logo = 1;
                }
                if (reader.Read())
                {
                    if (reader["ItemID"].ToString() == "2")
                        info.Tel = 1;
                    if (reader["ItemCount"].ToString() == "7")
                        info.FactorGroup = 1;
                }
                if (reader.Read())
                {
                    if (reader["ItemID"].ToString() == "3")
                        info.Address = 1;
                    if (reader["ItemCount"].ToString() == "2")
                        info.FactorSubGroup = 1;
                }
                if (reader.Read())
                {
                    if (reader["ItemID"].ToString() == "4")
                        info.FactorSerial = 1;
                }
                reader.Close();
                save = true;
            }

            id = (int)DatabaseHelper.QueryScalar("SELECT COUNT(*) FROM ItemsInformation WHERE ItemID = 114");
            if (id == 0)
                DatabaseHelper.ExecuteCommand("INSERT INTO ItemsInformation (ItemID, ItemName) VALUES (114, '1')");

            id = (int)DatabaseHelper.QueryScalar("SELECT COUNT(*) FROM ItemsInformation WHERE ItemID = 136");
            if (id == 0)
                DatabaseHelper.ExecuteCommand("INSERT INTO ItemsInformation (ItemID, ItemName) VALUES (136, '0#1#0#0#0#0#0#0#1#ضمن آرزوی سلامتی ، شما را از خداوند متعال آرزومندیم. - شرکت نمونه#ضمن آرزوی سلامتی برای شما ، ورود شما را به سامانه انلاین کلینیک نمونه خوشآمد می گوییم. - شرکت نمونه#0#1#.')");

            id = (int)DatabaseHelper.QueryScalar("SELECT COUNT(*) FROM ItemsInformation WHERE ItemID = 137");
            if (id == 0)
                DatabaseHelper.ExecuteCommand("INSERT INTO ItemsInformation (ItemID, ItemName) VALUES (137, '1#1#1#1#1#1#0#1#0########')");

            id = (int)DatabaseHelper.QueryScalar("SELECT COUNT(*) FROM ItemsInformation WHERE ItemID = 138");
            if (id == 0)
            {
                // The stored text includes today's date in the current culture's short date
                // format, so the saved value depends on the machine's regional settings.
                DatabaseHelper.ExecuteCommand("INSERT INTO ItemsInformation (ItemID, ItemName) VALUES (138, '" + "توجه کنید شماره تلفن این کلینک وارد نشده است" + "\n" + "لطفا برای تنظیم همه فاکتور های ثبت شده از ابزار فاکتور ها استفاده کنید" + "\n" + "به تاریخ " + DateTime.Today.ToShortDateString() + " منتشر شده است" + "')");
            }

            id = (int)DatabaseHelper.QueryScalar("SELECT COUNT(*) FROM ItemsInformation WHERE ItemID = 139");
            if (id == 0)
                DatabaseHelper.ExecuteCommand("INSERT INTO ItemsInformation (ItemID, ItemName) VALUES (139, '0')");

            id = (int)DatabaseHelper.QueryScalar("SELECT COUNT(*) FROM ItemsInformation WHERE ItemID = 140");
            if (id == 0)
                DatabaseHelper.ExecuteCommand("INSERT INTO ItemsInformation (ItemID, ItemName) VALUES (140, '0')");

            id = (int)DatabaseHelper.QueryScalar("SELECT COUNT(*) FROM ItemsInformation WHERE ItemID = 141");
            if (id == 0)
                DatabaseHelper.ExecuteCommand("INSERT INTO ItemsInformation (ItemID, ItemName) VALUES (141, '0')");

            id = (int)DatabaseHelper.QueryScalar("SELECT COUNT(*) FROM ItemsInformation WHERE ItemID = 142");
            if (id == 0)
                DatabaseHelper.ExecuteCommand("INSERT INTO ItemsInformation (ItemID, ItemName) VALUES (142, '0')");

            id = (int)DatabaseHelper.QueryScalar("SELECT COUNT(*) FROM ItemsInformation WHERE ItemID = 143");
            if (id == 0)
                DatabaseHelper.ExecuteCommand("INSERT INTO ItemsInformation (ItemID, ItemName) VALUES (143, '0')");

            id = (int)DatabaseHelper.QueryScalar("SELECT COUNT(*) FROM ItemsInformation WHERE ItemID = 144");
            if (id == 0)
                DatabaseHelper.ExecuteCommand("INSERT INTO ItemsInformation (ItemID, ItemName) VALUES (144, '0')");

            id = (int)DatabaseHelper.QueryScalar("SELECT COUNT(*) FROM ItemsInformation WHERE ItemID = 145");
            if (id == 0)
                DatabaseHelper.ExecuteCommand("INSERT INTO ItemsInformation (ItemID, ItemName) VALUES (145, '0')");

            id = (int)DatabaseHelper.QueryScalar("SELECT COUNT(*) FROM ItemsInformation WHERE ItemID = 153");
            if (id == 0)
                DatabaseHelper.ExecuteCommand("INSERT INTO ItemsInformation (ItemID, ItemName) VALUES (153, '0')");

            id = (int)DatabaseHelper.QueryScalar("SELECT COUNT(*) FROM ItemsInformation WHERE ItemID = 169");
            if (id == 0)
                DatabaseHelper.ExecuteCommand("INSERT INTO ItemsInformation (ItemID, ItemName) VALUES (169, '0')");

            id = (int)DatabaseHelper.QueryScalar("SELECT COUNT(*) FROM ItemsInformation WHERE ItemID = 174");
            if (id == 0)
                DatabaseHelper.ExecuteCommand("INSERT INTO ItemsInformation (ItemID, ItemName) VALUES (174, '0')");

            id = (int)DatabaseHelper.QueryScalar("SELECT COUNT(*) FROM ItemsInformation WHERE ItemID = 175");
            if (id == 0)
                DatabaseHelper.ExecuteCommand("INSERT INTO ItemsInformation (ItemID, ItemName) VALUES (175, '0')");

            id = (int)DatabaseHelper.QueryScalar("SELECT COUNT(*) FROM ItemsInformation WHERE ItemID = 180");
            if (id == 0)
                DatabaseHelper.ExecuteCommand("INSERT INTO ItemsInformation (ItemID, ItemName) VALUES (180, '0')");

            id = (int)DatabaseHelper.QueryScalar("SELECT COUNT(*) FROM ItemsInformation WHERE ItemID = 198");
            if (id == 0)
                DatabaseHelper.ExecuteCommand("INSERT INTO ItemsInformation (ItemID, ItemName) VALUES (198, '0')");

            id = (int)DatabaseHelper.QueryScalar("SELECT COUNT(*) FROM ItemsInformation WHERE ItemID = 207");
            if (id == 0)
                DatabaseHelper.ExecuteCommand("INSERT INTO ItemsInformation (ItemID, ItemName) VALUES (207, '0')");

            id = (int)DatabaseHelper.QueryScalar("SELECT COUNT(*) FROM ItemsInformation WHERE ItemID = 208");
            if (id == 0)
                DatabaseHelper.ExecuteCommand("INSERT INTO ItemsInformation (ItemID, ItemName) VALUES (208, '0')");

            id = (int)DatabaseHelper.QueryScalar("SELECT COUNT(*) FROM ItemsInformation WHERE ItemID = 219");
            if (id == 0)
                DatabaseHelper.ExecuteCommand("INSERT INTO ItemsInformation (ItemID, ItemName) VALUES (219, '0')");

            id = (int)DatabaseHelper.QueryScalar("SELECT COUNT(*) FROM ItemsInformation WHERE ItemID = 228");
            if (id == 0)
                DatabaseHelper.ExecuteCommand("INSERT INTO ItemsInformation (ItemID, ItemName) VALUES (228, '0')");

            id = (int)DatabaseHelper.QueryScalar("SELECT COUNT(*) FROM ItemsInformation WHERE ItemID = 230");
            if (id == 0)
                DatabaseHelper.ExecuteCommand("INSERT INTO ItemsInformation (ItemID, ItemName) VALUES (230, '0')");

            id = (int)DatabaseHelper.QueryScalar("SELECT COUNT(*) FROM ItemsInformation WHERE ItemID = 244");
            if (id == 0)
                DatabaseHelper.ExecuteCommand("INSERT INTO ItemsInformation (ItemID, ItemName) VALUES (244, '0')");

            // Runs on every call, so row 243 is set back to '0' at each start, whatever it held
            // before.
            DatabaseHelper.ExecuteCommand("UPDATE ItemsInformation SET ItemName = '0' WHERE ItemID = 243");
            // The connection is closed before info.Save, so it is back in the closed state that
            // OpenConnection expects.
            DatabaseHelper.MainConnection.Close();

            if (save)
                info.Save();
        }

        /// <summary>
        /// Order matters here. CorrectItemValues runs first, so any settings it writes through
        /// DisplayInfo.Save are done before ReadDisplayInfo loads DisplayData. The SMS and Pattern
        /// reads come after DisplayData is loaded.
        /// </summary>
        public static void InitValues()
        {
            CorrectItemValues();
            AttendanceBatch.DoNothing();
            SetPrinterHeaderFooter();
            ReadDisplayInfo();
            SMS.ReadDB();
            Pattern.ReadDB();
            AttendanceBatch.RunVersionUpgrades();
        }
        #endregion

        #region Controls

        /// <summary>
        /// Swaps the fixed currency word in each item's text for CurrencyLabel.Currency. Items are
        /// replaced by their string form, so non-string items become strings.
        /// </summary>
        public static void EditCheckedListCurrency(ref CheckedListBox clb)
        {
            for (int i = 0; i < clb.Items.Count; i++)
            {
                clb.Items[i] = clb.Items[i].ToString().Replace(" ریال", " " + CurrencyLabel.Currency + "​");
            }
        }

        /// <summary>
        /// Only column header text changes. Item and subitem text is left as it is.
        /// </summary>
        public static void EditListViewCurrency(ref ListView lv)
        {
            for (int i = 0; i < lv.Columns.Count; i++)
            {
                lv.Columns[i].Text = lv.Columns[i].Text.Replace(" ریال", " " + CurrencyLabel.Currency + "​");
            }
        }
        #endregion

        #region Copy Directory

        /// <summary>
        /// Copies only the files directly inside source, overwriting files of the same name.
        /// Subfolders are not copied, and a file that fails to copy is skipped silently.
        /// CreateDirectory does nothing if target already exists.
        /// </summary>
        public static void CopyDirectory(string source, string target)
        {
            DirectoryInfo sourceInfo = new DirectoryInfo(source);
            Directory.CreateDirectory(target);

            foreach (FileInfo file in sourceInfo.GetFiles())
            {
                try
                {
                    file.CopyTo(Path.Combine(target, file.Name), true);
                }
                catch { }
            }
        }
        #endregion

        #region Open Connection

        /// <summary>
        /// Precondition: the main connection is closed. If it is already open, the method shows an
        /// error, closes it, starts a new copy of the program through RestartApp and ends this
        /// process.
        /// </summary>
        public static void OpenConnection()
        {
            if (DatabaseHelper.MainConnection.State == ConnectionState.Open)
            {
                MessageBoxFa.Show("خطایی در عملیات مربوط به پایگاه داده رخ داده است"
                    , "خطا"
                    , MessageBoxFaButtons.OK
                    , MessageBoxFaIcon.Error);
                DatabaseHelper.MainConnection.Close();
                RestartApp();
                System.Environment.Exit(0);
                return;
            }
            try
            {
                // If opening fails outside local or locked mode, the exception is swallowed. The
                // method returns with the connection still closed, and the caller carries on.
                DatabaseHelper.MainConnection.Open();
            }
            catch
            {
                if (DatabaseHelper.IsLocalMode || ClubConfiguration.IsLocked)
                {
                    string ms = "نسبت به ایجاد اتصال با پایگاه داده اقدام نمایید";
                    if (ClubConfiguration.IsLocked)
                        ms = "ابزار فاکتور ها به پایگاه داده متصل نیست";
                    // Each Yes answer tries to open the connection again and returns on success. A
                    // No answer ends the process.
                    while (MessageBoxFa.Show(ms, "خطا", MessageBoxFaButtons.YesNo, MessageBoxFaIcon.Question) == MBFDialogResult.Yes)
                    {
                        try
                        {
                            DatabaseHelper.MainConnection.Open();
                            return;
                        }
                        catch { }
                    }
                    Environment.Exit(0);
                }
            }
        }

        /// <summary>
        /// Uses the same already-open check as OpenConnection, but on the local connection and with
        /// no retry. An exception from Open reaches the caller.
        /// </summary>
        public static void OpenConnectionLocal()
        {
            if (DatabaseHelper.LocalConnection.State == ConnectionState.Open)
            {
                MessageBoxFa.Show("خطایی در عملیات مربوط به پایگاه داده رخ داده است"
                    , "خطا"
                    , MessageBoxFaButtons.OK
                    , MessageBoxFaIcon.Error);
                DatabaseHelper.LocalConnection.Close();
                RestartApp();
                System.Environment.Exit(0);
                return;
            }
            DatabaseHelper.LocalConnection.Open();
        }

        /// <summary>
        /// Starts the executable named by ClubConfiguration.SettingText01 in the install folder,
        /// ignoring any failure, and then asks the current instance to exit.
        /// </summary>
        public static void RestartApp()
        {
            try
            {
                Process.Start(Path.Combine(ClubConfiguration.InstallDirectory, ClubConfiguration.SettingText01 + ".exe"));
            }
            catch { }
            ExitApp();
        }
        /// <summary>
        /// Application.Exit closes forms and message loops but does not end the process at once.
        /// The database helpers above therefore call Environment.Exit right after it.
        /// </summary>
        public static void ExitApp()
        {
            AutoExit = true;
            Application.Exit();
        }
        #endregion

        #region Internet Is Connected

        /// <summary>
        /// Declares the wininet function that reports whether the system has an internet connection
        /// configured. The flags it returns through Description are ignored by
        /// IsConnectedtoInternet.
        /// </summary>
        [DllImport("wininet.dll")]
        private extern static bool InternetGetConnectedState(out int Description, int ReservedValue);

        public static bool IsConnectedtoInternet()
        {
            int i;
            return InternetGetConnectedState(out i, 0);
        }
        #endregion

        #region Other
        /// <summary>
        /// Builds a code from today's Persian date as two year digits, two month digits and two day
        /// digits, followed by maxID padded to at least two digits. maxID 7 adds "07", while 123
        /// adds "123", so the code length can vary.
        /// </summary>
        public static string GetFactorDate(int maxID)
        {
            PersianCalendar date = new PersianCalendar();
            string year = date.GetYear(DateTime.Now).ToString().Substring(2);
            string month = date.GetMonth(DateTime.Now).ToString("00");
            string day = date.GetDayOfMonth(DateTime.Now).ToString("00");

            return year + month + day + maxID.ToString("00");
        }

        /// <summary>
        /// Moves the first selected row and renumbers the first column from 1. It needs at least
        /// one selected item, because SelectedItems[0] throws when nothing is selected.
        /// </summary>
        public static void MoveListViewItems(ListView sender, MoveDirection direction)
        {
            // Sorting is turned off so the ListView does not re-sort the row right after it is
            // moved.
            sender.Sorting = SortOrder.None;
            sender.ListViewItemSorter = null;

            ListViewItem nodeSelected = sender.SelectedItems[0];
            int idx = 0;
            switch (direction)
            {
                case MoveDirection.Up:
                    idx = Math.Max(nodeSelected.Index - 1, 0);
                    break;
                case MoveDirection.Down:
                    // The target index is worked out before the removal. With five rows and the
                    // selection at index 1, Down gives idx 2. After the removal, inserting at 2
                    // puts the row one place lower.
                    idx = Math.Min(nodeSelected.Index + 1, sender.Items.Count - 1);
                    break;
                case MoveDirection.UpEnd:
                    idx = 0;
                    break;
                case MoveDirection.DownEnd:
                    // Count - 1 is taken while the row is still in the list. After the removal,
                    // that index equals the new count, so Insert appends the row at the end.
                    idx = sender.Items.Count - 1;
                    break;
            }

            sender.Items.RemoveAt(nodeSelected.Index);
            sender.Items.Insert(idx, nodeSelected);
            for (int i = 0; i < sender.Items.Count; i++)
            {
                // Rewrites the first column with 1-based positions, so the numbers match the new
                // order.
                sender.Items[i].SubItems[0].Text = (i + 1).ToString();
            }
        }

        public static void TextReplace(System.Windows.Forms.ListView lv, string oldText, string newText)
        {
            for (int i = 0; i < lv.Columns.Count; i++)
            {
                lv.Columns[i].Text = lv.Columns[i].Text.Replace(oldText, newText);
            }
        }

        /// <summary>
        /// Items are replaced by their string form after the replacement, so non-string items
        /// become strings.
        /// </summary>
        public static void TextReplace(System.Windows.Forms.ComboBox cmb, string oldText, string newText)
        {
            for (int i = 0; i < cmb.Items.Count; i++)
            {
                cmb.Items[i] = cmb.Items[i].ToString().Replace(oldText, newText);
            }
        }

        /// <summary>
        /// Covers only direct children of the group box. Nested group boxes are not searched, but
        /// ComboBox children also get their items rewritten.
        /// </summary>
        public static void TextReplace(System.Windows.Forms.GroupBox gb, string oldText, string newText)
        {
            foreach (System.Windows.Forms.Control c in gb.Controls)
            {
                c.Text = c.Text.Replace(oldText, newText);
                if (c.GetType() == typeof(System.Windows.Forms.ComboBox))
                    TextReplace((System.Windows.Forms.ComboBox)c, oldText, newText);
            }
        }

        public static void TextReplace(System.Windows.Forms.ToolStrip ts, string oldText, string newText)
        {
            foreach (ToolStripItem item in ts.Items)
            {
                for (int i = 0; i < ts.Items.Count; i++)
                {
                    ts.Items[i].Text = ts.Items[i].Text.Replace(oldText, newText);
                    // ToolTipText can be null, so it is only changed when it has a value.
                    if (ts.Items[i].ToolTipText != null)
                        ts.Items[i].ToolTipText = ts.Items[i].ToolTipText.Replace(oldText, newText);
                }
            }
        }

        /// <summary>
        /// Covers the form caption and its direct child controls, except WebBrowser controls. The
        /// type tests use exact GetType equality, so subclasses of GroupBox, ComboBox, ListView or
        /// ToolStrip only get their own Text changed.
        /// </summary>
        public static void TextReplace(System.Windows.Forms.Form form, string oldText, string newText)
        {
            foreach (System.Windows.Forms.Control c in form.Controls)
            {
                if (c.GetType() != typeof(System.Windows.Forms.WebBrowser))
                {
                    c.Text = c.Text.Replace(oldText, newText);
                    if (c.GetType() == typeof(System.Windows.Forms.GroupBox))
                        TextReplace((System.Windows.Forms.GroupBox)c, oldText, newText);
                    else if (c.GetType() == typeof(System.Windows.Forms.ComboBox))
                        TextReplace((System.Windows.Forms.ComboBox)c, oldText, newText);
                    else if (c.GetType() == typeof(System.Windows.Forms.ListView))
                        TextReplace((System.Windows.Forms.ListView)c, oldText, newText);
                    else if (c.GetType() == typeof(System.Windows.Forms.ToolStrip))
                        TextReplace((System.Windows.Forms.ToolStrip)c, oldText, newText);
                }
            }
            form.Text = form.Text.Replace(oldText, newText);
        }

        /// <summary>
        /// Requests the URL with gzip compression and decompresses the response. Any failure,
        /// including a response that is not gzip, falls back to a plain DownloadString on the same
        /// client, and exceptions from that call reach the caller.
        /// </summary>
        public static string GetUrlData(string url)
        {
            using (var client = new System.Net.WebClient())
            {
                // ServicePointManager settings apply to the whole process, so every later request
                // also uses TLS 1.2 and this connection limit.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                ServicePointManager.DefaultConnectionLimit = 9999;
                try
                {
                    client.Headers.Add("Accept", "text/xml,application/xml,application/json,*/*");
                    client.Headers[HttpRequestHeader.ContentType] = "MiviZo";
                    client.Encoding = System.Text.Encoding.UTF8;
                    client.Headers[HttpRequestHeader.AcceptEncoding] = "application/json; charset=utf-8";
                    client.Headers.Add("Accept-Encoding", "gzip, deflate");
                    
                    var stream = client.OpenRead(url);

                    // GZipStream throws when the data is not in gzip format, which sends control
                    // to the fallback download.
                    GZipStream gzipStream = new GZipStream(stream, CompressionMode.Decompress);

                    StreamReader reader = new StreamReader(gzipStream);
                    return reader.ReadToEnd();
                }
                catch { return client.DownloadString(url); }
            }
        }

        /// <summary>
        /// Writes each embedded font to the install folder if it is not already there, then loads
        /// it into its private collection. This must run before GetSoftwareFont, or the collections
        /// stay empty.
        /// </summary>
        public static void InitSoftwareFonts()
        {
            var file = Path.Combine(ClubConfiguration.InstallDirectory, "Yekan.ttf");
            if (!File.Exists(file))
            {
                // Write errors are ignored, but AddFontFile is still called afterwards and throws
                // if the file could not be created.
                try
                {
                    File.WriteAllBytes(file, MainResource.YekanFont);
                }
                catch { }
            }
            PfcYekan.AddFontFile(file);

            var file2 = Path.Combine(ClubConfiguration.InstallDirectory, "YekanEn.ttf");
            if (!File.Exists(file2))
            {
                try
                {
                    File.WriteAllBytes(file2, MainResource.YekanEnFont);
                }
                catch { }
            }
            PfcYekanEn.AddFontFile(file2);

            var file4 = Path.Combine(ClubConfiguration.InstallDirectory, "KFGQPCUthmanicNaskh.ttf");
            if (!File.Exists(file4))
            {
                try
                {
                    File.WriteAllBytes(file4, MainResource.B_Koodak);
                }
                catch { }
            }
            PfcKoodak.AddFontFile(file4);
        }

        /// <summary>
        /// The array forms are for string.Split with string separators, and the constant forms are
        /// for joining. Each pair holds the same value, so the two must be kept in step.
        /// </summary>
        public static string[] SepRows = new string[] { "|*#" };
        public static string[] SepCols = new string[] { "%$&" };
        public const string SepRow = "|*#";
        public const string SepCol = "%$&";
        /// <summary>
        /// Filled by InitSoftwareFonts. Each collection holds one font file, and GetSoftwareFont
        /// uses its first family.
        /// </summary>
        public static PrivateFontCollection PfcYekan = new PrivateFontCollection();
        public static PrivateFontCollection PfcYekanEn = new PrivateFontCollection();
        public static PrivateFontCollection PfcKoodak = new PrivateFontCollection();

        /// <summary>
        /// Indexes 0 to 7 select a family, size and style. Any other index returns null. If a
        /// collection is empty, Families[0] throws and the catch returns a 9-point Microsoft Sans
        /// Serif font instead.
        /// </summary>
        public static Font GetSoftwareFont(int index)
        {
            Font softwareFont = null;
            try
            {
                switch (index)
                {
                    case 0: softwareFont = new System.Drawing.Font(PfcYekan.Families[0], 9.5F, System.Drawing.FontStyle.Regular); break;
                    case 1: softwareFont = new System.Drawing.Font(PfcYekan.Families[0], 11.5F, System.Drawing.FontStyle.Regular); break;
                    case 2: softwareFont = new System.Drawing.Font(PfcYekanEn.Families[0], 11.0F, System.Drawing.FontStyle.Regular); break;
                    case 3: softwareFont = new System.Drawing.Font(PfcYekanEn.Families[0], 13.0F, System.Drawing.FontStyle.Regular); break;
                    case 4: softwareFont = new System.Drawing.Font(PfcKoodak.Families[0], 10.0F, System.Drawing.FontStyle.Bold); break;
                    case 5: softwareFont = new System.Drawing.Font(PfcKoodak.Families[0], 12.0F, System.Drawing.FontStyle.Bold); break;
                    case 6: softwareFont = new System.Drawing.Font("Microsoft Sans Serif", 9.0F, System.Drawing.FontStyle.Regular); break;
                    case 7: softwareFont = new System.Drawing.Font("Microsoft Sans Serif", 11.0F, System.Drawing.FontStyle.Regular); break;
                }
            }
            catch
            {
                softwareFont = new System.Drawing.Font("Microsoft Sans Serif", 9.0F, System.Drawing.FontStyle.Regular);
            }
            return softwareFont;
        }

        /// <summary>
        /// Deletes the .jpg files, matched without regard to case, directly inside the folder named
        /// by SettingText06 under AppDirectory. Files that cannot be deleted are skipped.
        /// Directory.GetFiles throws if the folder does not exist.
        /// </summary>
        public static void DeletePersonPics()
        {
            string[] pics = Directory.GetFiles(ClubConfiguration.AppDirectory + "\\" + ClubConfiguration.SettingText06);
            foreach (string filename in pics)
            {
                if (Path.GetExtension(filename).ToLower() == ".jpg")
                {
                    try
                    {
                        File.Delete(filename);
                    }
                    catch { }
                }
            }
        }
        #endregion
    }
}
