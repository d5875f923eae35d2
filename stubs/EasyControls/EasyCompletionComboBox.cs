// Stand-in for the EasyCompletionComboBox control of the maker's control library (outside
// code that no registry serves): a combo box that completes what is typed from its items.
using System.Windows.Forms;

namespace ValdaLor.Controls
{
    public class EasyCompletionComboBox : ComboBox
    {
        public EasyCompletionComboBox()
        {
            AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            AutoCompleteSource = AutoCompleteSource.ListItems;
        }

        public bool HighlightMatches { get; set; }
        public StringMatchingMethod MatchingMethod { get; set; }
    }
}
