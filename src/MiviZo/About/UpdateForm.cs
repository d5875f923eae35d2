/*
 * A plain Form, not a LocalForm, so it sets right-to-left layout itself. The hasUpdate flag picks
 * the status text and decides whether the update button is visible.
 */
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using App.Database;

namespace MiviZo.About
{
    /// <summary>
    /// Says whether a newer version is out; with one, offers to run the updater.
    /// </summary>
    public class UpdateForm : Form
    {
        public UpdateForm(bool hasUpdate)
        {
            Text = "به روز رسانی";
            RightToLeft = RightToLeft.Yes;
            // RightToLeftLayout takes effect only together with RightToLeft.Yes. It mirrors the
            // coordinates, so the buttons' X positions are measured from the right edge.
            RightToLeftLayout = true;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(360, 110);
            Label label = new Label { Dock = DockStyle.Top, Height = 60, TextAlign = ContentAlignment.MiddleCenter, Name = "lblStatus" };
            label.Text = hasUpdate ? "نسخه جدید نرم افزار آماده است." : "نرم افزار به روز است.";
            Button btnUpdate = new Button { Text = "به روز رسانی", Visible = hasUpdate, Location = new Point(200, 70), Name = "btnUpdate" };
            Button btnClose = new Button { Text = "بستن", DialogResult = DialogResult.Cancel, Location = new Point(90, 70) };
            btnUpdate.Click += (s, e) =>
            {
                // The label is replaced by the string that DatabaseHelper.GetUpdaterStatus
                // returns. The button is then disabled so it can only be pressed once per showing.
                label.Text = DatabaseHelper.GetUpdaterStatus();
                btnUpdate.Enabled = false;
            };
            Controls.Add(label);
            Controls.Add(btnUpdate);
            Controls.Add(btnClose);
            CancelButton = btnClose;
        }
    }
}
