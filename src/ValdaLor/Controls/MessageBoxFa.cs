/*
 * Each call builds a fixed 420×150 right-to-left dialog holding an optional system icon, a label
 * with the text and a bottom row of Persian buttons. It shows the dialog modally and maps the
 * WinForms DialogResult to MBFDialogResult. The shorter Show overloads pass through to the
 * four-argument one, filling in OK buttons and no icon where those are not given.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ValdaLor.Controls
{
    /// <summary>
    /// A right-to-left message box: the text, the caption as the title, an icon, and the
    /// buttons asked for, in Persian.
    /// </summary>
    public static class MessageBoxFa
    {
        public static MBFDialogResult Show(string text)
        {
            return Show(text, "", MessageBoxFaButtons.OK, MessageBoxFaIcon.None);
        }

        public static MBFDialogResult Show(string text, string caption)
        {
            return Show(text, caption, MessageBoxFaButtons.OK, MessageBoxFaIcon.None);
        }

        public static MBFDialogResult Show(string text, string caption, MessageBoxFaButtons buttons)
        {
            return Show(text, caption, buttons, MessageBoxFaIcon.None);
        }

        public static MBFDialogResult Show(string text, string caption, MessageBoxFaButtons buttons, MessageBoxFaIcon icon)
        {
            // The using disposes the form and its controls once the result has been read.
            using (Form form = new Form())
            {
                form.Text = caption;
                form.Name = "MessageBoxFa";
                form.RightToLeft = RightToLeft.Yes;
                form.RightToLeftLayout = true;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.MinimizeBox = form.MaximizeBox = form.ShowInTaskbar = false;
                form.ClientSize = new Size(420, 150);

                PictureBox picture = new PictureBox { Location = new Point(370, 20), Size = new Size(32, 32), SizeMode = PictureBoxSizeMode.StretchImage };
                // None, or any value not matched here, leaves the picture empty.
                picture.Image = icon == MessageBoxFaIcon.Error ? SystemIcons.Error.ToBitmap()
                    : icon == MessageBoxFaIcon.Question ? SystemIcons.Question.ToBitmap()
                    : icon == MessageBoxFaIcon.Information ? SystemIcons.Information.ToBitmap() : null;
                Label label = new Label { Text = text, Location = new Point(12, 20), Size = new Size(350, 80), Name = "lblText" };
                form.Controls.Add(picture);
                form.Controls.Add(label);

                FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft };
                form.Controls.Add(panel);
                // Any buttons value other than OK gets Yes and No, and only YesNoCancel adds
                // Cancel.
                if (buttons == MessageBoxFaButtons.OK)
                {
                    form.AcceptButton = AddButton(panel, "تایید", DialogResult.OK);
                }
                else
                {
                    // Yes is the accept button, so Enter answers Yes.
                    form.AcceptButton = AddButton(panel, "بله", DialogResult.Yes);
                    AddButton(panel, "خیر", DialogResult.No);
                    if (buttons == MessageBoxFaButtons.YesNoCancel)
                    {
                        AddButton(panel, "انصراف", DialogResult.Cancel);
                    }
                }

                // Closing with the title-bar button gives DialogResult.Cancel, so the call reports
                // Cancel even when no Cancel button was shown.
                switch (form.ShowDialog())
                {
                    case DialogResult.OK: return MBFDialogResult.OK;
                    case DialogResult.Yes: return MBFDialogResult.Yes;
                    case DialogResult.No: return MBFDialogResult.No;
                    case DialogResult.Cancel: return MBFDialogResult.Cancel;
                    // None covers results that no button here produces, such as Abort or Retry.
                    default: return MBFDialogResult.None;
                }
            }
        }

        private static Button AddButton(FlowLayoutPanel panel, string text, DialogResult result)
        {
            // Clicking a button closes the modal form with that button's DialogResult. The names
            // read btnOK, btnYes, btnNo and btnCancel.
            Button button = new Button { Text = text, DialogResult = result, Name = "btn" + result };
            panel.Controls.Add(button);
            return button;
        }
    }
}
