using System.Windows.Forms;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace ValdaLor.SettingsUC
{
    /// <summary>
    /// The A5 layout: its preview (MainSettingsForm.PrintMethod(1)) and the LogoSizeA5 setting;
    /// saved with DisplayInfo.Save.
    /// </summary>
    public class A5Settings : UserControl
    {
        private readonly TextBox txtSize = new TextBox { Name = "txtSize", Dock = DockStyle.Top };
        private readonly PageBrowser webPreview = new PageBrowser { Name = "webPreview", Dock = DockStyle.Fill };
        private MainSettingsForm owner;

        public A5Settings()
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
            txtSize.Text = owner.Info.LogoSizeA5;
            ShowPreview();
        }

        /// <summary>
        /// پیش نمایش صفحه A5 with the size as typed.
        /// </summary>
        private void ShowPreview()
        {
            if (owner != null)
            {
                owner.Info.LogoSizeA5 = txtSize.Text;
                webPreview.DocumentText = owner.PrintMethod(1);
            }
        }

        public void Save()
        {
            owner.Info.LogoSizeA5 = txtSize.Text;
            owner.Info.Save();
        }
    }
}
