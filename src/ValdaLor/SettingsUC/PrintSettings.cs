/*
 * Edits seven print options of the shared Utils.DisplayData as numbers from 0 to 9, with a caption
 * and a spin box per row. Captions, the stored array in Init and the assignments in Save are tied
 * by index and must keep the same order: index 0 is FactorA4 and index 6 is PrintDateColor. Init
 * loads the values, and Save copies them back and calls DisplayInfo.Save.
 */
using System.Windows.Forms;
using ValdaLor.Code;

namespace ValdaLor.SettingsUC
{
    /// <summary>
    /// The print options of the display settings (Utils.DisplayData): which paper each document
    /// goes to, the paper size, and the printed date and its colour; saved with DisplayInfo.Save.
    /// </summary>
    public class PrintSettings : UserControl
    {
        private static readonly string[] Captions = { "فاکتور A4", "فاکتور A5", "فاکتور حرارتی", "چاپ فاکتور", "اندازه کاغذ", "چاپ تاریخ", "رنگ تاریخ" };
        /// <summary>
        /// One spin box per caption, at the same index.
        /// </summary>
        private readonly NumericUpDown[] values = new NumericUpDown[Captions.Length];

        public PrintSettings()
        {
            RightToLeft = RightToLeft.Yes;
            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            for (int i = 0; i < Captions.Length; i++)
            {
                // Every option ranges from 0 to 9. A stored value outside that range makes Init's
                // assignment to Value throw.
                values[i] = new NumericUpDown { Name = "num" + i, Minimum = 0, Maximum = 9 };
                // Row i holds the caption in column 0 and its spin box in column 1.
                table.Controls.Add(new Label { Text = Captions[i], AutoSize = true }, 0, i);
                table.Controls.Add(values[i], 1, i);
            }
            Button btnSave = new Button { Text = "ذخیره", Dock = DockStyle.Bottom, Name = "btnSave" };
            btnSave.Click += (s, e) => Save();
            Controls.Add(table);
            Controls.Add(btnSave);
        }

        public void Init()
        {
            DisplayInfo info = Utils.DisplayData;
            // Same order as Captions. A mismatch would show one option's value under another
            // option's caption.
            int[] stored = { info.FactorA4, info.FactorA5, info.FactorRoll, info.FactorPrint, info.PaperSize, info.PrintDate, info.PrintDateColor };
            for (int i = 0; i < stored.Length; i++)
            {
                values[i].Value = stored[i];
            }
        }

        public void Save()
        {
            DisplayInfo info = Utils.DisplayData;
            // Value is a decimal and is cast back to the int field.
            info.FactorA4 = (int)values[0].Value;
            info.FactorA5 = (int)values[1].Value;
            info.FactorRoll = (int)values[2].Value;
            info.FactorPrint = (int)values[3].Value;
            info.PaperSize = (int)values[4].Value;
            info.PrintDate = (int)values[5].Value;
            info.PrintDateColor = (int)values[6].Value;
            info.Save();
        }
    }
}
