/*
 * Edits the quick attendance settings held in WorkSettings: a check for the good-scan sound and a
 * 4×3 grid of checks, with one row per mistake and one column per reaction. InitializeComponent
 * must run before the settings are copied in, because it creates the grid's check boxes. The
 * constructor then reads WorkSettings and copies each value into its box, and Save copies them
 * back, writes them and closes with OK. The two sound rows act on WorkSettings at once when their
 * buttons are clicked, not through Save.
 */
using System;
using System.IO;
using System.Windows.Forms;
using App.Config;
using ValdaLor.Forms;

namespace MiviZo.PersonManage
{
    /// <summary>
    /// The quick attendance screen's settings: the sound on a good scan, and for each mistake
    /// whether it shows a tool tip, plays the error sound or stops the scan; and the two sound
    /// files: pick one (kept in the sound folder), listen to it, stop, delete it.
    /// </summary>
    public class SettingsWorkForm : LocalForm
    {
        private readonly CheckBox chkPlayOk = new CheckBox { Name = "chkPlayOk", Text = "پخش صدا در ثبت موفق", AutoSize = true };
        /// <summary>
        /// Cell [i, j] maps to WorkSettings.Errors[i, j] both when loading and when saving, so the
        /// order of the mistakes and actions arrays in InitializeComponent has to match the order
        /// of Errors.
        /// </summary>
        private readonly CheckBox[,] checks = new CheckBox[4, 3];
        private readonly Button btnSave = new Button { Name = "btnSave", Text = "ذخیره" };
        private readonly Button btnStop = new Button { Name = "btnStop", Text = "توقف صدا" };
        private readonly OpenFileDialog openFileDialog = new OpenFileDialog { Filter = "فایل صوتی|*.mp3;*.wav" };

        public SettingsWorkForm()
        {
            InitializeComponent();
            // The stored settings are loaded before the boxes are filled from them.
            WorkSettings.Read();
            chkPlayOk.Checked = WorkSettings.PlayOk;
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    checks[i, j].Checked = WorkSettings.Errors[i, j];
                }
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            WorkSettings.PlayOk = chkPlayOk.Checked;
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    WorkSettings.Errors[i, j] = checks[i, j].Checked;
                }
            }
            WorkSettings.Save();
            // OK lets a caller that opened this as a dialog tell a save apart from a plain close.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// A sound's row: pick its file (add copies it into the sound folder), play the kept
        /// file, delete it.
        /// </summary>
        private void AddSound(TableLayoutPanel table, int row, string name, string caption, Action<string> add, Action delete, string fileName)
        {
            Button btnAdd = new Button { Name = "btnAdd" + name, Text = "انتخاب" };
            Button btnPlay = new Button { Name = "btnPlay" + name, Text = "پخش" };
            Button btnDelete = new Button { Name = "btnDelete" + name, Text = "حذف" };
            btnAdd.Click += (s, e) =>
            {
                // A cancelled dialog changes nothing, and one dialog is shared by both sound rows.
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                    add(openFileDialog.FileName);
            };
            // Plays the kept copy in the sound folder (AppDirectory plus SettingText06) under
            // fileName, not the file that was picked. fileName is captured when the row is built.
            btnPlay.Click += (s, e) => WorkSettings.PlayAlarm(Path.Combine(ClubConfiguration.AppDirectory, ClubConfiguration.SettingText06, fileName));
            btnDelete.Click += (s, e) => delete();
            table.Controls.Add(new Label { Text = caption, AutoSize = true }, 0, row);
            table.Controls.Add(btnAdd, 1, row);
            table.Controls.Add(btnPlay, 2, row);
            table.Controls.Add(btnDelete, 3, row);
        }

        /// <summary>
        /// Lays out a table of four columns. Row 0 is the good-scan check across all columns, and
        /// rows 1 to 4 hold a mistake's label with its three action checks in columns 1 to 3. Rows
        /// 5 and 6 are the two sound rows, and row 7 holds Save and Stop.
        /// </summary>
        private void InitializeComponent()
        {
            string[] errors = { "شخص نامعتبر", "پایان عضویت", "بدون ثبت نام", "پایان ثبت نام" };
            string[] actions = { "راهنما", "توقف", "صدای خطا" };
            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 4, Padding = new Padding(8) };
            table.Controls.Add(chkPlayOk, 0, 0);
            table.SetColumnSpan(chkPlayOk, 4);
            for (int i = 0; i < 4; i++)
            {
                table.Controls.Add(new Label { Text = errors[i], AutoSize = true }, 0, i + 1);
                for (int j = 0; j < 3; j++)
                {
                    checks[i, j] = new CheckBox { Text = actions[j], AutoSize = true };
                    table.Controls.Add(checks[i, j], j + 1, i + 1);
                }
            }
            AddSound(table, 5, "Ok", "صدای ثبت موفق", WorkSettings.AddOkAlarm, WorkSettings.DeleteOkAlarm, WorkSettings.OkFileName);
            AddSound(table, 6, "Error", "صدای خطا", WorkSettings.AddErrorAlarm, WorkSettings.DeleteErrorAlarm, WorkSettings.ErrorFileName);
            table.Controls.Add(btnSave, 0, 7);
            table.Controls.Add(btnStop, 1, 7);
            btnSave.Click += btnSave_Click;
            btnStop.Click += (s, e) => WorkSettings.StopAlarm();
            Controls.Add(table);
            ClientSize = new System.Drawing.Size(420, 250);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Name = "SettingsWorkForm";
            Text = "تنظیمات ورود و خروج";
        }
    }
}
