using System.Windows.Forms;
using App.Config;
using ValdaLor.Forms;

namespace MiviZo.About
{
    /// <summary>
    /// The version history: what changed in each version, shown after an upgrade.
    /// </summary>
    public class HistoryForm : LocalForm
    {
        public HistoryForm()
        {
            Text = "تاریخچه نسخه ها - " + ClubConfiguration.SettingText11;
            ClientSize = new System.Drawing.Size(600, 450);
            TextBox txtHistory = new TextBox { Name = "txtHistory", Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Text = ClubConfiguration.BuildChangelogText() };
            Controls.Add(txtHistory);
        }
    }
}
