/*
 * Shows the club's name, phone and address from owner.Info as read-only text. It edits where each
 * is placed: the logo layout and the three places, as numbers from 0 to 5. Rows 0 to 2 are text
 * boxes and rows 3 to 6 are spin boxes, and Init and Save cast by that split. Init must run first,
 * because it stores the owner whose Info Save writes.
 */
using System.Windows.Forms;
using ValdaLor.Code;
using ValdaLor.Forms;

namespace ValdaLor.SettingsUC
{
    /// <summary>
    /// The club's name, phone and address as the settings hold them, and where each is printed:
    /// the logo layout (1-5) and the name, phone and address places; saved with DisplayInfo.Save.
    /// </summary>
    public class ProfileSettings : UserControl
    {
        private static readonly string[] Captions = { "نام", "تلفن", "آدرس", "چیدمان لوگو", "محل نام", "محل تلفن", "محل آدرس" };
        private readonly Control[] values = new Control[Captions.Length];
        private MainSettingsForm owner;

        public ProfileSettings()
        {
            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            for (int i = 0; i < Captions.Length; i++)
            {
                // The first three captions get read-only text boxes and the rest get spin boxes
                // limited to 0-5. The cast to Control gives both branches one type.
                values[i] = i < 3 ? (Control)new TextBox { ReadOnly = true, Width = 400 } : new NumericUpDown { Minimum = 0, Maximum = 5 };
                // Set after creation so one line names either control type.
                values[i].Name = "value" + i;
                table.Controls.Add(new Label { Text = Captions[i], AutoSize = true }, 0, i);
                table.Controls.Add(values[i], 1, i);
            }
            Button btnSave = new Button { Text = "ذخیره", Dock = DockStyle.Bottom, Name = "btnSave" };
            btnSave.Click += (s, e) => Save();
            Controls.Add(table);
            Controls.Add(btnSave);
        }

        public void Init(MainSettingsForm owner)
        {
            this.owner = owner;
            // A placement stored outside 0-5 makes the Value assignments below throw.
            DisplayInfo info = owner.Info;
            // The name, phone and address are only shown; Save does not write them back.
            values[0].Text = info.NameText;
            values[1].Text = info.TelText;
            values[2].Text = info.AddressText;
            ((NumericUpDown)values[3]).Value = info.Logo;
            ((NumericUpDown)values[4]).Value = info.Name;
            ((NumericUpDown)values[5]).Value = info.Tel;
            ((NumericUpDown)values[6]).Value = info.Address;
        }

        public void Save()
        {
            DisplayInfo info = owner.Info;
            // Only the four placements are saved, since the text rows are read-only.
            info.Logo = (int)((NumericUpDown)values[3]).Value;
            info.Name = (int)((NumericUpDown)values[4]).Value;
            info.Tel = (int)((NumericUpDown)values[5]).Value;
            info.Address = (int)((NumericUpDown)values[6]).Value;
            info.Save();
        }
    }
}
