/*
 * Runs an Excel import in a right-to-left dialog built around one ExcelData. The sample button
 * writes the ExcelData's template to a chosen .xlsx file; the import button picks a file and
 * passes it to ImportFile. ImportFile reads the rows, hands them with the update flag to the
 * ExcelData's import method, then lists each row's number, result and description.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ValdaLor.Forms
{
    /// <summary>
    /// Walks the user through an Excel import: save the sample sheet, choose a filled sheet,
    /// import it, and see what became of each row.
    /// </summary>
    public class ExcelImportWizardForm : Form
    {
        private readonly ExcelData data;
        /// <summary>
        /// Passed to every Import call; the one-argument constructor sets it to true.
        /// </summary>
        private readonly bool update;
        private readonly ListView results = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, Name = "lvResults" };

        public ExcelImportWizardForm(ExcelData data) : this(data, true)
        {
        }

        public ExcelImportWizardForm(ExcelData data, bool update)
        {
            this.data = data;
            this.update = update;
            Text = "ورود اطلاعات از اکسل";
            RightToLeft = RightToLeft.Yes;
            RightToLeftLayout = true;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(560, 380);
            results.Columns.Add("ردیف", 60);
            results.Columns.Add("نتیجه", 120);
            results.Columns.Add("توضیحات", 340);

            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 36 };
            Button btnTemplate = new Button { Text = "نمونه فایل", AutoSize = true };
            Button btnImport = new Button { Text = "انتخاب فایل و ورود", AutoSize = true, Name = "btnImport" };
            btnTemplate.Click += (s, e) =>
            {
                using (SaveFileDialog dialog = new SaveFileDialog { Filter = "Excel|*.xlsx" })
                {
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        data.SaveTemplate(dialog.FileName);
                    }
                }
            };
            btnImport.Click += (s, e) =>
            {
                using (OpenFileDialog dialog = new OpenFileDialog { Filter = "Excel|*.xlsx" })
                {
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        ImportFile(dialog.FileName);
                    }
                }
            };
            panel.Controls.Add(btnTemplate);
            panel.Controls.Add(btnImport);
            // The Fill list goes in before the top panel, so the panel docks first and the list
            // takes only the space below it.
            Controls.Add(results);
            Controls.Add(panel);
        }

        /// <summary>
        /// Reads the sheet, hands its rows to the import, and lists each row's result.
        /// </summary>
        public List<ExcelRow> ImportFile(string path)
        {
            // Row numbers are sheet rows from 2, under the header, so the list matches the sheet.
            List<ExcelRow> rows = data.ReadRows(path);
            // The importer gets these same row objects, so any AddResult or Desc it sets shows
            // below.
            data.Import(rows, update);
            // Cleared first, so a second import replaces the earlier results.
            results.Items.Clear();
            foreach (ExcelRow row in rows)
            {
                results.Items.Add(new ListViewItem(new[] { row.Number.ToString(), row.AddResult.ToString(), row.Desc }));
            }
            return rows;
        }
    }
}
