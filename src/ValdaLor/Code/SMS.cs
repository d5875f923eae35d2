/*
 * Builds the SMS messages for a section and sends them in one of two ways: through SMSSendingForm,
 * which the user confirms, or through SMSSendingForm.Send without a dialog when the section's
 * AutoSend flag is on. Sections are looked up by ID in ClubConfiguration.SectionTable. ReadDB
 * overwrites their Text and AutoSend from the SMSSection table, so saved settings take effect only
 * after it has run. Query-based sends run the given SQL on the shared main connection and turn
 * each row into one message by filling in the section's NumberedText.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;
using App.Config;
using App.Database;
using MiviZo.Tools;

namespace ValdaLor.Code
{
    /// <summary>
    /// Sends a section's SMS: by hand through SMSSendingForm, or at once when the section sends
    /// on its own.
    /// </summary>
    public static class SMS
    {
        public enum SectionTypes
        {
            P_REGISTER_CLASS = 26
        }

        public enum SMSSections
        {
            Receive,
            Pay,
            Fund,
            Harvest,
            Income,
            AddCreditor,
            AddDebtor,
            InvEntry,
            InvExit,
            InvInBack,
            InvOutBack,
            FactorBuy,
            FactorSell,
            FactorBack,
            FactorReturn,
            FactorPrv,
            Wage
        }

        /// <summary>
        /// Takes each section's saved template and auto-send flag over the built-in ones.
        /// </summary>
        public static void ReadDB()
        {
            Utils.OpenConnection();
            OleDbCommand command = new OleDbCommand("SELECT ID, Text, AutoSend FROM SMSSection", DatabaseHelper.MainConnection);
            OleDbDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                // Rows whose ID has no section in the table are skipped, and the cast needs the ID
                // column to hold an int.
                SMSSection section = Array.Find(ClubConfiguration.SectionTable, s => s.ID == (int)reader["ID"]);
                if (section != null)
                {
                    section.Text = reader["Text"].ToString();
                    section.AutoSend = (bool)reader["AutoSend"];
                }
            }
            reader.Close();
            DatabaseHelper.MainConnection.Close();
        }

        public static bool SendSectionSMS(int section, string mobile, string text)
        {
            // Returns true only when the sending form closes with OK.
            return new SMSSendingForm(new List<SMSMessage> { new SMSMessage("", mobile, text) }).ShowDialog() == DialogResult.OK;
        }

        public static bool SendSectionSMS(int section, string sql, string[] fields)
        {
            List<SMSMessage> messages = GetMessages(section, sql, fields);
            // When the query gives no rows, no form is shown and false is returned.
            return messages.Count > 0 && new SMSSendingForm(messages).ShowDialog() == DialogResult.OK;
        }

        public static bool SendAutoSectionSMS(int section, string mobile, string text, out string result)
        {
            return SendAuto(section, new List<SMSMessage> { new SMSMessage("", mobile, text) }, out result);
        }

        public static bool SendAutoSectionSMS(int section, string sql, string[] fields, out string result)
        {
            return SendAuto(section, GetMessages(section, sql, fields), out result);
        }

        private static bool SendAuto(int section, List<SMSMessage> messages, out string result)
        {
            result = "";
            SMSSection sec = Array.Find(ClubConfiguration.SectionTable, s => s.ID == section);
            // An unknown section, AutoSend switched off, or an empty message list sends nothing
            // and returns false with an empty result.
            if (sec == null || !sec.AutoSend || messages.Count == 0)
            {
                return false;
            }
            return SMSSendingForm.Send(messages, out result);
        }

        /// <summary>
        /// One message a row of the query: the section's numbered template with {1}, {2}, ...
        /// taking the row's fields in order, to the row's Mobile.
        /// </summary>
        private static List<SMSMessage> GetMessages(int section, string sql, string[] fields)
        {
            List<SMSMessage> messages = new List<SMSMessage>();
            // An unknown section gives an empty list before any query runs, so the SQL is not
            // executed.
            SMSSection sec = Array.Find(ClubConfiguration.SectionTable, s => s.ID == section);
            if (sec == null)
            {
                return messages;
            }
            Utils.OpenConnection();
            OleDbDataReader reader = new OleDbCommand(sql, DatabaseHelper.MainConnection).ExecuteReader();
            while (reader.Read())
            {
                // Starts from NumberedText rather than Text, so the placeholders are {1}, {2} and
                // so on. For example, fields {"Name", "Total"} put the row's Name into {1} and its
                // Total into {2}.
                string text = sec.NumberedText;
                for (int i = 0; i < fields.Length; i++)
                {
                    text = text.Replace("{" + (i + 1) + "}", reader[fields[i]].ToString());
                }
                string mobile = "";
                // The mobile number is found by column name, so a query without a Mobile column
                // yields messages with an empty number. If several columns match, the last one
                // wins.
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    if (reader.GetName(i) == "Mobile")
                    {
                        mobile = reader[i].ToString();
                    }
                }
                messages.Add(new SMSMessage("", mobile, text));
            }
            // Closes the reader before the shared main connection that OpenConnection opened for
            // this query.
            reader.Close();
            DatabaseHelper.MainConnection.Close();
            return messages;
        }
    }
}
