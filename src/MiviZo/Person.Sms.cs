namespace MiviZo
{
    public partial class Person
    {
        /// <summary>
        /// The registration message to one member, sent at once (auto) or through the SMS
        /// screen's section, with the same fields as an enrolment's message.
        /// </summary>
        public static void SendMemberRegisterSMS(int id, bool auto)
        {
            string[] fields = { Resources.Strings.PD_FIELD_SX, Resources.Strings.PD_FIELD_NAME, Resources.Strings.PD_FIELD_LASTNAME, Resources.Strings.PD_FIELD_PHONE, Resources.Strings.PD_FIELD_MOBILE, Resources.Strings.PD_FIELD_CODE };
            string body = string.Format(Resources.Strings.MSG_REGISTER, GetSexTitleDB(), id.ToString());
            string status;
            if (auto)
            {
                ValdaLor.Code.SMS.SendAutoSectionSMS((int)ValdaLor.Code.SMS.SectionTypes.P_REGISTER_CLASS, body, fields, out status);
            }
            else
            {
                ValdaLor.Code.SMS.SendSectionSMS((int)ValdaLor.Code.SMS.SectionTypes.P_REGISTER_CLASS, body, fields);
            }
        }
    }
}
