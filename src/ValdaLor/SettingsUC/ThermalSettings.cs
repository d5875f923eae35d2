using System.Windows.Forms;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace ValdaLor.SettingsUC
{
    /// <summary>
    /// The Thermal layout: its preview (MainSettingsForm.PrintMethod(2)) and the FishWidth setting;
    /// saved with DisplayInfo.Save.
    /// </summary>
    public class ThermalSettings : UserControl
    {
        private readonly TextBox txtSize = new TextBox { Name = "txtSize", Dock = DockStyle.Top };
        private readonly PageBrowser webPreview = new PageBrowser { Name = "webPreview", Dock = DockStyle.Fill };
        private MainSettingsForm owner;

        public ThermalSettings()
        {
            Button btnSave = new Button { Text = "ذخیره", Dock = DockStyle.Bottom, Name = "btnSave" };
            btnSave.Click += (s, e) => Save();
            txtSize.TextChanged += (s, e) => ShowPreview();
            Controls.Add(webPreview);
            Controls.Add(txtSize);
            Controls.Add(new Label { Text = "عرض فیش", Dock = DockStyle.Top });
            Controls.Add(btnSave);
        }

        public void Init(MainSettingsForm owner)
        {
            this.owner = owner;
            txtSize.Text = owner.Info.FishWidth;
            ShowPreview();
        }

        /// <summary>
        /// پیش نمایش فیش حرارتی with the size as typed.
        /// </summary>
        private void ShowPreview()
        {
            if (owner != null)
            {
                owner.Info.FishWidth = txtSize.Text;
                webPreview.DocumentText = owner.PrintMethod(2);
            }
        }

        public void Save()
        {
            owner.Info.FishWidth = txtSize.Text;
            owner.Info.Save();
        }
    }
}
