// Stand-in for the EasyMultiColumnComboBox control (outside code that no registry serves): a
// combo box whose rows have several columns, the first being the row's value. SetData's
// second argument is the vendor control's own opaque setting; it is kept and not read.
using System.Windows.Forms;

namespace ValdaLor.Controls
{
    public class EasyMultiColumnComboBox : ComboBox
    {
        public class Row
        {
            public string Value { get; set; }
            public string[] Cells { get; set; }

            public override string ToString()
            {
                return string.Join("  ", Cells, 1, Cells.Length - 1);
            }
        }

        public string[] Headers { get; private set; }
        public string[] Options { get; private set; }

        public EasyMultiColumnComboBox()
        {
            AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            AutoCompleteSource = AutoCompleteSource.ListItems;
        }

        public new Row SelectedItem
        {
            get { return (Row)base.SelectedItem; }
            set { base.SelectedItem = value; }
        }

        public void SetData(string[] headers, string[] options, string[,] rows)
        {
            Headers = headers;
            Options = options;
            Items.Clear();
            for (int i = 0; i < rows.GetLength(0); i++)
            {
                string[] cells = new string[rows.GetLength(1)];
                for (int j = 0; j < cells.Length; j++)
                {
                    cells[j] = rows[i, j];
                }
                Items.Add(new Row { Value = cells[0], Cells = cells });
            }
        }
    }
}
