/*
 * Edits the SMS text and auto-send flag of each section in ClubConfiguration.SectionTable through
 * a grid, one row per section in table order. Save pairs row i with section i and updates the
 * in-memory section. It then replaces that section's database row by deleting and inserting under
 * the same ID. The connection is opened through Utils.OpenConnection, used as
 * DatabaseHelper.MainConnection, and closed after the last section.
 */
using System.Data.OleDb;
using System.Windows.Forms;
using App.Config;
using App.Database;
using ValdaLor.Code;

namespace ValdaLor.SettingsUC
{
    /// <summary>
    /// The SMS templates of the sections and whether each goes out without asking, saved over
    /// the built-in ones (SMS.ReadDB reads them back at the start).
    /// </summary>
    public class SMSSettings : UserControl
    {
        /// <summary>
        /// Fixed rows keep row i paired with SectionTable[i].
        /// </summary>
        private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, Name = "gridSections" };

        public SMSSettings()
        {
            RightToLeft = RightToLeft.Yes;
            grid.Columns.Add("ID", "بخش");
            grid.Columns.Add("Text", "متن پیامک");
            // A check box column, so its cells hold a bool once set.
            grid.Columns.Add(new DataGridViewCheckBoxColumn { Name = "AutoSend", HeaderText = "ارسال خودکار" });
            grid.Columns[0].ReadOnly = true;
            // The text column takes the width the other columns leave.
            grid.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Button btnSave = new Button { Text = "ذخیره", Dock = DockStyle.Bottom, Name = "btnSave" };
            btnSave.Click += (s, e) => Save();
            Controls.Add(grid);
            Controls.Add(btnSave);
        }

        public void Init()
        {
            grid.Rows.Clear();
            foreach (SMSSection section in ClubConfiguration.SectionTable)
            {
                grid.Rows.Add(section.ID, section.Text, section.AutoSend);
            }
        }

        public void Save()
        {
            Utils.OpenConnection();
            for (int i = 0; i < ClubConfiguration.SectionTable.Length; i++)
            {
                SMSSection section = ClubConfiguration.SectionTable[i];
                // An empty cell gives a null Value, which is stored as an empty string.
                section.Text = (grid.Rows[i].Cells[1].Value ?? "").ToString();
                // A check box never touched has a null Value, which is read as false.
                section.AutoSend = (bool)(grid.Rows[i].Cells[2].Value ?? false);
                // Delete then insert rather than update, so a section with no stored row still
                // gets one.
                OleDbCommand delete = new OleDbCommand("DELETE FROM SMSSection WHERE ID = @ID", DatabaseHelper.MainConnection);
                delete.Parameters.AddWithValue("@ID", section.ID);
                delete.ExecuteNonQuery();
                OleDbCommand insert = new OleDbCommand("INSERT INTO SMSSection (ID, Text, AutoSend) VALUES (@ID, @Text, @AutoSend)", DatabaseHelper.MainConnection);
                // OleDb binds parameters by position, not by name, so the Add order must follow
                // the placeholders in the SQL.
                insert.Parameters.AddWithValue("@ID", section.ID);
                insert.Parameters.AddWithValue("@Text", section.Text);
                insert.Parameters.AddWithValue("@AutoSend", section.AutoSend);
                insert.ExecuteNonQuery();
            }
            // Closed once, after the loop, not after each section.
            DatabaseHelper.MainConnection.Close();
        }
    }
}
