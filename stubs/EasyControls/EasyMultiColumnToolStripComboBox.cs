// Stand-in for the tool-strip form of EasyMultiColumnComboBox (outside code that no registry
// serves): hosts one EasyMultiColumnComboBox in a tool strip.
using System.Windows.Forms;

namespace ValdaLor.Controls
{
    public class EasyMultiColumnToolStripComboBox : ToolStripControlHost
    {
        public EasyMultiColumnToolStripComboBox() : base(new EasyMultiColumnComboBox())
        {
        }

        public EasyMultiColumnComboBox ComboBox
        {
            get { return (EasyMultiColumnComboBox)Control; }
        }

        public int SelectedIndex
        {
            get { return ComboBox.SelectedIndex; }
            set { ComboBox.SelectedIndex = value; }
        }
    }
}
