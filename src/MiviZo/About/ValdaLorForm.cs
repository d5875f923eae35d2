/*
 * Shows PrjValue.HomeAddress as a clickable link. Clicking it hands that same string to the shell.
 * An OK button closes the form.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using ValdaLor.Forms;

namespace MiviZo.About
{
    /// <summary>
    /// The maker's page: its address, which opens in the browser. As with the help link, a
    /// failure to open it is ignored.
    /// </summary>
    public class ValdaLorForm : LocalProForm
    {
        public ValdaLorForm()
        {
            Text = "سازنده نرم افزار";
            ClientSize = new Size(360, 120);
            // RightToLeft is switched off so the address reads left to right inside the
            // right-to-left form.
            LinkLabel lnkHome = new LinkLabel { Name = "lnkHome", Text = PrjValue.HomeAddress, Location = new Point(10, 45), Size = new Size(340, 25), TextAlign = ContentAlignment.MiddleCenter, RightToLeft = RightToLeft.No };
            Button btnOK = new Button { Name = "btnOK", Text = "تایید", DialogResult = DialogResult.OK, Location = new Point(140, 82), Size = new Size(80, 28) };
            lnkHome.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkHome_LinkClicked);
            Controls.Add(lnkHome);
            Controls.Add(btnOK);
            AcceptButton = CancelButton = btnOK;
            Init();
        }

        private void lnkHome_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Process.Start gives the address to the shell, which opens it with the default
                // handler. Any exception, such as having no handler, is swallowed and nothing is
                // shown.
                Process.Start(PrjValue.HomeAddress);
            }
            catch
            {
            }
        }
    }
}
