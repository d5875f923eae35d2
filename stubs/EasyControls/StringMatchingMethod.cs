// Stand-in for EasyCompletionComboBox's matching setting (outside code that no registry
// serves): how typed text is matched against the items; the stand-in combos complete by prefix.
namespace ValdaLor.Controls
{
    public enum StringMatchingMethod
    {
        NoWildcards,
        UseWildcards,
        UseRegexs
    }
}
