using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MiviZo.Report;
using ValdaLor;
using ValdaLor.Code;
using ValdaLor.Forms;
using Xunit;

namespace MiviZo.Tests
{
    /// <summary>
    /// Issue 12: the report screens, opened as the main window opens them, on rows the tests
    /// make. DisplayInfo.Read's query is hidden (DisplayInfo.cs:366) and the page builders call
    /// it, so no page comes back: each test checks the rows and totals the form hands the page
    /// and that the build stops only there.
    /// </summary>
    public class ReportFormsTests : TestDatabase
    {
        private static readonly DateTime Day = new DateTime(2024, 3, 10);
        private readonly Form main = new Form { IsMdiContainer = true };

        public ReportFormsTests()
        {
            // The start reads the display settings with hidden SQL; defaults stand in for them.
            DisplayInfo display = new DisplayInfo { FormatMoney = 0, FormatValue = 0 };
            for (int i = 0; i < 15; i++)
            {
                display.Fonts[i] = new System.Drawing.Font("DejaVu Sans", 9f);
            }
            for (int i = 0; i < 5; i++)
            {
                display.SignDescList[i] = new SignDesc { Desc = "" };
            }
            Utils.DisplayData = display;
        }

        private T Open<T>(T form) where T : ReportForm
        {
            form.MdiParent = main;
            form.Show();
            return form;
        }

        private static object Get(object form, string name)
        {
            for (Type t = form.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
                if (f != null)
                {
                    return f.GetValue(form);
                }
            }
            throw new MissingFieldException(name);
        }

        /// <summary>
        /// Runs the report for the range given and returns its rows; the page build must stop at
        /// the hidden DisplayInfo.Read and nowhere else.
        /// </summary>
        private static List<string[]> Run(ReportForm form, DateTime? from, DateTime? to)
        {
            ((EasyDateTime)Get(form, "faDateFrom")).Value = from;
            ((EasyDateTime)Get(form, "faDateTo")).Value = to;
            var failure = Assert.ThrowsAny<DbException>(() => ((ToolStripButton)Get(form, "btnReport")).PerformClick());
            Assert.Contains("DisplayInfo.Read", failure.StackTrace);
            // The failed Read leaves the shared connection open, and the next OpenConnection would
            // take that for a fault and end the program.
            App.Database.DatabaseHelper.MainConnection.Close();
            return (List<string[]>)Get(form, "DataExcel");
        }

        private static string[] Totals(ReportForm form)
        {
            return (string[])Get(form, "Totals");
        }

        /// <summary>
        /// Picks the entity with this ID in one of the form's list filters.
        /// </summary>
        private static void Choose(ReportForm form, string combo, int id)
        {
            ToolStripComboBox box = (ToolStripComboBox)Get(form, combo);
            box.SelectedItem = box.Items.Cast<ValdaLor.Classes.IEntity>().Single(x => x.ID == id);
        }

        private static int NewBank(string name)
        {
            return Bank.Insert(new Bank(1, name) { FirstAmount = 1000, No = "1", Cart = "2", Shaba = "3", Desc = "d" });
        }

        /// <summary>
        /// Two members of group 1, IDs 1 and 2.
        /// </summary>
        private static void NewPeople()
        {
            Execute("INSERT INTO PersonGroup (ID, Name) VALUES (1, 'بانوان')");
            Person.Insert(new Person(0, "علی", "رضایی", "0912", "", "12") { GroupInfo = new PersonGroup(1, ""), Type = "Member", Sex = "0" });
            Person.Insert(new Person(0, "مینا", "کاظمی", "0935", "", "13") { GroupInfo = new PersonGroup(1, ""), Type = "Member", Sex = "1" });
        }

        [Fact]
        public void PayReport()
        {
            NewPeople();
            int bank = NewBank("ملت");
            Pay.Insert(new Pay { PersonInfo = new Person(1, ""), Date = Day, Price = 200, Type = 2, BankInfo = new Bank(bank, ""), Desc = "p" });
            Pay.Insert(new Pay { PersonInfo = new Person(1, ""), Date = Day.AddDays(1), Price = 50, Type = 1, BankInfo = new Bank(bank, ""), Desc = "q" });
            Pay.Insert(new Pay { PersonInfo = new Person(2, ""), Date = Day, Price = 70, Type = 1, BankInfo = new Bank(0, ""), Desc = "r" });
            Pay.Insert(new Pay { PersonInfo = new Person(1, ""), Date = Day.AddDays(5), Price = 9, Type = 1, BankInfo = new Bank(bank, ""), Desc = "s" });
            var form = Open(new PayReportForm());
            Choose(form, "cbBank", bank);
            var rows = Run(form, Day, Day.AddDays(1));
            Assert.Equal(new[] { "50", "200" }, rows.Select(r => r.Last()));
            Assert.Equal(new[] { "جمع", "250" }, Totals(form));
            Assert.Empty(Run(form, Day.AddYears(1), null));
            Assert.Null(Totals(form));
        }
    }
}
