/*
 * Runs two maintenance passes over the main database, SyncPresence and RunDailyUpdate, and each
 * starts the same way: it builds a name from a looked-up format string, writes a before-update
 * backup under that name, opens the shared connection and closes it again in a finally block.
 * SyncPresence buffers every presence row, runs one command, then writes a new row for each
 * presence that has a Work record on the same day, and finally recomputes every class.
 * RunDailyUpdate runs a fixed chain of commands with UpdateSubscriptionStatus and
 * ProcessSubscriptionRenewals called at set points. Each helper reads its rows fully into
 * RecordRow objects and closes the reader before it issues any further command on the same
 * connection.
 */
using MiviZo;
using ValdaLor.Code;
using App.Database;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.OleDb;

namespace PersonPresenceMaintenance
{
  internal partial class AttendanceBatch : DatabaseHelper
  {
    public static void SyncPresence()
    {
      string format = Resources2.StringTable.Lookup(-1595378260 ^ -687314642 ^ 2011444976);
      // The backup name is a looked-up prefix plus the format string with its last two characters
      // cut off and every occurrence of a looked-up fragment removed; a 10-character format keeps
      // its first 8 characters, and a format shorter than 2 characters throws here, before the try
      // block.
      string str = Resources2.StringTable.Lookup(350225000 ^ 350471000) + format.Substring(0, format.Length - 2).Replace(
        Resources2.StringTable.Lookup(-549711858 ^ -549637448), "");
      try
      {
        // The backup is taken before the connection is opened or any data changes, so a failed
        // backup aborts the whole sync; the finally block still calls Close on the not-yet-opened
        // connection.
        DatabaseHelper.CreateBackupInFolder(DatabaseHelper.BackupFolderKind.BeforeUpdate, str);
        List<PersonPresence> personPresenceList1 = new List<PersonPresence>();
        Utils.OpenConnection();
        // Unlike the backup name, this command embeds the untrimmed format string between two
        // fragments.
        DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(1981910893 ^ -457746420 ^ -1835609973) + format +
                                       Resources2.StringTable.Lookup(1147614120 ^ 1147466384));
        string query =
          Resources2.StringTable.Lookup(-327712997 >> 2 ^ -82184894);
        OleDbCommand oleDbCommand1 = new OleDbCommand(query, DatabaseHelper.MainConnection);
        OleDbDataReader oleDbDataReader = oleDbCommand1.ExecuteReader();
        while (((DbDataReader) oleDbDataReader).Read())
        {
          // A row that fails to convert, for example a DBNull in any int or DateTime column, is
          // dropped silently, so the list can hold fewer presences than the query returned.
          try
          {
            PersonPresence personPresence = new PersonPresence((int) ((DbDataReader) oleDbDataReader)[
              Resources2.StringTable.Lookup(1807523496 ^ 1807711406)], "")
            {
              PersonClassID =
                (int) ((DbDataReader) oleDbDataReader)[
                  Resources2.StringTable.Lookup(~-1800558093 ^ 1800505412)],
              PersonID =
                (int) ((DbDataReader) oleDbDataReader)[
                  Resources2.StringTable.Lookup(-1593856187 << 2 ^ -2080569026)],
              PresenceType =
                (int) ((DbDataReader) oleDbDataReader)[
                  Resources2.StringTable.Lookup(-879648677 ^ -199639470 ^ 1066138659)],
              TypeID =
                (int) ((DbDataReader) oleDbDataReader)[
                  Resources2.StringTable.Lookup(-162893259 ^ -162951053)],
              RegTime = (DateTime) ((DbDataReader) oleDbDataReader)[
                Resources2.StringTable.Lookup(unchecked (1027838609 - -1261341635) ^ -2005519780)]
            };
            personPresenceList1.Add(personPresence);
          }
          catch
          {
          }
        }

        ((DbDataReader) oleDbDataReader).Close();
        // This runs only after the reader is closed and the presences are buffered, and before any
        // new row is written.
        DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(-1271501576 << 2 ^ -790781994));
        // The counter advances only for presences that have a Work record, so presences A (match),
        // B (none) and C (match) get numbers 1 and 2; a failed insert still uses up its number.
        int num = 0;
        foreach (PersonPresence personPresence in personPresenceList1)
        {
          // Only the date part of RegTime is passed, so every registration on the same day for a
          // person resolves to the same Work.
          Work work = Work.GetBasicByPersonDate(personPresence.PersonID, personPresence.RegTime.Date);
          if (work != null)
          {
            ++num;
            try
            {
              // The format arguments are, in order, the running number, the class id, the constant
              // 1, the Work id and RegTime rendered with a looked-up pattern.
              query = string.Format(Resources2.StringTable.Lookup(-85738764 ^ -85485926), (object) num,
                (object) personPresence.PersonClassID, (object) 1, (object) work.ID,
                (object) personPresence.RegTime.ToString(
                  Resources2.StringTable.Lookup(158355826 ^ 158629112)));
              DatabaseHelper.ExecuteCommand(query);
            }
            catch
            {
            }
          }
        }

