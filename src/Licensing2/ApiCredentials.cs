using System;
using System.Data.OleDb;
using System.Security.Cryptography;
using System.Text;
using ValdaLor.Controls;

namespace Licensing2
{
    /// <summary>
    /// The program's licence. A licence would come from the maker's activation service, which
    /// this build has no way to reach, so no copy here is licensed: every check refuses, and
    /// nothing in a setting, file or date changes that.
    /// </summary>
    public class ApiCredentials
    {
        public static string ProductName = "MiviZo";

        private readonly string productKey;

        public ApiCredentials(string productKey)
        {
            this.productKey = productKey;
        }

        public bool IsRegistered
        {
            get { return false; }
        }

        public bool ImLWkAai4p
        {
            get { return IsRegistered; }
        }

        public bool IsDevelopment
        {
            get { return false; }
        }

        public bool Unlimited
        {
            get { return false; }
        }

        public DateTime ExpireDate
        {
            get { return DateTime.MinValue; }
        }

        public DateTime ExpiryDate
        {
            get { return ExpireDate; }
        }

        /// <summary>
        /// Refuses to go on: this copy holds no licence.
        /// </summary>
        public bool CheckExpireDate(OleDbConnection connection)
        {
            MessageBoxFa.Show("این نسخه از نرم افزار مجوز ندارد. برای فعال سازی با شرکت تماس بگیرید", "مجوز نرم افزار", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
            return false;
        }

        /// <summary>
        /// Refuses the code: only the maker's activation service could issue one, so no code
        /// activates or extends this copy, and nothing is written.
        /// </summary>
        public bool Activate(ValdaLor.EasyLock.ActivationType type, string code, OleDbConnection connection)
        {
            return false;
        }

        public static bool CheckSoftwareId(OleDbConnection connection, int softwareId)
        {
            return false;
        }

        /// <summary>
        /// The last day the program checked its licence, kept in Setting.LastCheck.
        /// </summary>
        public static DateTime? GetExpireDateFromDatabase(OleDbConnection connection)
        {
            bool opened = connection.State != System.Data.ConnectionState.Open;
            if (opened)
            {
                connection.Open();
            }
            object value = new OleDbCommand("SELECT LastCheck FROM Setting", connection).ExecuteScalar();
            if (opened)
            {
                connection.Close();
            }
            return value is DateTime ? (DateTime?)value : null;
        }

        public static void UpdateExpireDateInDatabase(OleDbConnection connection)
        {
            bool opened = connection.State != System.Data.ConnectionState.Open;
            if (opened)
            {
                connection.Open();
            }
            OleDbCommand command = new OleDbCommand("UPDATE Setting SET LastCheck = @LastCheck", connection);
            command.Parameters.AddWithValue("@LastCheck", DateTime.Today);
            command.ExecuteNonQuery();
            if (opened)
            {
                connection.Close();
            }
        }

        /// <summary>
        /// Encrypts text with the key (the updater's argument); Decrypt reads it back.
        /// </summary>
        public static string NQCWjRGmVf(string text, string key)
        {
            return System.Convert.ToBase64String(Xor(Encoding.UTF8.GetBytes(text), key));
        }

        public static string Decrypt(string text, string key)
        {
            return Encoding.UTF8.GetString(Xor(System.Convert.FromBase64String(text), key));
        }

        private static byte[] Xor(byte[] data, string key)
        {
            byte[] k = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(key));
            for (int i = 0; i < data.Length; i++)
            {
                data[i] ^= k[i % k.Length];
            }
            return data;
        }

        public static string EncryptWithSHA256Managed(string text, string key)
        {
            using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(key)))
            {
                return BitConverter.ToString(hmac.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "");
            }
        }

        public static string GetSystemSerial()
        {
            return EncryptWithSHA256Managed(Environment.MachineName, ProductName).Substring(0, 7);
        }

        /// <summary>
        /// Today's stamp in the 25 characters the activation code ends with.
        /// </summary>
        public static string GetCuur()
        {
            return EncryptWithSHA256Managed(DateTime.Today.ToString("yyyyMMdd"), ProductName).Substring(0, 25);
        }
    }
}
