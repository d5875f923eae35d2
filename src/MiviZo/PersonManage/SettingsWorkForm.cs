using System;
using System.Windows.Forms;
using ValdaLor.Forms;

namespace MiviZo.PersonManage
{
    /// <summary>
    /// The quick attendance screen's settings: the sound on a good scan, and for each mistake
    /// whether it shows a tool tip, plays the error sound or stops the scan.
    /// </summary>
    public class SettingsWorkForm : LocalForm
    {
        private readonly CheckBox chkPlayOk = new CheckBox { Name = "chkPlayOk", Text = "پخش صدا در ثبت موفق", AutoSize = true };
        private readonly CheckBox[,] checks = new CheckBox[4, 3];
        private readonly Button btnSave = new Button { Name = "btnSave", Text = "ذخیره" };

        public SettingsWorkForm()
        {
            InitializeComponent();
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
            DialogResult = DialogResult.OK;
            Close();
        }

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
            table.Controls.Add(btnSave, 0, 5);
            btnSave.Click += btnSave_Click;
            Controls.Add(table);
            ClientSize = new System.Drawing.Size(420, 200);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Name = "SettingsWorkForm";
            Text = "تنظیمات ورود و خروج";
        }
    }
}
