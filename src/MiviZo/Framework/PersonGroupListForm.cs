/*
 * Lists all person groups with no filter, and registers the factory, editor, delete check and
 * delete with the base list form. A new group starts with id 0 and an empty name. The delete check
 * gives the refusal text unless PersonGroup.CanDelete answers OK. Edit requires a unique,
 * non-blank name and then inserts or updates by ID.
 */
using System;
using System.Windows.Forms;
using ValdaLor.Classes;
using ValdaLor.Forms;

namespace MiviZo.Framework
{
    /// <summary>
    /// The groups members belong to: add, edit, and delete while no person is in the group.
    /// </summary>
    public class PersonGroupListForm : ListForm
    {
        public PersonGroupListForm()
        {
            Name = "PersonGroupListForm";
            Text = "گروه های اشخاص";
            AddEditButtons(() => new PersonGroup(0, ""), Edit, id => PersonGroup.CanDelete(id) == DeleteStates.OK ? "" : "این گروه دارای شخص است و قابل حذف نیست", PersonGroup.Delete);
            AddColumns("ID", "کد", "Name", "نام گروه");
            Init(this);
        }

        protected override void FillMethod()
        {
            ShowRows(PersonGroup.GetList());
        }

        private void Edit(PersonGroup item)
        {
            TextBox txtName = new TextBox { Name = "txtName", Text = item.Name };
            ShowEditDialog(item.ID > 0 ? "ویرایش گروه" : "گروه جدید", new[] { "نام گروه" }, new Control[] { txtName }, () =>
            {
                // Blank names are refused before the duplicate check runs; the stored name is
                // trimmed.
                if (txtName.Text.Trim() == "")
                    return Refuse("نام گروه را وارد کنید");
                if (PersonGroup.CheckDuplicate(item.ID, txtName.Text))
                    return Refuse("نام گروه تکراری است");
                item.Name = txtName.Text.Trim();
                if (item.ID > 0)
                    PersonGroup.Update(item);
                else
                    PersonGroup.Insert(item);
                return true;
            });
        }
    }
}
