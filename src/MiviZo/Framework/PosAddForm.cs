/*
 * Holds one Pos object. The constructor loads or creates it and selects the lists from its 1-based
 * numbers, Fill copies the controls back, and save checks the name before writing. The test button
 * fills a copy instead, so testing never changes the held terminal, subscribes ShowResult to that
 * copy and sends the test. ShowResult moves the answer onto the UI thread. InitializeComponent
 * runs first because the constructor selects items in the lists it fills.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ValdaLor.Classes;
using ValdaLor.Controls;
using ValdaLor.Forms;

namespace MiviZo.Framework
{
    /// <summary>
    /// Adds a card terminal row (id 0) or edits one (id given): its name, method, device,
    /// connection and terminal number; the test button tries the connection the form holds.
    /// </summary>
    public class PosAddForm : LocalForm
    {
        private readonly Pos pos;
        private readonly TextBox txtName = new TextBox { Name = "txtName" };
        private readonly ComboBox cmbMethod = new ComboBox { Name = "cmbMethod", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox cmbDevice = new ComboBox { Name = "cmbDevice", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox cmbConType = new ComboBox { Name = "cmbConType", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TextBox txtIP = new TextBox { Name = "txtIP" };
        private readonly TextBox txtCom = new TextBox { Name = "txtCom" };
        private readonly TextBox txtTerminal = new TextBox { Name = "txtTerminal" };
        private readonly Button btnSave = new Button { Name = "btnSave", Text = "ذخیره" };
        private readonly Button btnTest = new Button { Name = "btnTest", Text = "تست اتصال" };
        private readonly Button btnCancel = new Button { Name = "btnCancel", Text = "انصراف", DialogResult = DialogResult.Cancel };

        public PosAddForm(int id)
        {
            InitializeComponent();
            // A new terminal is active; Update leaves the state of an edited one as it is.
            pos = id > 0 ? Pos.Get(id) : new Pos { Status = true };
            txtName.Text = pos.Name;
            // Number N selects index N - 1, and 0 or less gives index 0, so a new terminal with
            // MethodID 0 shows the first method. The device list is indexed the same way, while
            // Fill maps back through PosDeviceList's IDs; the two agree when those IDs run 1, 2, 3
            // in list order.
            cmbMethod.SelectedIndex = Math.Max(pos.MethodID - 1, 0);
            cmbDevice.SelectedIndex = Math.Max(pos.DeviceID - 1, 0);
            cmbConType.SelectedIndex = Math.Max(pos.ConType - 1, 0);
            txtIP.Text = pos.IP;
            txtCom.Text = pos.Com;
            txtTerminal.Text = pos.Terminal;
        }

        /// <summary>
        /// Copies what the form holds into the terminal; the lists are 1-based as Pos numbers them.
        /// </summary>
        private void Fill(Pos item)
        {
            item.Name = txtName.Text;
            item.MethodID = cmbMethod.SelectedIndex + 1;
            // The device is stored as the list entry's ID, not as index + 1 like the method and
            // connection type.
            item.DeviceID = Pos.PosDeviceList[cmbDevice.SelectedIndex].ID;
            // The connection names come from EnumConnectionType in declaration order, stored as
            // index + 1.
            item.ConType = cmbConType.SelectedIndex + 1;
            item.IP = txtIP.Text;
            item.Com = txtCom.Text;
            item.Terminal = txtTerminal.Text;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (txtName.Text.Trim() == "")
            {
                MessageBoxFa.Show("نام کارتخوان را وارد کنید", "خطا", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return;
            }
            if (Pos.CheckDuplicate(pos.ID, txtName.Text))
            {
                MessageBoxFa.Show("کارتخوانی با این نام ثبت شده است", "خطا", MessageBoxFaButtons.OK, MessageBoxFaIcon.Error);
                return;
            }
            // Fill runs only after both checks pass, so a refused save leaves the held terminal as
            // loaded.
            Fill(pos);
            if (pos.ID > 0)
            {
                Pos.Update(pos);
            }
            else
            {
                // Insert returns the new id, which is kept on the terminal.
                pos.ID = Pos.Insert(pos);
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// A negative price is Pos's connection test; its answer comes back through ResultReceived,
        /// often from a worker thread.
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            // The copy is filled from the controls, so the test uses unsaved edits without
            // touching the held terminal.
            Pos test = Pos.CreateCopy(pos);
            Fill(test);
            // Only the copy is subscribed; its answer can arrive after the form has closed, which
            // ShowResult checks for.
            test.ResultReceived += ShowResult;
            test.PosSend(-1);
        }

        private void ShowResult(string res)
        {
            // An answer that arrives after the form has been closed is dropped.
            if (IsDisposed)
            {
                return;
            }
            if (InvokeRequired)
            {
                // BeginInvoke queues the call without blocking the worker thread. ShowResult then
                // runs again on the UI thread, where InvokeRequired is false.
                BeginInvoke(new Pos.ResultReceivedHandler(ShowResult), res);
                return;
            }
            MessageBoxFa.Show(res, "تست اتصال", MessageBoxFaButtons.OK, MessageBoxFaIcon.Information);
        }

        /// <summary>
        /// Each caption goes in column 0 and its box spans columns 1 and 2, leaving the last row
        /// for the save, test and cancel buttons, one per column.
        /// </summary>
        private void InitializeComponent()
        {
            cmbMethod.Items.AddRange(Pos.MethodList);
            cmbDevice.Items.AddRange(Pos.PosDeviceList.Select(d => d.Name).ToArray());
            cmbConType.Items.AddRange(Enum.GetNames(typeof(EnumConnectionType)));
            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, Padding = new Padding(8) };
            string[] captions = { "نام", "طریقه عملیات", "کارتخوان", "نوع اتصال", "آدرس (IP:پورت)", "پورت سریال", "شماره ترمینال" };
            Control[] boxes = { txtName, cmbMethod, cmbDevice, cmbConType, txtIP, txtCom, txtTerminal };
            for (int i = 0; i < boxes.Length; i++)
            {
                table.Controls.Add(new Label { Text = captions[i], AutoSize = true, Anchor = AnchorStyles.Right }, 0, i);
                boxes[i].Width = 200;
                table.Controls.Add(boxes[i], 1, i);
                table.SetColumnSpan(boxes[i], 2);
            }
            table.Controls.Add(btnSave, 0, boxes.Length);
            table.Controls.Add(btnTest, 1, boxes.Length);
            table.Controls.Add(btnCancel, 2, boxes.Length);
            btnSave.Click += btnSave_Click;
            btnTest.Click += btnTest_Click;
            Controls.Add(table);
            AcceptButton = btnSave;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(380, 250);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Name = "PosAddForm";
            Text = "کارتخوان";
        }
    }
}
