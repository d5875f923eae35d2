/*
 * A fixed About box that shows the product name, a version line built from
 * ClubConfiguration.SettingText11, and the text of ClubConfiguration.SettingText10. One OK button
 * closes it.
 */
using System.Drawing;
using System.Windows.Forms;
using App.Config;
using Licensing2;
using ValdaLor.Forms;

namespace MiviZo.About
{
    /// <summary>
    /// The program's name, version and copyright.
    /// </summary>
    public class AboutForm : LocalProForm
    {
        public AboutForm()
        {
            Text = "درباره نرم افزار";
            ClientSize = new Size(380, 160);
            // The name label uses the form's own font family at 12pt bold. It spans almost the
            // whole 380-pixel width so that centring it works.
            Label lblName = new Label { Name = "lblName", Text = ApiCredentials.ProductName, Location = new Point(10, 40), Size = new Size(360, 25), TextAlign = ContentAlignment.MiddleCenter, Font = new Font(Font.FontFamily, 12f, FontStyle.Bold) };
            Label lblVersion = new Label { Name = "lblVersion", Text = "نسخه " + ClubConfiguration.SettingText11, Location = new Point(10, 70), Size = new Size(360, 23), TextAlign = ContentAlignment.MiddleCenter };
            // RightToLeft is switched off here only, so this text reads left to right while the
            // rest of the form follows the form's setting.
            Label lblCopyright = new Label { Name = "lblCopyright", Text = ClubConfiguration.SettingText10, Location = new Point(10, 95), Size = new Size(360, 23), TextAlign = ContentAlignment.MiddleCenter, RightToLeft = RightToLeft.No };
            Button btnOK = new Button { Name = "btnOK", Text = "تایید", DialogResult = DialogResult.OK, Location = new Point(150, 125), Size = new Size(80, 28) };
            Controls.AddRange(new Control[] { lblName, lblVersion, lblCopyright, btnOK });
            // The one button is both Accept and Cancel, so Enter and Esc both close the box with
            // DialogResult.OK.
            AcceptButton = CancelButton = btnOK;
            // Init is called last, once every control has been added.
            Init();
        }
    }
}
