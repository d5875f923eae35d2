using System.Data.OleDb;
using System.Windows.Forms;
using App.Database;
using ValdaLor.Classes;
using ValdaLor.Controls;

namespace ValdaLor.Forms
{
    /// <summary>
    /// The base of the program's forms: right to left, and the per-user access check the menus
    /// run before they open a form.
    /// </summary>
    public class LocalForm : Form
    {
        public LocalForm()
        {
            RightToLeft = RightToLeft.Yes;
            RightToLeftLayout = true;
        }

        /// <summary>
        /// Whether the current user may open the part whose access number is given: user 1 may
        /// open everything; anyone else is refused, with a message, a part that _User_Access
        /// denies them (AccessMenu not true).
        /// </summary>
        public bool Validation(string accessNumber)
        {
            if (User.CurrentUser.ID == 1)
            {
                return true;
            }
            bool opened = DatabaseHelper.EnsureConnectionOpen();
            OleDbCommand cmd = new OleDbCommand("select count(*) from _User_Access where AccessMenu <> true AND _UserID=@UserID AND AccessNumber=@AccessNumber", DatabaseHelper.MainConnection);
            cmd.Parameters.AddWithValue("@UserID", User.CurrentUser.ID);
            cmd.Parameters.AddWithValue("@AccessNumber", accessNumber);
            bool denied = (int)cmd.ExecuteScalar() > 0;
            DatabaseHelper.CloseIfOpened(opened);
            if (denied)
            {
                MessageBoxFa.Show("شما به این بخش دسترسی ندارید", "دسترسی", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
            }
            return !denied;
        }
    }
}
