/*
 * Edits four look settings of owner.Info as spin boxes: the background, the font and two toolbar
 * icon sizes. Captions and Maximums are parallel arrays, giving the ranges 0-13, 0-7, 0-9 and 0-9.
 * Init stores the owner and loads the values. Save writes them back, derives the font from its
 * index and calls DisplayInfo.Save.
 */
using System.Windows.Forms;
using ValdaLor.Code;
using ValdaLor.Forms;

namespace ValdaLor.SettingsUC
{
    /// <summary>
    /// The look of the program: the background picture (one of DisplayInfo.Backgrounds), the
    /// software font (0-7) and the toolbar image sizes; saved with DisplayInfo.Save.
    /// </summary>
    public class ThemeSettings : UserControl
    {
        private static readonly string[] Captions = { "تصویر زمینه", "قلم برنامه", "اندازه آیکن فرم ها", "اندازه آیکن نوار اصلی" };
        /// <summary>
        /// The upper bound for each caption, at the same index; every lower bound is 0.
        /// </summary>
        private static readonly int[] Maximums = { 13, 7, 9, 9 };
        private readonly NumericUpDown[] values = new NumericUpDown[Captions.Length];
        private MainSettingsForm owner;

        public ThemeSettings()
        {
            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            for (int i = 0; i < Captions.Length; i++)
            {
                values[i] = new NumericUpDown { Name = "value" + i, Minimum = 0, Maximum = Maximums[i] };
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
            // A stored value above its row's maximum, such as a background of 14, makes this
            // assignment throw.
            values[0].Value = info.BackgroundIndex;
            values[1].Value = info.SoftwareFontIndex;
            values[2].Value = info.ToolbarImageSize;
            values[3].Value = info.MainToolbarImageSize;
        }

        public void Save()
        {
            DisplayInfo info = owner.Info;
            info.BackgroundIndex = (int)values[0].Value;
            info.SoftwareFontIndex = (int)values[1].Value;
            // The font object is set from the new index through Utils.GetSoftwareFont, so the
            // index and the font are written together.
            info.SoftwareFont = Utils.GetSoftwareFont(info.SoftwareFontIndex);
            info.ToolbarImageSize = (int)values[2].Value;
            info.MainToolbarImageSize = (int)values[3].Value;
            info.Save();
        }
    }
}
