/*
 * Lists every user with no filter, and registers the factory, editor, delete check and delete with
 * the base list form. User.GetHasError serves as the delete check. The default button passes the
 * selected user's id to User.SetDefault. Edit requires a unique user name and a non-blank
 * password, then inserts or updates by ID.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValdaLor.Classes;
using ValdaLor.Forms;

namespace MiviZo.Framework
{
    /// <summary>
    /// The program's users: add, edit, and delete but for the administrator and a user whose
    /// name the records carry.
    /// </summary>
    public class UserListForm : ListForm
    {
        public UserListForm()
        {
            Name = "UserListForm";
            Text = "کاربران";
            // A new user starts with an empty access list rather than null.
            AddEditButtons(() => new User { AccessList = new List<string>() }, Edit, User.GetHasError, id => User.Delete(id));
            AddColumns("ID", "کد", "Name", "نام کاربری", "FirstName", "نام", "LastName", "نام خانوادگی");
            // The button reads Selected<User>() when clicked, so it acts on the row selected at
            // that moment.
            AddButton("btnDefault", "پیش فرض", (s, e) => User.SetDefault(Selected<User>().ID), true);
            Init(this);
        }

        protected override void FillMethod()
        {
            ShowRows(User.GetList());
        }

        private void Edit(User item)
        {
            TextBox txtName = new TextBox { Name = "txtName", Text = item.Name };
            // The current password is loaded into the masked box, so saving without touching it
            // keeps the same password.
            TextBox txtPassword = new TextBox { Name = "txtPassword", Text = item.Password, UseSystemPasswordChar = true };
            TextBox txtFirstName = new TextBox { Name = "txtFirstName", Text = item.FirstName };
            TextBox txtLastName = new TextBox { Name = "txtLastName", Text = item.LastName };
            ShowEditDialog(item.ID > 0 ? "ویرایش کاربر" : "کاربر جدید", new[] { "نام کاربری", "رمز عبور", "نام", "نام خانوادگی" },
                new Control[] { txtName, txtPassword, txtFirstName, txtLastName }, () =>
            {
                if (txtName.Text.Trim() == "")
                    return Refuse("نام کاربری را وارد کنید");
                if (User.CheckDuplicate(item.ID, txtName.Text))
                    return Refuse("نام کاربری تکراری است");
                // The password check trims only for the test, so a password of spaces alone is
                // refused.
                if (txtPassword.Text.Trim() == "")
                    return Refuse("رمز عبور را وارد کنید");
                // Unlike the other editors, the four values are stored as typed, without trimming,
                // so " ali " keeps its spaces.
                item.Name = txtName.Text;
                item.Password = txtPassword.Text;
                item.FirstName = txtFirstName.Text;
                item.LastName = txtLastName.Text;
                // An ID above zero updates the user; otherwise the new user is inserted.
                if (item.ID > 0)
                    User.Update(item);
                else
                    User.Insert(item);
                return true;
            });
        }
    }
}
