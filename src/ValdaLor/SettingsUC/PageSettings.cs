/*
 * Edits one size field of the shared DisplayInfo and shows a live preview of one page layout. A
 * subclass passes the page number and a getter and setter for its field. Init must run first: it
 * supplies the owner, whose Info the setter writes and whose PrintMethod renders the preview. Each
 * text change writes the typed text into owner.Info and re-renders, so Info holds unsaved edits
 * before Save persists them.
 */
using System;
using System.Windows.Forms;
using ValdaLor.Code;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace ValdaLor.SettingsUC
{
    /// <summary>
    /// One page layout's tab: its preview (MainSettingsForm.PrintMethod(page)) and the one size
    /// setting it edits; saved with DisplayInfo.Save. A4Settings, A5Settings and ThermalSettings
    /// are its three layouts.
    /// </summary>
    public class PageSettings : UserControl
    {
        private readonly TextBox txtSize = new TextBox { Name = "txtSize", Dock = DockStyle.Top };
        private readonly PageBrowser webPreview = new PageBrowser { Name = "webPreview", Dock = DockStyle.Fill };
        /// <summary>
        /// Handed to owner.PrintMethod to pick the layout that is rendered; ThermalSettings passes
        /// 2.
        /// </summary>
        private readonly int page;
        /// <summary>
        /// Reads and writes one string field of DisplayInfo, such as FishWidth for ThermalSettings.
        /// </summary>
        private readonly Func<DisplayInfo, string> getSize;
        private readonly Action<DisplayInfo, string> setSize;
        /// <summary>
        /// Null until Init. ShowPreview does nothing while it is null, and Save needs it set.
        /// </summary>
        private MainSettingsForm owner;

        protected PageSettings(int page, string caption, Func<DisplayInfo, string> getSize, Action<DisplayInfo, string> setSize)
        {
            this.page = page;
            this.getSize = getSize;
            this.setSize = setSize;
            Button btnSave = new Button { Text = "ذخیره", Dock = DockStyle.Bottom, Name = "btnSave" };
            btnSave.Click += (s, e) => Save();
            // Init sets owner before it sets the text, so this handler already finds an owner on
            // that first change.
            txtSize.TextChanged += (s, e) => ShowPreview();
            // Added first so the Fill preview is docked last and takes only the space the top and
            // bottom controls leave.
            Controls.Add(webPreview);
            Controls.Add(txtSize);
            // Docked before the text box, so the caption sits above it.
            Controls.Add(new Label { Text = caption, Dock = DockStyle.Top });
            Controls.Add(btnSave);
        }

        public void Init(MainSettingsForm owner)
        {
            this.owner = owner;
            txtSize.Text = getSize(owner.Info);
            // Called directly because assigning the same text as before raises no TextChanged, for
            // example an empty size on a fresh box.
            ShowPreview();
        }

        /// <summary>
        /// The page's preview with the size as typed.
        /// </summary>
        private void ShowPreview()
        {
            if (owner != null)
            {
                // Puts the unsaved text into the shared Info so PrintMethod renders with it.
                setSize(owner.Info, txtSize.Text);
                webPreview.DocumentText = owner.PrintMethod(page);
            }
        }

        public void Save()
        {
            // Writes the box's current text once more, so the saved value matches what is shown.
            setSize(owner.Info, txtSize.Text);
            owner.Info.Save();
        }
    }
}
