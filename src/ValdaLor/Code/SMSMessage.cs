/*
 * One SMS to send: a recipient name, a mobile number and the text, all set by the constructor.
 */
namespace ValdaLor.Code
{
    public class SMSMessage
    {
        public string Name { get; set; }
        public string Mobile { get; set; }
        public string Text { get; set; }

        public SMSMessage(string name, string mobile, string text)
        {
            Name = name;
            Mobile = mobile;
            Text = text;
        }
    }
}
