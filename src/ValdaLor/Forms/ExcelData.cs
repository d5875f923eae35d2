using System;
using System.Collections.Generic;
using System.IO;
using OfficeOpenXml;

namespace ValdaLor.Forms
{
    /// <summary>
    /// An Excel import: a sample sheet to hand the user, the fields each row is read into (one
    /// sheet column each, in order, under a header row), and the method that saves the rows.
    /// </summary>
    public class ExcelData
    {
        public string[,] Template { get; private set; }
        public List<ExcelField> Fields { get; } = new List<ExcelField>();
        private readonly Func<List<ExcelRow>, bool, bool> importer;

        public ExcelData(string[,] template, Func<List<ExcelRow>, bool, bool> importer)
        {
            Template = template;
            this.importer = importer;
        }

        public void SaveTemplate(string path)
        {
            using (ExcelPackage package = new ExcelPackage(new FileInfo(path)))
            {
                ExcelWorksheet sheet = package.Workbook.Worksheets.Add("Sheet1");
                for (int i = 0; i < Template.GetLength(0); i++)
                {
                    for (int j = 0; j < Template.GetLength(1); j++)
                    {
                        sheet.Cells[i + 1, j + 1].Value = Template[i, j];
                    }
                }
                package.Save();
            }
        }

        /// <summary>
        /// Reads every row under the header of the first sheet. A row whose cells don't read
        /// is kept, not valid, with the field that failed in Desc.
        /// </summary>
        public List<ExcelRow> ReadRows(string path)
        {
            List<ExcelRow> rows = new List<ExcelRow>();
            using (ExcelPackage package = new ExcelPackage(new FileInfo(path)))
            {
                ExcelWorksheet sheet = package.Workbook.Worksheets[1];
                int last = sheet.Dimension == null ? 1 : sheet.Dimension.End.Row;
                for (int r = 2; r <= last; r++)
                {
                    ExcelRow row = new ExcelRow { Number = r };
                    for (int c = 0; c < Fields.Count; c++)
                    {
                        try
                        {
                            row.Values.Add(Fields[c].Read(sheet.Cells[r, c + 1].Value));
                        }
                        catch (Exception)
                        {
                            row.Values.Add(null);
                            row.IsValid = false;
                            row.AddResult = AddDBResult.Fail;
                            row.Desc = Fields[c].Name;
                        }
                    }
                    rows.Add(row);
                }
            }
            return rows;
        }

        public bool Import(List<ExcelRow> rows, bool update)
        {
            return importer(rows, update);
        }
    }
}
