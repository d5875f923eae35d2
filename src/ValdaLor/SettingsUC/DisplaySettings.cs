/*
 * A two-column table pairs each caption with a text box at the same index. Init keeps the owning
 * settings form and copies its DisplayInfo into the boxes. Save writes the boxes back into that
 * same object, parsing the two language boxes as integers, and persists it, so Init has to run
 * first. The getters read the boxes directly, so previews see edits that have not been saved.
 */
using System.Windows.Forms;
using ValdaLor.Code;
using ValdaLor.Forms;

namespace ValdaLor.SettingsUC
{
    /// <summary>
    /// How the printed pages look: the currency, the table line, the four background colours
    /// (title, header, odd and even rows) and the digits and calendar of numbers and dates. The
    /// page previews read the currency, line and colours from here; saved with DisplayInfo.Save.
    /// </summary>
    public class DisplaySettings : UserControl
    {
        /// <summary>
        /// Init, the getters and Save all use this index order: 0 currency, 1 line, 2 to 5 the
        /// colours, and 6 and 7 the number and date languages.
        /// </summary>
        private static readonly string[] Captions = { "واحد پول", "خط جدول", "رنگ عنوان", "رنگ سرستون", "رنگ ردیف فرد", "رنگ ردیف زوج", "زبان اعداد", "زبان تاریخ" };
        private readonly TextBox[] values = new TextBox[Captions.Length];
        private MainSettingsForm owner;

        public DisplaySettings()
        {
            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            for (int i = 0; i < Captions.Length; i++)
            {
                values[i] = new TextBox { Name = "value" + i, Width = 200 };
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
            DisplayInfo info = owner.Info;
            string[] stored = { info.Currency, info.Line, info.BackColorTitle, info.BackColorHeader, info.BackColorOdd, info.BackColorEven, info.NumberLanguage.ToString(), info.DateLanguage.ToString() };
            for (int i = 0; i < stored.Length; i++)
            {
                values[i].Text = stored[i];
            }
        }

        public string GetCurrency()
        {
            return values[0].Text;
        }

        public string GetLineHtml()
        {
            return values[1].Text;
        }

        public string[] GetColorsHtml()
        {
            return new string[] { values[2].Text, values[3].Text, values[4].Text, values[5].Text };
        }

        public void Save()
        {
            DisplayInfo info = owner.Info;
            info.Currency = GetCurrency();
            info.Line = GetLineHtml();
            info.BackColorTitle = values[2].Text;
            info.BackColorHeader = values[3].Text;
            info.BackColorOdd = values[4].Text;
            info.BackColorEven = values[5].Text;
            // A non-numeric entry throws here, after the fields above have already been changed on
            // the shared DisplayInfo. Those fields stay changed in memory, but info.Save is never
            // reached.
            info.NumberLanguage = int.Parse(values[6].Text);
            info.DateLanguage = int.Parse(values[7].Text);
            info.Save();
        }
    }
}
