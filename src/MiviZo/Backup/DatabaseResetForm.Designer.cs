using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using App.Database;
using ValdaLor.Controls;

namespace MiviZo.Backup
{
    public class DatabaseResetForm : ValdaLor.Forms.LocalForm
    {
        public DatabaseResetForm()
        {
            InitializeComponent();
        }

        private void OnCreateUserBtnClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void DeleteData()
        {
            ValdaLor.Code.Utils.OpenConnection();

            DatabaseHelper.ExecuteCommand("DELETE FROM [users] WHERE id>1");
            Sport.InsertPartial(new Sport(1, "عام"));
            DatabaseHelper.ExecuteCommand("DELETE FROM [Banks]");
            DatabaseHelper.ExecuteCommand("DELETE FROM [AccessLevel]");
            DatabaseHelper.ExecuteCommand("DELETE FROM [Country]");
            DatabaseHelper.ExecuteCommand("DELETE FROM [City]");
            DatabaseHelper.ExecuteCommand("DELETE FROM [Party]");
            DatabaseHelper.ExecuteCommand("DELETE FROM [PersonGroup]");

            DatabaseHelper.MainConnection.Close();
        }

        private void DeleteAssociationData()
        {
            ValdaLor.Code.Utils.OpenConnection();

            DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(731638));
            DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(731682));
            DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(731724));
            DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(731774));
            DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(731824));
            DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(731876));
            DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(731928));
            DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(731976));
            Bank.InsertPartial(new Bank(0, "عمومي"));
            DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(732020));

            DatabaseHelper.MainConnection.Close();
        }

        private void DeleteAllData()
        {
            DeleteData();
            DeleteAssociationData();

            ValdaLor.Code.Utils.OpenConnection();

            DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(732184));
            DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(732228));
            DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(732280));
            DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(732328));
            DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(732406));
            DatabaseHelper.ExecuteCommand(Resources2.StringTable.Lookup(732454));
            PersonGroup.InsertPartial(new PersonGroup(1, "عمومی"));
            PersonGroup.InsertPartial(new PersonGroup(2, "دارای اعتبار"));
            DatabaseHelper.ExecuteCommand("DELETE FROM [DiscountType]");
            CostType.InsertPartial(new CostType(1, "عمومی"));
            DatabaseHelper.ExecuteCommand("DELETE FROM [PaymentType]");
            ServiceType.InsertPartial(new ServiceType(1, "اشتراک"));
            ServiceType.InsertPartial(new ServiceType(2, "دوره"));
            DatabaseHelper.ExecuteCommand("DELETE FROM [TranType]");

            DatabaseHelper.MainConnection.Close();
        }

        private void btnDeleteSubs_Click(object sender, EventArgs e)
        {
            if (
                MessageBoxFa.Show(
                    "همة اسامي در سيستم از بين خواهند رفت و عملکرد مربوط به آنها ديگر قابل مشاهده نيست\n \n" +
                    "آيا مي خواهيد حذف کنيد؟",
                    "حذف همة اسامي",
                    MessageBoxFaButtons.YesNo,
                    MessageBoxFaIcon.Question) == MBFDialogResult.Yes)
            {
                DatabaseHelper.CreateBackup(DatabaseHelper.BackupFolderKind.BeforeDeleteMembers);

                DeleteAllData();

                ValdaLor.Code.Utils.DeletePersonPics();

                MessageBoxFa.Show("همة اسامي حذف شدند", "");

                try
                {
                    DatabaseHelper.GetUpdaterStatus();
                }
                catch { }

                ValdaLor.Code.Utils.RestartApp();
            }
        }

        private void btnStartAmateur_Click(object sender, EventArgs e)
        {
            if (
                MessageBoxFa.Show(
                    "محيط برنامه ريست مي شود و همة اطلاعات به جز اطلاعات مربوط به تنظيمات، از بين خواهند رفت \n \r" +
                    "آيا مي خواهيد شروع کنيد؟",
                    "شروع جديد",
                    MessageBoxFaButtons.YesNo,
                    MessageBoxFaIcon.Question) == MBFDialogResult.Yes)
            {
                DatabaseHelper.CreateBackup(DatabaseHelper.BackupFolderKind.BeforeAmateurReset);

                DeleteData();
                DeleteAssociationData();

                MessageBoxFa.Show("محيط برنامه ريست شد", "بازسازي", MessageBoxFaButtons.OK,
                                  MessageBoxFaIcon.Information);

                try
                {
                    DatabaseHelper.GetUpdaterStatus();
                }
                catch { }

                ValdaLor.Code.Utils.RestartApp();
            }
        }

        private void btnStartTotal_Click(object sender, EventArgs e)
        {
            if (
                MessageBoxFa.Show(
                    "محيط برنامه ريست مي شود و همة اطلاعات به جز اطلاعات مربوط به تنظيمات، از بين خواهند رفت \n" +
                    "همچنين تصاوير ثبت شده به عنوان عکس پروفايل توانايي نيز حذف خواهند شد\n \n" +
                    "آيا مي خواهيد شروع کنيد؟",
                    "شروع جديد",
                    MessageBoxFaButtons.YesNo,
                    MessageBoxFaIcon.Question) == MBFDialogResult.Yes)
            {
                DatabaseHelper.CreateBackup(DatabaseHelper.BackupFolderKind.BeforeFullReset);

                DeleteData();
                DeleteAssociationData();

                ValdaLor.Code.Utils.DeletePersonPics();

                MessageBoxFa.Show("محيط برنامه ريست شد", "بازسازي", MessageBoxFaButtons.OK,
                                  MessageBoxFaIcon.Information);

                ValdaLor.Code.Utils.RestartApp();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof (DatabaseResetForm));
            this.btnClose = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.btnStartTotal = new System.Windows.Forms.Button();
            this.btnResetContacts = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.Label();
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnStartAmateur = new System.Windows.Forms.Button();
            this.lblWarning = new System.Windows.Forms.Label();
            this.lblHeader = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(487, 326);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 9;
            this.btnClose.Text = "بستن";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.OnCreateUserBtnClick);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblHeader);
            this.groupBox1.Controls.Add(this.groupBox4);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.btnStartTotal);
            this.groupBox1.Controls.Add(this.btnResetContacts);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.lblMessage);
            this.groupBox1.Controls.Add(this.btnStartAmateur);
            this.groupBox1.Controls.Add(this.lblWarning);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(548, 308);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "شروع مجدد";
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right)));
            this.groupBox4.BackColor = System.Drawing.Color.Silver;
            this.groupBox4.Location = new System.Drawing.Point(7, 151);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(536, 3);
            this.groupBox4.TabIndex = 20;
            this.groupBox4.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label8
            // 
            this.label8.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right)));
            this.label8.Font = new System.Drawing.Font("B Yekan", 9F, System.Drawing.FontStyle.Regular,
                                                       System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.label8.Location = new System.Drawing.Point(13, 72);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(334, 36);
            this.label8.TabIndex = 19;
            this.label8.Text = "تنها اطلاعات مربوط به عضو درنظر گرفته مي شود. سابقة ورود و خروج و بليط روزانه ند" +
                               "اشته و محاسبة اشتراک فعال نخواهد شد";
            this.label8.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btnStartTotal
            // 
            this.btnStartTotal.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnStartTotal.Location = new System.Drawing.Point(360, 72);
            this.btnStartTotal.Name = "btnStartTotal";
            this.btnStartTotal.Size = new System.Drawing.Size(180, 70);
            this.btnStartTotal.TabIndex = 1;
            this.btnStartTotal.Text = "شروع تمام عيار";
            this.btnStartTotal.UseVisualStyleBackColor = true;
            this.btnStartTotal.Click += new System.EventHandler(this.btnStartTotal_Click);
            // 
            // btnResetContacts
            // 
            this.btnResetContacts.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnResetContacts.Location = new System.Drawing.Point(360, 240);
            this.btnResetContacts.Name = "btnResetContacts";
            this.btnResetContacts.Size = new System.Drawing.Size(180, 60);
            this.btnResetContacts.TabIndex = 16;
            this.btnResetContacts.Text = "حذف همه اسامی";
            this.btnResetContacts.UseVisualStyleBackColor = true;
            this.btnResetContacts.Click += new System.EventHandler(this.btnDeleteSubs_Click);
            // 
            // label10
            // 
            this.label10.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right)));
            this.label10.Font = new System.Drawing.Font("B Yekan", 9F, System.Drawing.FontStyle.Regular,
                                                        System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.label10.Location = new System.Drawing.Point(13, 240);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(328, 60);
            this.label10.TabIndex = 15;
            this.label10.Text = "در عملیات حذف همه اسامی از بین خواهند رفت. همچنین هرگونه عملکرد مربوط به تمامی " +
                                "اسامی از بین خواهد رفت.";
            this.label10.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right)));
            this.groupBox2.BackColor = System.Drawing.Color.Silver;
            this.groupBox2.Location = new System.Drawing.Point(7, 230);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(536, 3);
            this.groupBox2.TabIndex = 14;
            this.groupBox2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblMessage
            // 
            this.lblMessage.Font = new System.Drawing.Font("B Yekan", 9F, System.Drawing.FontStyle.Bold,
                                                           System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblMessage.ForeColor = System.Drawing.Color.DarkRed;
            this.lblMessage.Location = new System.Drawing.Point(6, 26);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(456, 22);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "هشدار";
            this.lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnStartAmateur
            // 
            this.btnStartAmateur.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnStartAmateur.Location = new System.Drawing.Point(360, 162);
            this.btnStartAmateur.Name = "btnStartAmateur";
            this.btnStartAmateur.Size = new System.Drawing.Size(180, 60);
            this.btnStartAmateur.TabIndex = 9;
            this.btnStartAmateur.Text = "شروع آماتوري";
            this.btnStartAmateur.UseVisualStyleBackColor = true;
            this.btnStartAmateur.Click += new System.EventHandler(this.btnStartAmateur_Click);
            // 
            // lblWarning
            // 
            this.lblWarning.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right)));
            this.lblWarning.Font = new System.Drawing.Font("B Yekan", 9F, System.Drawing.FontStyle.Regular,
                                                           System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblWarning.Location = new System.Drawing.Point(13, 162);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new System.Drawing.Size(331, 60);
            this.lblWarning.TabIndex = 0;
            this.lblWarning.Text = "کليه اطلاعات مشتريان و تجهيزات از بين خواهند رفت. همچنين سابقه عملکردها و گزارشا" +
                                   "ت نيز ديگر قابل مشاهده نيستند";
            this.lblWarning.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblHeader
            // 
            this.lblHeader.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right)));
            this.lblHeader.Font = new System.Drawing.Font("B Yekan", 9F, System.Drawing.FontStyle.Regular,
                                                          System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblHeader.ForeColor = Color.FromArgb(192, 0, 0);
            this.lblHeader.Location = new System.Drawing.Point(37, 106);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(310, 36);
            this.lblHeader.TabIndex = 21;
            this.lblHeader.Text = "در صورت تمايل به بازسازي برنامه يکي از گزينه هاي زير را انتخاب نماييد و سپس روي" +
                                  " کليد مربوطه کليک کنيد";
            this.lblHeader.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // DatabaseResetForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(574, 361);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((Icon) (resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(590, 400);
            this.Name = "DatabaseResetForm";
            this.Text = "بازسازي";
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblWarning;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Label groupBox2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label groupBox4;
        private System.Windows.Forms.Button btnStartTotal;
        private System.Windows.Forms.Button btnResetContacts;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btnStartAmateur;
        private System.Windows.Forms.Label lblHeader;
    }
}
