/*
 * Loads the member's enrolment in the class with PersonClass.Get and turns it into one header row
 * and one data row, with the registration time shown as a Persian date. ReceiptBuilder renders
 * these as HTML in an embedded browser. A toolbar button opens the browser's own print dialog.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using HtmlExport;
using ValdaLor.Forms;

namespace MiviZo.Framework
{
    /// <summary>
    /// The enrolment form of one member in one class, as a page to print.
    /// </summary>
    public class PersonCertificateForm : LocalForm
    {
        private readonly WebBrowser webBrowser1 = new WebBrowser { Dock = DockStyle.Fill };

        public PersonCertificateForm(int classId, int personId)
        {
            PersonClass pc = PersonClass.Get(classId, personId);
            List<string> headers = new List<string> { "نام", "کد", "کلاس", "تاریخ ثبت نام", "کل جلسات", "جلسات باقیمانده" };
            // Each value sits at the same position as its header, so the two lists must change
            // together.
            List<string[]> rows = new List<string[]> { new[] { pc.PersonInfo.Name, pc.PersonInfo.Code, pc.ClassInfo.Name, Formatting.DateFormatter.ToPersianDate(pc.RegTime), pc.SumSessions.ToString(), pc.SumRemainSessions.ToString() } };
            webBrowser1.DocumentText = ReceiptBuilder.BuildReceipt("فرم ثبت نام", headers, rows, null, true);
            ToolStrip toolStrip1 = new ToolStrip();
            toolStrip1.Items.Add("چاپ", null, (s, e) => webBrowser1.ShowPrintDialog());
            // The toolbar is added after the fill-docked browser, so it claims its strip at the
            // top first and the browser fills the rest.
            Controls.Add(webBrowser1);
            Controls.Add(toolStrip1);
            ClientSize = new System.Drawing.Size(700, 500);
            Name = "PersonCertificateForm";
            Text = "فرم ثبت نام";
        }
    }
}
