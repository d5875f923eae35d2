/*
 * Shows ClubConfiguration.PatternTable in a grid, one row per pattern in table order, and writes
 * the edited cells back by index. Save pairs row i with pattern i, so Init must have filled the
 * grid from the same table in the same order.
 */
using System.Windows.Forms;
using App.Config;
using ValdaLor.Code;

namespace ValdaLor.SettingsUC
{
    /// <summary>
    /// The invoice-number patterns: code, reset id and first number of each, saved as edited.
    /// </summary>
    public class PatternSettings : UserControl
    {
        /// <summary>
        /// Rows can't be added or removed, which keeps row positions matched to table indexes.
        /// </summary>
        private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, Name = "gridPatterns" };

        public PatternSettings()
        {
            RightToLeft = RightToLeft.Yes;
            grid.Columns.Add("Name", "الگو");
            grid.Columns.Add("PatternCode", "کد");
            grid.Columns.Add("ResetCode", "شروع مجدد");
            grid.Columns.Add("Start", "شماره اول");
            // The name column is display only; Save never reads it.
            grid.Columns[0].ReadOnly = true;
            Button btnSave = new Button { Text = "ذخیره", Dock = DockStyle.Bottom, Name = "btnSave" };
            btnSave.Click += (s, e) => Save();
            Controls.Add(grid);
            Controls.Add(btnSave);
        }

        public void Init()
        {
            grid.Rows.Clear();
            foreach (Pattern p in ClubConfiguration.PatternTable)
            {
                grid.Rows.Add(p.Name, p.PatternCode, p.ResetCode, p.Start);
            }
        }

        public void Save()
        {
            for (int i = 0; i < ClubConfiguration.PatternTable.Length; i++)
            {
                Pattern p = ClubConfiguration.PatternTable[i];
                p.PatternCode = grid.Rows[i].Cells[1].Value.ToString();
                p.ResetCode = grid.Rows[i].Cells[2].Value.ToString();
                // Start must be text int.Parse accepts, such as "1000". Anything else throws here,
                // after the earlier rows were already saved.
                p.Start = int.Parse(grid.Rows[i].Cells[3].Value.ToString());
                // Each pattern is saved on its own, row by row.
                p.Save();
            }
        }
    }
}
