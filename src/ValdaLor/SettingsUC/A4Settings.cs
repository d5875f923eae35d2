using System.Windows.Forms;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace ValdaLor.SettingsUC
{
    /// <summary>
    /// The A4 layout: its preview (MainSettingsForm.PrintMethod(0)) and the LogoSizeA4 setting;
    /// saved with DisplayInfo.Save.
    /// </summary>
    public class A4Settings : UserControl
    {
        private readonly TextBox txtSize = new TextBox { Name = "txtSize", Dock = DockStyle.Top };
        private readonly PageBrowser webPreview = new PageBrowser { Name = "webPreview", Dock = DockStyle.Fill };
        private MainSettingsForm owner;

        public A4Settings()
        {
            Button btnSave = new Button { Text = "ذخیره", Dock = DockStyle.Bottom, Name = "btnSave" };
            btnSave.Click += (s, e) => Save();
            txtSize.TextChanged += (s, e) => ShowPreview();
            Controls.Add(webPreview);
            Controls.Add(txtSize);
            Controls.Add(new Label { Text = "اندازه لوگو", Dock = DockStyle.Top });
            Controls.Add(btnSave);
        }

        public void Init(MainSettingsForm owner)
        {
            this.owner = owner;
            txtSize.Text = owner.Info.LogoSizeA4;
            ShowPreview();
        }

        /// <summary>
        /// پیش نمایش صفحه A4 with the size as typed.
        /// </summary>
        private void ShowPreview()
        {
            if (owner != null)
            {
                owner.Info.LogoSizeA4 = txtSize.Text;
                webPreview.DocumentText = owner.PrintMethod(0);
            }
        }

        public void Save()
        {
            owner.Info.LogoSizeA4 = txtSize.Text;
            owner.Info.Save();
        }
    }
}
