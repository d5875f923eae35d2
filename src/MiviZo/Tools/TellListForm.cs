/*
 * A phone book of members filtered by group, where the mobile, telephone and address of the
 * selected member can be edited. The constructor wires the edit button, the key and double-click
 * handlers, the group combo and four columns before Init. FillMethod loads Person.GetList for the
 * combo's group. btnEdit_Click reloads the selected person from the database before editing.
 */
using System;
using System.Windows.Forms;
using ValdaLor.Forms;

namespace MiviZo.Tools
{
    /// <summary>
    /// The members' phone book: names with their mobile, telephone and address, by group; the
    /// numbers and address of one are edited here.
    /// </summary>
    public class TellListForm : ListForm
    {
        private readonly ToolStripComboBox cmbGroup;

        public TellListForm()
        {
            Name = "TellListForm";
            Text = "دفترچه تلفن";
            AddButton("btnEdit", "ویرایش", btnEdit_Click, true);
            KeyDown += (s, e) => CheckKeyDown(e);
            // Double-clicking a row runs the same edit as the button.
            listView1.DoubleClick += btnEdit_Click;
            cmbGroup = AddFilter("گروه", PersonGroup.GetList());
            AddColumns("Name", "نام و نام خانوادگی", "Mobile", "تلفن همراه", "Tel", "تلفن ثابت", "Address", "نشانی");
            Init(this);
        }

        protected override void FillMethod()
        {
            ShowRows(Person.GetList(IdOf(cmbGroup), "", null));
        }

        protected override void btnEdit_Click(object sender, EventArgs e)
        {
            // With no row selected, nothing happens.
            if (listView1.SelectedIndices.Count == 0)
            {
                return;
            }
            // Person.Get reloads the record, so the dialog and the update work on the stored
            // person rather than the listed row object.
            Person item = Person.Get(Selected<Person>().ID);
            TextBox txtMobile = new TextBox { Name = "txtMobile", Text = item.Mobile };
            TextBox txtTel = new TextBox { Name = "txtTel", Text = item.Tel };
            TextBox txtAddress = new TextBox { Name = "txtAddress", Text = item.Address };
            ShowEditDialog(item.Name, new[] { "تلفن همراه", "تلفن ثابت", "نشانی" }, new Control[] { txtMobile, txtTel, txtAddress }, () =>
            {
                // The three fields are not checked: they are trimmed and saved, and an empty box
                // saves an empty value.
                item.Mobile = txtMobile.Text.Trim();
                item.Tel = txtTel.Text.Trim();
                item.Address = txtAddress.Text.Trim();
                Person.Update(item);
                return true;
            });
        }
    }
}
