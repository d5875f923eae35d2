/*
 * The setting type of EasyTimePicker's too-large and too-small fix modes.
 */
namespace ValdaLor.EasyMaskedTextBox
{
    public enum ValueFixMode
    {
        KeepExistingValue
    }
}
