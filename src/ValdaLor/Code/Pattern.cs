using System;
using System.Data.OleDb;
using App.Config;
using App.Database;

namespace ValdaLor.Code
{
    /// <summary>
    /// An invoice-number pattern: the code the number is written with ({ID} is the count), when
    /// the count starts again (ResetCode, a reset id 0-7), and the first number.
    /// </summary>
    public class Pattern
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string PatternCode { get; set; }
        public string ResetCode { get; set; }
        public int Start { get; set; }
        public int MaxNumber { get; set; } = -1;
        public DateTime MaxDate { get; set; }
        public int TempNumber { get; set; }

        public Pattern(int id, string name, string patternCode, string resetCode, int start)
        {
            ID = id;
            Name = name;
            PatternCode = patternCode;
            ResetCode = resetCode;
            Start = start;
        }

        /// <summary>
        /// Reset ids: 0 daily, 1 weekly, 2 monthly, 3 yearly (Persian calendar), 4-6 the same
        /// in the Gregorian one, 7 never. A code that is no such id never resets.
        /// </summary>
        public static int GetResetID(string resetCode)
        {
            int id;
            if (int.TryParse((resetCode ?? "").Trim(), out id) && id >= 0 && id <= 7)
            {
                return id;
            }
            return 7;
        }

        public static string GetFactorNumber(DateTime date, int number, string patternCode)
        {
            return patternCode.Replace("{ID}", number.ToString()).Replace("{VOID}", "").Trim();
        }

        /// <summary>
        /// Takes the codes, reset ids and starts saved in the Pattern table over the built-in
        /// ones.
        /// </summary>
        public static void ReadDB()
        {
            Utils.OpenConnection();
            OleDbCommand command = new OleDbCommand("SELECT ID, PatternCode, ResetCode, Start FROM Pattern", DatabaseHelper.MainConnection);
            OleDbDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                Pattern pattern = Array.Find(ClubConfiguration.PatternTable, p => p.ID == (int)reader["ID"]);
                if (pattern != null)
                {
                    pattern.PatternCode = reader["PatternCode"].ToString();
                    pattern.ResetCode = reader["ResetCode"].ToString();
                    pattern.Start = (int)reader["Start"];
                }
            }
            reader.Close();
            DatabaseHelper.MainConnection.Close();
        }

        /// <summary>
        /// Saves this pattern's code, reset id and start.
        /// </summary>
        public void Save()
        {
            Utils.OpenConnection();
            OleDbCommand delete = new OleDbCommand("DELETE FROM Pattern WHERE ID = @ID", DatabaseHelper.MainConnection);
            delete.Parameters.AddWithValue("@ID", ID);
            delete.ExecuteNonQuery();
            OleDbCommand insert = new OleDbCommand("INSERT INTO Pattern (ID, PatternCode, ResetCode, Start) VALUES (@ID, @PatternCode, @ResetCode, @Start)", DatabaseHelper.MainConnection);
            insert.Parameters.AddWithValue("@ID", ID);
            insert.Parameters.AddWithValue("@PatternCode", PatternCode);
            insert.Parameters.AddWithValue("@ResetCode", ResetCode);
            insert.Parameters.AddWithValue("@Start", Start);
            insert.ExecuteNonQuery();
            DatabaseHelper.MainConnection.Close();
        }
    }
}
