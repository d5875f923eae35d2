// Stand-in for the tool-strip form of EasyCompletionComboBox (outside code that no registry
// serves): a tool-strip combo box that completes what is typed from its items.
using System.Windows.Forms;

namespace ValdaLor.Controls
{
    public class EasyCompletionToolStripComboBox : ToolStripComboBox
    {
        public EasyCompletionToolStripComboBox()
        {
            AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            AutoCompleteSource = AutoCompleteSource.ListItems;
        }

        public bool HighlightMatches { get; set; }
        public StringMatchingMethod MatchingMethod { get; set; }
    }
}
