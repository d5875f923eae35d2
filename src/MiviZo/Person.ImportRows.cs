/*
 * Saves imported spreadsheet rows as people and converts single cells into stored values.
 * Validation maps each valid row's values to field names by position and looks up an existing
 * person by code. It then inserts or updates that person and records the outcome on the row. The
 * Check methods return the value to store or throw FormatException naming the field. Text reads a
 * field as trimmed text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValdaLor.Forms;

namespace MiviZo
{
    public partial class Person
    {
        /// <summary>
        /// Saves the rows of ImportExcel's sheet: a row whose code belongs to a person updates
        /// that person when update is set and is skipped otherwise; any other row adds a person
        /// of the imported type. Each row's result is kept on the row; always true.
        /// </summary>
        private static bool Validation(List<ExcelRow> rows, bool update)
        {
            // People and groups are loaded once. Inserted people are appended at 239, so a later
            // row with the same code counts as existing.
            List<Person> people = GetList();
            List<PersonGroup> groups = PersonGroup.GetList();
            // Rows already marked invalid are skipped and get no AddResult here.
            foreach (ExcelRow row in rows.Where(r => r.IsValid))
            {
                try
                {
                    Dictionary<string, object> values = new Dictionary<string, object>();
                    // Values pair with fields by index. A row with fewer values than Fields
                    // throws, and that row is marked Fail.
                    for (int i = 0; i < Person_ExcelData.Fields.Count; i++)
                    {
                        values[Person_ExcelData.Fields[i].Name] = row.Values[i];
                    }
                    string code = Text(values, "Code");
                    Person person = people.FirstOrDefault(p => p.Code == code);
                    // With update off, a row matching an existing code writes nothing and is
                    // marked Ignored.
                    if (person != null && !update)
                    {
                        row.AddResult = AddDBResult.Ignored;
                        continue;
                    }
                    bool add = person == null;
                    if (add)
                    {
                        // The group defaults to the first group by ID. If the table is empty, it
                        // defaults to a group object with ID 1.
                        person = new Person(0, Text(values, "FName"), Text(values, "LName"), Text(values, "Mobile"), Text(values, "NationalCode"), code)
                        {
                            Type = exportTitle,
                            Status = true,
                            GroupInfo = groups.Count > 0 ? groups[0] : new PersonGroup(1, "")
                        };
                    }
                    else
                    {
                        person.FirstName = Text(values, "FName");
                        person.LastName = Text(values, "LName");
                        person.Mobile = Text(values, "Mobile");
                        person.NationalCode = Text(values, "NationalCode");
                    }
                    // These fields are overwritten for new and existing people alike, so a missing
                    // or empty cell clears the old value.
                    person.FileNo = Text(values, "AccountNumber");
                    person.Tel = Text(values, "HomePhone");
                    person.Address = Text(values, "Address");
                    person.Email = Text(values, "Email");
                    // BirthDate and MarkFK apply only when the cell already holds a DateTime or an
                    // int; otherwise the person keeps its value.
                    if (values.ContainsKey("BirthDate") && values["BirthDate"] is DateTime)
                    {
                        person.Birthday = (DateTime)values["BirthDate"];
                    }
                    if (values.ContainsKey("MarkFK") && values["MarkFK"] is int)
                    {
                        // An id not among the loaded groups throws, and the row is marked Fail.
                        person.GroupInfo = groups.First(g => g.ID == (int)values["MarkFK"]);
                    }
                    if (add)
                    {
                        person.ID = Insert(person);
                        people.Add(person);
                        row.AddResult = AddDBResult.Insert;
                    }
                    else
                    {
                        Update(person);
                        row.AddResult = AddDBResult.Update;
                    }
                }
                catch (Exception ex)
                {
                    // The failed row keeps the exception message in Desc and the loop goes on.
                    // Rows saved earlier stay saved.
                    row.AddResult = AddDBResult.Fail;
                    row.Desc = ex.Message;
                }
            }
            return true;
        }

        private static string Text(Dictionary<string, object> values, string name)
        {
            // A missing or null value gives an empty string; anything else gives its trimmed
            // ToString, so 5 becomes "5".
            return values.ContainsKey(name) && values[name] != null ? values[name].ToString().Trim() : "";
        }

        /// <summary>
        /// A national code is ten digits whose last is the check digit of the other nine.
        /// </summary>
        private static object CheckNationalCode(string text)
        {
            // Example: for 123456789 the weighted sum is 210, and 210 % 11 is 1, which is below 2.
            // The check digit is therefore 1, so 1234567891 passes.
            if (text.Length != 10 || !text.All(char.IsDigit))
            {
                throw new FormatException("کد ملی");
            }
            int sum = 0;
            for (int i = 0; i < 9; i++)
            {
                sum += (text[i] - '0') * (10 - i);
            }
            int rest = sum % 11;
            // A remainder of 0 or 1 is the check digit itself; any other remainder r gives 11 - r,
            // so 4 gives 7.
            int check = rest < 2 ? rest : 11 - rest;
            if (check != text[9] - '0')
            {
                throw new FormatException("کد ملی");
            }
            return text;
        }

        /// <summary>
        /// The group a person is marked with, by its name: the group's id.
        /// </summary>
        private static object CheckMarkFK(string text)
        {
            // The name must match exactly. Groups are reloaded on each call, and the first match
            // wins.
            PersonGroup group = PersonGroup.GetList().FirstOrDefault(g => g.Name == text);
            if (group == null)
            {
                throw new FormatException("گروه");
            }
            return group.ID;
        }

        /// <summary>
        /// A trainer is named by a coach's code: the coach's id.
        /// </summary>
        private static object CheckTrainerCode(string text)
        {
            // The code must match exactly among people of the coach type.
            Person coach = GetList(SSP1126.Classes.SoftConst.PERSON_TYPE_COACH).FirstOrDefault(p => p.Code == text);
            if (coach == null)
            {
                throw new FormatException("کد مربی");
            }
            return coach.ID;
        }
    }
}