        ((DbConnection) DatabaseHelper.MainConnection).Close();
        // The classes are recomputed only after all inserts have run and the connection has been
        // closed; the finally block closes it a second time, which covers the case where an
        // exception skips that first Close.
        List<Class> classList1 = Class.GetList_240();
        foreach (Class @class in classList1)
          PersonClass.ComputeAndUpdateClass_240(@class.ID);
      }
      finally
      {
        ((DbConnection) DatabaseHelper.MainConnection).Close();
      }
    }

    public static void RunDailyUpdate()
    {
      string format = Resources2.StringTable.Lookup(100863754 ^ 101130942);
      // The backup name is built in the same way as in SyncPresence, so a format string shorter
      // than 2 characters throws before the try block.
      string str = Resources2.StringTable.Lookup(-113834527 ^ -113982255) + format.Substring(0, format.Length - 2).Replace(
        Resources2.StringTable.Lookup(-2069325192 ^ -2069251890), "");
      try
      {
        DatabaseHelper.CreateBackupInFolder(DatabaseHelper.BackupFolderKind.BeforeUpdate, str);
        Utils.OpenConnection();
        DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(-1359667473 ^ -350270671 ^ 1172984372) + format +
                                       Resources2.StringTable.Lookup(unchecked (1027838609 - -1261341635) ^ -2005803156));
        // A null scalar makes the Replace below throw NullReferenceException, and a DBNull makes
        // this cast throw InvalidCastException; either one ends the run after the backup.
        string str1 =
          (string) DatabaseHelper.QueryScalar(
            Resources2.StringTable.Lookup(-879648677 ^ -199639470 ^ 1066140581));
        // Every occurrence of one looked-up fragment is replaced with another, and the result is
        // spliced between two fragments in the next command.
        string settings =
          str1.Replace(Resources2.StringTable.Lookup(-85738764 ^ -85485774),
            Resources2.StringTable.Lookup(-183091928 >> 3 ^ -22615429));
        DatabaseHelper.ExecuteCommand(
          Resources2.StringTable.Lookup(unchecked (-716389800 + -112435898) ^ -828827532) + settings +
          Resources2.StringTable.Lookup(-929966925 ^ -929707267));
        // The commands run strictly in the order written, and this method opens no transaction, so
        // an exception part-way through leaves the earlier commands applied and skips the rest.
        DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(-11866580 ^ -11615270));
        DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(84131511 ^ 84381747));
        DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(-1068713136 ^ -1068985230));
        DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(1579218386 << 2 ^ 2022176990));
        DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(896373834 ^ 896115810));
        UpdateSubscriptionStatus();
        DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(961115649 ^ 961365709));
        DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(1168111894 >> 6 ^ 17976304));
        DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(-113834527 ^ -114082419));
        DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(1205282887 << 6 ^ -171038512));
        ProcessSubscriptionRenewals();
        DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(unchecked (-814538896 + -1069752709) ^ -1884568559));
        DatabaseHelper.ExecuteCommand(
          Resources2.StringTable.Lookup(unchecked (-716389800 + -112435898) ^ -828561974));
      }
      finally
      {
        ((DbConnection) DatabaseHelper.MainConnection).Close();
      }
    }

    /// <summary>
    /// Buffers the renewal rows, then for each row runs three commands against every class id
    /// returned by GetSubscriptionClassIds, and finally applies one of two updates chosen by the
    /// item's name.
    /// </summary>
    private static void ProcessSubscriptionRenewals()
    {
      List<RecordRow> rowList = new List<RecordRow>();
      string str = Resources2.StringTable.Lookup(1783396402 ^ 1783120832);
      OleDbCommand oleDbCommand = new OleDbCommand(str, DatabaseHelper.MainConnection);
      OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
      while (((DbDataReader) oleDbDataReader).Read())
      {
        List<RecordRow> rowList1 = rowList;
        RecordRow row = new RecordRow
        {
          ItemName = ((DbDataReader) oleDbDataReader)[
            Resources2.StringTable.Lookup(1760833562 ^ 1760562912)].ToString(),
          Units = (int) ((DbDataReader) oleDbDataReader)[
            Resources2.StringTable.Lookup(929713610 ^ 929692128)],
          ItemId = (int) ((DbDataReader) oleDbDataReader)[
            Resources2.StringTable.Lookup(-750728884 ^ 1004412117 ^ -392500603)],
          Priority = (int) ((DbDataReader) oleDbDataReader)[
            Resources2.StringTable.Lookup(unchecked (2031975690 + -1789757981) ^ 241946051)],
          Ratio = (double) ((DbDataReader) oleDbDataReader)[
            Resources2.StringTable.Lookup(-1266819133 << 1 ^ 1761575110)]
        };
        RecordRow row1 = row;
        DateTime? nullable;
        // The DBNull test comes before the cast, so an empty column becomes a null ReviewedOn
        // instead of throwing.
        if (((DbDataReader) oleDbDataReader)[
          Resources2.StringTable.Lookup(374314569 ^ 374057245)] != (object) DBNull.Value)
        {
          nullable = (DateTime?) ((DbDataReader) oleDbDataReader)[
            Resources2.StringTable.Lookup(unchecked (-2078371942 + 773581978) ^ -1304542368)];
        }
        else
        {
          nullable = null;
        }
        row1.ReviewedOn = nullable;
        rowList1.Add(row);
      }

      ((DbDataReader) oleDbDataReader).Close();
      foreach (RecordRow item in rowList)
      {
        List<int> classIds = GetSubscriptionClassIds(item);
        foreach (int num in classIds)
        {
          // Priority and the class id are concatenated into the SQL text as plain integers; a row
          // whose class list is empty skips all three commands.
          DatabaseHelper.ExecuteCommand(
            Resources2.StringTable.Lookup(374314569 ^ 374057277) + item.Priority.ToString() +
            Resources2.StringTable.Lookup(158355826 ^ 158625440) + num.ToString());
          DatabaseHelper.ExecuteCommand(
            Resources2.StringTable.Lookup(unchecked (679281331 + 1639374175) ^ -1976066026) +
            item.Priority.ToString() +
            Resources2.StringTable.Lookup(100863754 ^ 101134552) + num.ToString());
          DatabaseHelper.ExecuteCommand(
            Resources2.StringTable.Lookup(-750728884 ^ 1004412117 ^ -392522299) + num.ToString());
        }

        // String == is an ordinal, case-sensitive comparison, so a name that differs only in case
        // takes the else branch.
        if (item.ItemName ==
            Resources2.StringTable.Lookup(1807523496 ^ 1807277676))
        {
          str = string.Format(Resources2.StringTable.Lookup(-1157458670 ^ -1157179964),
            (object) item.Priority);
          DatabaseHelper.ExecuteCommand(str);
          str = "";
          // If the scalar query throws, or returns null so that ToString throws, the exception is
          // swallowed and str stays empty, which counts as 0 used.
          try
          {
            str = DatabaseHelper.QueryScalar(
              Resources2.StringTable.Lookup(-549711858 ^ -549957250) +
              item.Priority.ToString()).ToString();
          }
          catch
          {
          }

          // double.Parse uses the current culture, so the decimal separator of the returned text
          // must match it.
          double num = string.IsNullOrEmpty(str) ? 0.0 : double.Parse(str);
          // The remainder is simple subtraction: a Ratio of 10 with 3.5 used gives 6.5, and it
          // goes negative when use exceeds Ratio.
          double remaining = item.Ratio - num;
          // The format arguments are, in order, Ratio, the used amount, the remainder and
          // Priority.
          str = string.Format(Resources2.StringTable.Lookup(1552689959 ^ 1552443743), (object) item.Ratio, (object) num,
            (object) remaining, (object) item.Priority);
          DatabaseHelper.ExecuteCommand(str);
        }
        else
        {
          str =
            Resources2.StringTable.Lookup(503590604 ^ 591637966 ^ 1027850374) +
            item.Priority.ToString();
          oleDbCommand =
            new OleDbCommand(str, DatabaseHelper.MainConnection);
          // OleDb binds parameters by position, not by name, so this single value fills the first
          // placeholder; a missing ReviewedOn is sent as DBNull.
          oleDbCommand.Parameters.AddWithValue(
            Resources2.StringTable.Lookup(~-573373620 ^ 573094035),
            !item.ReviewedOn.HasValue
              ? (object) DBNull.Value
              : (object) item.ReviewedOn);
          ((DbCommand) oleDbCommand).ExecuteNonQuery();
        }
      }
    }

    /// <summary>
    /// Formats the query with ItemId, Units and Priority in that order and collects one int column
    /// from each row; no matches give an empty list.
    /// </summary>
    private static List<int> GetSubscriptionClassIds(RecordRow row)
    {
      List<int> intList = new List<int>();
      string format =
        string.Format(Resources2.StringTable.Lookup(-455842963 ^ -456120495),
          (object) row.ItemId, (object) row.Units, (object) row.Priority);
      OleDbCommand oleDbCommand = new OleDbCommand(format, DatabaseHelper.MainConnection);
      OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
      while (((DbDataReader) oleDbDataReader).Read())
        intList.Add((int) ((DbDataReader) oleDbDataReader)[
          Resources2.StringTable.Lookup(-879648677 ^ -199639470 ^ 1066123329)]);
      ((DbDataReader) oleDbDataReader).Close();
      return intList;
    }

    /// <summary>
    /// Buffers the subscription rows, then derives Slots, Ratio and ReviewedOn from each row's item
    /// name and writes them back with one parameterised update per row.
    /// </summary>
    private static void UpdateSubscriptionStatus()
    {
      List<RecordRow> rowList = new List<RecordRow>();
      string str = Resources2.StringTable.Lookup(350225000 ^ 350504718);
      OleDbCommand oleDbCommand = new OleDbCommand(str, DatabaseHelper.MainConnection);
      OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
      while (((DbDataReader) oleDbDataReader).Read())
      {
        List<RecordRow> rowList1 = rowList;
        RecordRow row = new RecordRow
        {
          ItemName = ((DbDataReader) oleDbDataReader)[
            Resources2.StringTable.Lookup(1910004535 << 6 ^ 1980953402)].ToString(),
          Weight = (double) ((DbDataReader) oleDbDataReader)[
            Resources2.StringTable.Lookup(unchecked (-814538896 + -1069752709) ^ -1884570995)]
        };
        RecordRow row1 = row;
        DateTime? nullable1;
        if (((DbDataReader) oleDbDataReader)[
          Resources2.StringTable.Lookup(1250356520 ^ 1250077356)] !=
            (object) DBNull.Value)
        {
          nullable1 = (DateTime?) ((DbDataReader) oleDbDataReader)[
            Resources2.StringTable.Lookup(1228991782 ^ 1229236898)];
        }
        else
        {
          nullable1 = null;
        }
        row1.ExpiresOn = nullable1;
        row.Units = (int) ((DbDataReader) oleDbDataReader)[
          Resources2.StringTable.Lookup(350225000 ^ 350467650)];
        row.Priority = (int) ((DbDataReader) oleDbDataReader)[
          Resources2
            .StringTable.Lookup(unchecked (-2078371942 + 773581978) ^ -1304845700)];
        RecordRow row2 = row;
        DateTime? nullable2;
        if (((DbDataReader) oleDbDataReader)[
          Resources2.StringTable.Lookup(929713610 ^ 929958508)] != (object) DBNull.Value)
        {
          nullable2 = (DateTime?) ((DbDataReader) oleDbDataReader)[
            Resources2.StringTable.Lookup(1996865144 ^ 1996618206)];
        }
        else
        {
          nullable2 = null;
        }
        row2.ReviewedOn = nullable2;
        row.CreatedOn = (DateTime) ((DbDataReader) oleDbDataReader)[
          Resources2.StringTable.Lookup(1360857649 ^ 1360612849)];
        rowList1.Add(row);
      }

      ((DbDataReader) oleDbDataReader).Close();
      foreach (RecordRow record in rowList)
      {
        string kind =
          record.ItemName;
        // A row whose name matches none of the three kinds keeps the Slots and Ratio values a
        // RecordRow starts with, because neither is read from the database.
        if (kind ==
            Resources2.StringTable.Lookup(unchecked (-1228062940 + 965134725) ^
                                                                   -263172287))
        {
          // A missing review date falls back to ExpiresOn, which may itself be null and is then
          // written as DBNull.
          if (!record.ReviewedOn.HasValue)
            record.ReviewedOn = record.ExpiresOn;
          record.Slots = 1;
        }
        else if (kind ==
                 Resources2.StringTable.Lookup(1552689959 ^ 1552444637))
        {
          // Weight is treated as a count of 30-day periods after CreatedOn: a Weight of 2.5 gives
          // 75 days, and fractional days are kept.
          if (!record.ReviewedOn.HasValue)
            record.ReviewedOn =
              new DateTime?(record.CreatedOn.AddDays(record.Weight * 30.0));
          record.Slots = 1;
        }
        else if (kind ==
                 Resources2.StringTable.Lookup(158355826 ^ 158601654))
        {
          // Only this kind copies Weight into Ratio, so the other kinds write whatever Ratio they
          // already hold.
          record.Ratio = record.Weight;
          record.Slots = 2;
        }
        str = Resources2
          .StringTable.Lookup(unchecked (-696113402 - -692575843) ^ -3256989);
        oleDbCommand = new OleDbCommand(str, DatabaseHelper.MainConnection);
        // OleDb parameters are positional, so these four must stay in the order Slots, Ratio,
        // ReviewedOn, Priority to match the placeholders in the command text.
        oleDbCommand.Parameters.AddWithValue(
          Resources2.StringTable.Lookup(-1292197393 ^ -1291917223),
          (object) record.Slots);
        oleDbCommand.Parameters.AddWithValue(
          Resources2.StringTable.Lookup(950988412 ^ 950708136), (object) record.Ratio);
        oleDbCommand.Parameters.AddWithValue(Resources2.StringTable.Lookup(-1292197393 ^ -1291917873),
          !record.ReviewedOn.HasValue
            ? (object) DBNull.Value
            : (object) record.ReviewedOn);
        oleDbCommand.Parameters.AddWithValue(
          Resources2.StringTable.Lookup(929713610 ^ 929956922),
          (object) record.Priority);
        ((DbCommand) oleDbCommand).ExecuteNonQuery();
      }
    }
  }
}
