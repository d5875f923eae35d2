using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using ValdaLor.AnalogClock;
using ValdaLor.Forms;

namespace MiviZo
{
    public partial class MainForm : LocalForm
    {
        /// <summary>
        /// Builds every control with layout suspended, resuming only after all children are added.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(MainForm));
            trayIcon = new NotifyIcon(components);
            mdiTabStrip = new ValdaLor.MdiTabStrip.MdiTabStrip();
            gridMenu = new ContextMenuStrip(components);
            sortMenuItem = new ToolStripMenuItem();
            statusBar = new StatusStrip();
            dateStatusLabel = new ToolStripStatusLabel();
            timeStatusLabel = new ToolStripStatusLabel();
            holidayNoticeLabel = new ToolStripStatusLabel();
            userStatusLabel = new ToolStripStatusLabel();
            licenseStatusLabel = new ToolStripStatusLabel();
            holidayStatusLabel = new ToolStripStatusLabel();
            clockStatusLabel = new ToolStripStatusLabel();
            mainToolbar = new ToolStrip();
            clientsToolButton = new ToolStripButton();
            printToolButton = new ToolStripButton();
            ticketToolButton = new ToolStripButton();
            workToolButton = new ToolStripButton();
            gridToolButton = new ToolStripButton();
            servicesToolButton = new ToolStripButton();
            helpToolButton = new ToolStripButton();
            reportsToolButton = new ToolStripButton();
            backupToolButton = new ToolStripButton();
            activationToolButton = new ToolStripButton();
            menuStrip1 = new MenuStrip();
            fileMenu2 = new ToolStripMenuItem();
            recordsMenu = new ToolStripMenuItem();
            contactMenuItem = new ToolStripMenuItem();
            filterMenuItem = new ToolStripMenuItem();
            importMenuItem = new ToolStripMenuItem();
            printMenuItem = new ToolStripMenuItem();
            logoutMenuItem = new ToolStripMenuItem();
            historyMenuItem = new ToolStripMenuItem();
            logsMenuItem = new ToolStripMenuItem();
            groupMenuItem = new ToolStripMenuItem();
            adminMenuItem = new ToolStripMenuItem();
            emailMenuItem = new ToolStripMenuItem();
            copyMenuItem = new ToolStripMenuItem();
            clientsMenu = new ToolStripMenuItem();
            previewMenuItem = new ToolStripMenuItem();
            mailMenuItem = new ToolStripMenuItem();
            setupMenuItem = new ToolStripMenuItem();
            exportGridMenuItem = new ToolStripMenuItem();
            supportMenuItem = new ToolStripMenuItem();
            smsMenuItem = new ToolStripMenuItem();
            accountsMenu = new ToolStripMenuItem();
            staffMenu = new ToolStripMenuItem();
            paymentsMenu = new ToolStripMenuItem();
            scheduleMenu = new ToolStripMenuItem();
            diagnosticsMenuItem = new ToolStripMenuItem();
            colorsMenuItem = new ToolStripMenuItem();
            replaceMenuItem = new ToolStripMenuItem();
            selectAllMenuItem = new ToolStripMenuItem();
            dailyMenuItem = new ToolStripMenuItem();
            closeAllMenuItem = new ToolStripMenuItem();
            cascadeMenuItem = new ToolStripMenuItem();
            remindMenuItem = new ToolStripMenuItem();
            appointmentsMenu = new ToolStripMenuItem();
            billingMenu = new ToolStripMenuItem();
            stockMenu = new ToolStripMenuItem();
            userMenuItem = new ToolStripMenuItem();
            rolesMenuItem = new ToolStripMenuItem();
            updatesMenuItem = new ToolStripMenuItem();
            permissionsMenuItem = new ToolStripMenuItem();
            invoicesMenu = new ToolStripMenuItem();
            suppliersMenu = new ToolStripMenuItem();
            expensesMenu = new ToolStripMenuItem();
            remindersMenu = new ToolStripMenuItem();
            exitMenuItem = new ToolStripMenuItem();
            calendarMenu = new ToolStripMenuItem();
            auditMenuItem = new ToolStripMenuItem();
            columnsMenuItem = new ToolStripMenuItem();
            languageMenuItem = new ToolStripMenuItem();
            deleteMenuItem = new ToolStripMenuItem();
            refreshMenuItem = new ToolStripMenuItem();
            docsMenuItem = new ToolStripMenuItem();
            resetMenuItem = new ToolStripMenuItem();
            rightsMenuItem = new ToolStripMenuItem();
            undoMenuItem = new ToolStripMenuItem();
            redoMenuItem = new ToolStripMenuItem();
            promotionsMenu = new ToolStripMenuItem();
            discountsMenu = new ToolStripMenuItem();
            loyaltyMenu = new ToolStripMenuItem();
            tileMenuItem = new ToolStripMenuItem();
            notifyMenuItem = new ToolStripMenuItem();
            findMenuItem = new ToolStripMenuItem();
            shortcutsMenuItem = new ToolStripMenuItem();
            exportDataMenuItem = new ToolStripMenuItem();
            optionsMenu = new ToolStripMenuItem();
            backupMenuItem = new ToolStripMenuItem();
            helpMenu = new ToolStripMenuItem();
            aboutMenuItem = new ToolStripMenuItem();
            dataMenuItem = new ToolStripMenuItem();
            hashMenuItem = new ToolStripMenuItem();
            tipsMenuItem = new ToolStripMenuItem();
            maintenanceMenuItem = new ToolStripMenuItem();
            printGridMenuItem = new ToolStripMenuItem();
            notesMenu = new ToolStripMenuItem();
            messagesMenu = new ToolStripMenuItem();
            membershipMenu = new ToolStripMenuItem();
            licenseMenuItem = new ToolStripMenuItem();
            updateMenuItem = new ToolStripMenuItem();
            servicesMenu = new ToolStripMenuItem();
            reportsMenu = new ToolStripMenuItem();
            profileMenuItem = new ToolStripMenuItem();
            checkMenuItem = new ToolStripMenuItem();
            exportMenuItem = new ToolStripMenuItem();
            toolsMenu = new ToolStripMenuItem();
            letterMenuItem = new ToolStripMenuItem();
            templateMenuItem = new ToolStripMenuItem();
            developerMenuItem = new ToolStripMenuItem();
            fileMenu = new ToolStripMenuItem();
            mdiContextMenu = new ContextMenuStrip(components);
            openTrayMenuItem = new ToolStripMenuItem();
            closeTrayMenuItem = new ToolStripMenuItem();
            faxMenuItem = new ToolStripMenuItem();
            syncMenuItem = new ToolStripMenuItem();
            pasteMenuItem = new ToolStripMenuItem();
            restoreMenuItem = new ToolStripMenuItem();
            archiveMenuItem = new ToolStripMenuItem();
            purgeMenuItem = new ToolStripMenuItem();
            sqlMenuItem = new ToolStripMenuItem();
            analogClock = new Clock();
            ((ISupportInitialize)mdiTabStrip).BeginInit();
            gridMenu.SuspendLayout();
            statusBar.SuspendLayout();
            mainToolbar.SuspendLayout();
            menuStrip1.SuspendLayout();
            mdiContextMenu.SuspendLayout();
            SuspendLayout();
            // 
            // trayIcon
            // 
            trayIcon.Icon = (Icon)resources.GetObject(Resources2.StringTable.Lookup(-428451128 ^ -427825442));
            trayIcon.Text = Resources2.StringTable.Lookup(-259600274 << 6 ^ 565232500);
            trayIcon.Visible = true;
            // 
            // mdiTabStrip
            // 
            mdiTabStrip.ActiveTabFont = new Font(Resources2.StringTable.Lookup(~1792198824 ^ -1792197871), 8f);
            mdiTabStrip.AllowDrop = true;
            mdiTabStrip.ContextMenuStrip = gridMenu;
            mdiTabStrip.Dock = DockStyle.Top;
            mdiTabStrip.InactiveTabFont = new Font(Resources2.StringTable.Lookup(~-1800558093 ^ 1800559178), 8f);
            mdiTabStrip.Location = new Point(0, 93);
            mdiTabStrip.MdiNewTabImage = null;
            mdiTabStrip.MdiWindowState = ValdaLor.MdiTabStrip.MdiChildWindowState.Maximized;
            mdiTabStrip.MinimumSize = new Size(50, 33);
            mdiTabStrip.MouseOverTabFont = new Font(Resources2.StringTable.Lookup(964503126 ^ 964504080), 8f);
            mdiTabStrip.Name = Resources2.StringTable.Lookup(-1726218022 ^ -1726628640);
            mdiTabStrip.NewTabToolTipText = Resources2.StringTable.Lookup(1876124041 ^ 1876614623);
            mdiTabStrip.Padding = new Padding(5, 3, 20, 5);
            mdiTabStrip.Size = new Size(984, 35);
            mdiTabStrip.TabIndex = 9;
            mdiTabStrip.Text = Resources2.StringTable.Lookup(1712808650 ^ 1713299184);
            mdiTabStrip.Visible = false;
            mdiTabStrip.MdiTabAdded += new ValdaLor.MdiTabStrip.MdiTabStrip.MdiTabAddedEventHandler(OnMdiTabAdded);
            mdiTabStrip.MdiTabRemoved += new ValdaLor.MdiTabStrip.MdiTabStrip.MdiTabRemovedEventHandler(OnMdiTabRemoved);
            // 
            // gridMenu
            // 
            gridMenu.Font = new Font(Resources2.StringTable.Lookup(-430918399 ^ 750405468 ^ -890569189), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            gridMenu.Items.AddRange(new ToolStripItem[] { sortMenuItem });
            gridMenu.Name = Resources2.StringTable.Lookup(503590604 ^ 591637966 ^ 1028538218);
            gridMenu.RightToLeft = RightToLeft.Yes;
            gridMenu.Size = new Size(175, 26);
            // 
            // sortMenuItem
            // 
            sortMenuItem.Image = Properties.Resources.Cancel_16;
            sortMenuItem.Name = Resources2.StringTable.Lookup(unchecked(1318971171 + -2029881534) ^ -710286613);
            sortMenuItem.Size = new Size(174, 22);
            sortMenuItem.Tag = Resources2.StringTable.Lookup(-349265428 >> 1 ^ -174645324);
            sortMenuItem.Text = Resources2.StringTable.Lookup(-1446505253 ^ -1446926229);
            sortMenuItem.Click += new EventHandler(CloseAllChildren);
            // 
            // statusBar
            // 
            statusBar.Font = new Font(Resources2.StringTable.Lookup(1508667372 ^ 1508664234), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            statusBar.Items.AddRange(new ToolStripItem[] { dateStatusLabel, timeStatusLabel, holidayNoticeLabel, userStatusLabel, licenseStatusLabel, holidayStatusLabel, clockStatusLabel });
            statusBar.Location = new Point(0, 589);
            statusBar.Name = Resources2.StringTable.Lookup(-1060325396 ^ -1060332066);
            statusBar.Size = new Size(984, 22);
            statusBar.TabIndex = 5;
            statusBar.Text = Resources2.StringTable.Lookup(746483386 ^ 746472584);
            // 
            // dateStatusLabel
            // 
            dateStatusLabel.Name = Resources2.StringTable.Lookup(1360857649 ^ 1360312041);
            dateStatusLabel.Size = new Size(38, 17);
            dateStatusLabel.Text = Resources2.StringTable.Lookup(-438520386 ^ -439023294);
            // 
            // timeStatusLabel
            // 
            timeStatusLabel.Name = Resources2.StringTable.Lookup(unchecked(1318971171 + -2029881534) ^ -710286485);
            timeStatusLabel.Size = new Size(12, 17);
            timeStatusLabel.Text = Resources2.StringTable.Lookup(-455842963 ^ -455785983);
            // 
            // holidayNoticeLabel
            // 
            holidayNoticeLabel.Name = Resources2.StringTable.Lookup(-1111394284 ^ -1110914306);
            holidayNoticeLabel.Size = new Size(83, 17);
            holidayNoticeLabel.Text = Resources2.StringTable.Lookup(-381975925 >> 4 ^ -23460602);
            holidayNoticeLabel.Visible = false;
            // 
            // userStatusLabel
            // 
            userStatusLabel.Name = Resources2.StringTable.Lookup(1511300783 ^ 1511859171);
            userStatusLabel.Size = new Size(37, 17);
            userStatusLabel.Text = Resources2.StringTable.Lookup(unchecked(-133059626 + -240835125) ^ -373332595);
            // 
            // licenseStatusLabel
            // 
            licenseStatusLabel.ForeColor = Color.Red;
            licenseStatusLabel.Name = Resources2.StringTable.Lookup(unchecked(1318971171 + -2029881534) ^ -710286581);
            licenseStatusLabel.Size = new Size(0, 17);
            // 
            // holidayStatusLabel
            // 
            holidayStatusLabel.Name = Resources2.StringTable.Lookup(unchecked(-133059626 + -240835125) ^ -373330891);
            holidayStatusLabel.Size = new Size(866, 17);
            holidayStatusLabel.Spring = true;
            holidayStatusLabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // clockStatusLabel
            // 
            clockStatusLabel.Image = Properties.Resources.up_1_16;
            clockStatusLabel.Name = Resources2.StringTable.Lookup(1807523496 ^ 1807033108);
            clockStatusLabel.Size = new Size(16, 17);
            clockStatusLabel.Click += new EventHandler(ToggleClock);
            // 
            // mainToolbar
            // 
            mainToolbar.Font = new Font(Resources2.StringTable.Lookup(162344199 ^ 162341185), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            mainToolbar.ImageScalingSize = new Size(96, 48);
            mainToolbar.Items.AddRange(new ToolStripItem[] { clientsToolButton, printToolButton, ticketToolButton, workToolButton, gridToolButton, servicesToolButton, helpToolButton, reportsToolButton, backupToolButton, activationToolButton });
            mainToolbar.Location = new Point(0, 24);
            mainToolbar.Name = Resources2.StringTable.Lookup(1797080488 ^ 1797074780);
            mainToolbar.Size = new Size(984, 69);
            mainToolbar.TabIndex = 3;
            mainToolbar.Text = Resources2.StringTable.Lookup(691493367 ^ 691483395);
            // 
            // clientsToolButton
            // 
            clientsToolButton.Image = Properties.Resources.Person_48;
            clientsToolButton.ImageScaling = ToolStripItemImageScaling.None;
            clientsToolButton.ImageTransparentColor = Color.Magenta;
            clientsToolButton.Name = Resources2.StringTable.Lookup(unchecked(-(1200136604)) ^ -1199643724);
            clientsToolButton.Size = new Size(52, 66);
            clientsToolButton.Tag = Resources2.StringTable.Lookup(-1359667473 ^ -350270671 ^ 1172564010);
            clientsToolButton.Text = Resources2.StringTable.Lookup(-846484689 ^ -846693825);
            clientsToolButton.TextImageRelation = TextImageRelation.ImageAboveText;
            clientsToolButton.Click += new EventHandler(ShowPersonList);
            // 
            // printToolButton
            // 
            printToolButton.Image = Properties.Resources.Sans_48;
            printToolButton.ImageScaling = ToolStripItemImageScaling.None;
            printToolButton.ImageTransparentColor = Color.Magenta;
            printToolButton.Name = Resources2.StringTable.Lookup(-1720270940 << 5 ^ 786319742);
            printToolButton.Size = new Size(57, 66);
            printToolButton.Tag = Resources2.StringTable.Lookup(-191023619 ^ -1115841486 ^ 1240012781);
            printToolButton.Text = Resources2.StringTable.Lookup(-1111394284 ^ -1111316004);
            printToolButton.TextImageRelation = TextImageRelation.ImageAboveText;
            printToolButton.Click += new EventHandler(ShowClassList);
            // 
            // ticketToolButton
            // 
            ticketToolButton.Image = Properties.Resources.Sans_48;
            ticketToolButton.ImageScaling = ToolStripItemImageScaling.None;
            ticketToolButton.ImageTransparentColor = Color.Magenta;
            ticketToolButton.Name = Resources2.StringTable.Lookup(961115649 ^ 960546861);
            ticketToolButton.Size = new Size(94, 66);
            ticketToolButton.Tag = Resources2.StringTable.Lookup(1924645028 << 4 ^ 729134104);
            ticketToolButton.Text = Resources2.StringTable.Lookup(unchecked(-133059626 + -240835125) ^ -374013139);
            ticketToolButton.TextImageRelation = TextImageRelation.ImageAboveText;
            ticketToolButton.Click += new EventHandler(ShowPersonClassList);
            // 
            // workToolButton
            // 
            workToolButton.Image = Properties.Resources.Time_48;
            workToolButton.ImageScaling = ToolStripItemImageScaling.None;
            workToolButton.ImageTransparentColor = Color.Magenta;
            workToolButton.Name = Resources2.StringTable.Lookup(unchecked(-(-585647274)) ^ 585235144);
            workToolButton.Size = new Size(69, 66);
            workToolButton.Tag = Resources2.StringTable.Lookup(-259600274 << 6 ^ 566076674);
            workToolButton.Text = Resources2.StringTable.Lookup(-11866580 ^ -11971314);
            workToolButton.TextImageRelation = TextImageRelation.ImageAboveText;
            workToolButton.Click += new EventHandler(ShowWorkList);
            // 
            // gridToolButton
            // 
            gridToolButton.Image = Properties.Resources.Time_48;
            gridToolButton.ImageScaling = ToolStripItemImageScaling.None;
            gridToolButton.ImageTransparentColor = Color.Magenta;
            gridToolButton.Name = Resources2.StringTable.Lookup(unchecked(-(857769538)) ^ -858339534);
            gridToolButton.Size = new Size(100, 66);
            gridToolButton.Tag = Resources2.StringTable.Lookup(1981910893 ^ -457746420 ^ -1835046443);
            gridToolButton.Text = Resources2.StringTable.Lookup(-1593856187 << 2 ^ -2080963670);
            gridToolButton.TextImageRelation = TextImageRelation.ImageAboveText;
            gridToolButton.ToolTipText = Resources2.StringTable.Lookup(unchecked(-697939460 + 2087301265) ^ 1388725299);
            gridToolButton.Click += new EventHandler(ShowWorkDetailList);
            // 
            // servicesToolButton
            // 
            servicesToolButton.Image = Properties.Resources.Services_48;
            servicesToolButton.ImageScaling = ToolStripItemImageScaling.None;
            servicesToolButton.ImageTransparentColor = Color.Magenta;
            servicesToolButton.Name = Resources2.StringTable.Lookup(1797080488 ^ 1796537162);
            servicesToolButton.Size = new Size(52, 66);
            servicesToolButton.Tag = Resources2.StringTable.Lookup(374314569 ^ 373696833);
            servicesToolButton.Text = Resources2.StringTable.Lookup(unchecked(1027838609 - -1261341635) ^ -2005818312);
            servicesToolButton.TextImageRelation = TextImageRelation.ImageAboveText;
            servicesToolButton.Click += new EventHandler(ShowServiceList);
            // 
            // helpToolButton
            // 
            helpToolButton.Image = Properties.Resources.ReportDown_48;
            helpToolButton.ImageScaling = ToolStripItemImageScaling.None;
            helpToolButton.ImageTransparentColor = Color.Magenta;
            helpToolButton.Name = Resources2.StringTable.Lookup(1275228544 << 4 ^ -1070684398);
            helpToolButton.Size = new Size(97, 66);
            helpToolButton.Tag = Resources2.StringTable.Lookup(1681624609 ^ 1681011045);
            helpToolButton.Text = Resources2.StringTable.Lookup(unchecked(927664226 + -768301629) ^ 159152201);
            helpToolButton.TextImageRelation = TextImageRelation.ImageAboveText;
            helpToolButton.Click += new EventHandler(OpenReceiveReport);
            // 
            // reportsToolButton
            // 
            reportsToolButton.Image = Properties.Resources.Report_48;
            reportsToolButton.ImageScaling = ToolStripItemImageScaling.None;
            reportsToolButton.ImageTransparentColor = Color.Magenta;
            reportsToolButton.Name = Resources2.StringTable.Lookup(1508667372 ^ 1508233378);
            reportsToolButton.Size = new Size(95, 66);
            reportsToolButton.Tag = Resources2.StringTable.Lookup(691493367 ^ 691988123);
            reportsToolButton.Text = Resources2.StringTable.Lookup(-933272259 << 3 ^ 1123610800);
            reportsToolButton.TextImageRelation = TextImageRelation.ImageAboveText;
            reportsToolButton.Click += new EventHandler(ShowReportList);
            // 
            // backupToolButton
            // 
            backupToolButton.Image = Properties.Resources.Database_48;
            backupToolButton.ImageScaling = ToolStripItemImageScaling.None;
            backupToolButton.ImageTransparentColor = Color.Magenta;
            backupToolButton.Name = Resources2.StringTable.Lookup(1783396402 ^ 1782957898);
            backupToolButton.Size = new Size(76, 66);
            backupToolButton.Tag = Resources2.StringTable.Lookup(1552689959 ^ 1552258237);
            backupToolButton.Text = Resources2.StringTable.Lookup(unchecked(2110446498 + 1761194998) ^ -422760388);
            backupToolButton.TextImageRelation = TextImageRelation.ImageAboveText;
            backupToolButton.Click += new EventHandler(ShowBackupForm);
            // 
            // activationToolButton
            // 
            activationToolButton.Image = Properties.Resources.Pay_48;
            activationToolButton.ImageScaling = ToolStripItemImageScaling.None;
            activationToolButton.ImageTransparentColor = Color.Magenta;
            activationToolButton.Name = Resources2.StringTable.Lookup(1783396402 ^ 1782958066);
            activationToolButton.Size = new Size(86, 66);
            activationToolButton.Tag = Resources2.StringTable.Lookup(-1737614412 ^ -1738038168);
            activationToolButton.Text = Resources2.StringTable.Lookup(-191023619 ^ -1115841486 ^ 1240012329);
            activationToolButton.TextImageRelation = TextImageRelation.ImageAboveText;
            activationToolButton.Click += new EventHandler(ShowExtensionActivation);
            // 
            // menuStrip1
            // 
            menuStrip1.Font = new Font(Resources2.StringTable.Lookup(-1446505253 ^ -1446504291), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            menuStrip1.Items.AddRange(new ToolStripItem[] { fileMenu2, previewMenuItem, accountsMenu, dailyMenuItem, appointmentsMenu, invoicesMenu, undoMenuItem, promotionsMenu, optionsMenu, notesMenu, servicesMenu, letterMenuItem, templateMenuItem, developerMenuItem, fileMenu });
            menuStrip1.Location = new Point(0, 0);
            menuStrip1.Name = Resources2.StringTable.Lookup(1327501961 ^ 1328140941);
            menuStrip1.Size = new Size(984, 24);
            menuStrip1.TabIndex = 1;
            menuStrip1.Text = Resources2.StringTable.Lookup(-11866580 ^ -12374488);
            // 
            // fileMenu2
            // 
            fileMenu2.DropDownItems.AddRange(new ToolStripItem[] { recordsMenu, contactMenuItem, filterMenuItem, importMenuItem, printMenuItem, logoutMenuItem, historyMenuItem, logsMenuItem, groupMenuItem, adminMenuItem, emailMenuItem, copyMenuItem, clientsMenu });
            fileMenu2.Name = Resources2.StringTable.Lookup(-929966925 ^ -929557329);
            fileMenu2.Size = new Size(50, 20);
            fileMenu2.Text = Resources2.StringTable.Lookup(1205282887 << 6 ^ -171716100);
            // 
            // recordsMenu
            // 
            recordsMenu.Image = Properties.Resources.Person_16;
            recordsMenu.Name = Resources2.StringTable.Lookup(unchecked(-(857769538)) ^ -858342926);
            recordsMenu.ShortcutKeys = Keys.F2;
            recordsMenu.Size = new Size(180, 22);
            recordsMenu.Text = Resources2.StringTable.Lookup(2039091161 ^ 2038681535);
            recordsMenu.Click += new EventHandler(ShowPersonList);
            // 
            // contactMenuItem
            // 
            contactMenuItem.Image = Properties.Resources.Coach_16;
            contactMenuItem.Name = Resources2.StringTable.Lookup(-197545311 ^ -198151461);
            contactMenuItem.Size = new Size(180, 22);
            contactMenuItem.Text = Resources2.StringTable.Lookup(1924645028 << 4 ^ 729139924);
            contactMenuItem.Click += new EventHandler(ShowCoachList);
            // 
            // filterMenuItem
            // 
            filterMenuItem.Name = Resources2.StringTable.Lookup(1810673738 ^ 1810198752);
            filterMenuItem.Size = new Size(180, 22);
            filterMenuItem.Text = Resources2.StringTable.Lookup(unchecked(834309398 + 624135758) ^ 1458035626);
            filterMenuItem.Click += new EventHandler(ShowPersonGroupList);
            // 
            // importMenuItem
            // 
            importMenuItem.Image = Properties.Resources.Sport_16;
            importMenuItem.Name = Resources2.StringTable.Lookup(-438520386 ^ -438995630);
            importMenuItem.Size = new Size(180, 22);
            importMenuItem.Text = Resources2.StringTable.Lookup(-1196863316 >> 6 ^ -18127802);
            importMenuItem.Click += new EventHandler(ShowSportList);
            // 
            // printMenuItem
            // 
            printMenuItem.Image = Properties.Resources.Sans_16;
            printMenuItem.Name = Resources2.StringTable.Lookup(-1593856187 << 2 ^ -2080932802);
            printMenuItem.ShortcutKeys = Keys.F3;
            printMenuItem.Size = new Size(180, 22);
            printMenuItem.Text = Resources2.StringTable.Lookup(158355826 ^ 158961718);
            printMenuItem.Click += new EventHandler(ShowClassList);
            // 
            // logoutMenuItem
            // 
            logoutMenuItem.Image = Properties.Resources.Bank_16;
            logoutMenuItem.Name = Resources2.StringTable.Lookup(1797080488 ^ 1796506868);
            logoutMenuItem.Size = new Size(180, 22);
            logoutMenuItem.Text = Resources2.StringTable.Lookup(unchecked(927664226 + -768301629) ^ 158756695);
            logoutMenuItem.Click += new EventHandler(ShowBankList);
            // 
            // historyMenuItem
            // 
            historyMenuItem.Image = Properties.Resources.Cost_16;
            historyMenuItem.Name = Resources2.StringTable.Lookup(-929966925 ^ -929557191);
            historyMenuItem.Size = new Size(180, 22);
            historyMenuItem.Text = Resources2.StringTable.Lookup(1511300783 ^ 1511874311);
            historyMenuItem.Click += new EventHandler(ShowCostTypeList);
            // 
            // logsMenuItem
            // 
            logsMenuItem.Image = Properties.Resources.Services_16;
            logsMenuItem.Name = Resources2.StringTable.Lookup(964503126 ^ 963962776);
            logsMenuItem.Size = new Size(180, 22);
            logsMenuItem.Text = Resources2.StringTable.Lookup(unchecked(-696113402 - -692575843) ^ -3947365);
            logsMenuItem.Click += new EventHandler(ShowServiceTypeList);
            // 
            // groupMenuItem
            // 
            groupMenuItem.Image = Properties.Resources.Pos_16;
            groupMenuItem.Name = Resources2.StringTable.Lookup(-849624218 << 6 ^ 1459166098);
            groupMenuItem.Size = new Size(180, 22);
            groupMenuItem.Text = Resources2.StringTable.Lookup(-327712997 >> 2 ^ -82567698);
            groupMenuItem.Click += new EventHandler(ShowPosList);
            // 
            // adminMenuItem
            // 
            adminMenuItem.Image = Properties.Resources.PersonBlue_16;
            adminMenuItem.Name = Resources2.StringTable.Lookup(-85738764 ^ -85296962);
            adminMenuItem.Size = new Size(180, 22);
            adminMenuItem.Text = Resources2.StringTable.Lookup(-438520386 ^ -438994978);
            adminMenuItem.Click += new EventHandler(ShowUserList);
            // 
            // emailMenuItem
            // 
            emailMenuItem.Name = Resources2.StringTable.Lookup(100863754 ^ 101371250);
            emailMenuItem.Size = new Size(180, 22);
            emailMenuItem.Text = Resources2.StringTable.Lookup(-191023619 ^ -1115841486 ^ 1240034159);
            emailMenuItem.Click += new EventHandler(ShowUserPassword);
            // 
            // copyMenuItem
            // 
            copyMenuItem.Name = Resources2.StringTable.Lookup(-455842963 ^ -455237203);
            copyMenuItem.ShortcutKeys = Keys.Alt | Keys.F3;
            copyMenuItem.Size = new Size(180, 22);
            copyMenuItem.Text = Resources2.StringTable.Lookup(-259600274 << 6 ^ 566090080);
            copyMenuItem.Click += new EventHandler(RestartApplication);
            // 
            // clientsMenu
            // 
            clientsMenu.Image = Properties.Resources.Exit_16;
            clientsMenu.Name = Resources2.StringTable.Lookup(unchecked(-1318176706 + 828981431) ^ -488719857);
            clientsMenu.ShortcutKeys = Keys.Alt | Keys.F4;
            clientsMenu.Size = new Size(180, 22);
            clientsMenu.Text = Resources2.StringTable.Lookup(unchecked(-124909366 + 2041334243) ^ 1916003843);
            clientsMenu.Click += new EventHandler(ExitApplication);
            // 
            // previewMenuItem
            // 
            previewMenuItem.DropDownItems.AddRange(new ToolStripItem[] { mailMenuItem, setupMenuItem, exportGridMenuItem, supportMenuItem, smsMenuItem });
            previewMenuItem.Name = Resources2.StringTable.Lookup(1810673738 ^ 1810199364);
            previewMenuItem.Size = new Size(86, 20);
            previewMenuItem.Text = Resources2.StringTable.Lookup(unchecked(1318971171 + -2029881534) ^ -710304437);
            // 
            // mailMenuItem
            // 
            mailMenuItem.Image = Properties.Resources.Sans_16;
            mailMenuItem.Name = Resources2.StringTable.Lookup(-846484689 ^ -847091611);
            mailMenuItem.ShortcutKeys = Keys.F6;
            mailMenuItem.Size = new Size(197, 22);
            mailMenuItem.Text = Resources2.StringTable.Lookup(1228991782 ^ 1229143978);
            mailMenuItem.Click += new EventHandler(ShowPersonClassList);
            // 
            // setupMenuItem
            // 
            setupMenuItem.Image = Properties.Resources.Time_16;
            setupMenuItem.Name = Resources2.StringTable.Lookup(906454158 ^ 906930146);
            setupMenuItem.ShortcutKeys = Keys.F4;
            setupMenuItem.Size = new Size(197, 22);
            setupMenuItem.Text = Resources2.StringTable.Lookup(-846484689 ^ -846693941);
            setupMenuItem.Click += new EventHandler(ShowWorkList);
            // 
            // exportGridMenuItem
            // 
            exportGridMenuItem.Image = Properties.Resources.Time_16;
            exportGridMenuItem.Name = Resources2.StringTable.Lookup(1910004535 << 6 ^ 1981746754);
            exportGridMenuItem.ShortcutKeys = Keys.F8;
            exportGridMenuItem.Size = new Size(197, 22);
            exportGridMenuItem.Text = Resources2.StringTable.Lookup(-610078298 ^ -609530088);
            exportGridMenuItem.Click += new EventHandler(ShowWorkDetailList);
            // 
            // supportMenuItem
            // 
            supportMenuItem.Image = Properties.Resources.Forming_16;
            supportMenuItem.Name = Resources2.StringTable.Lookup(unchecked(-867829271 + -1308678613) ^ 2118968244);
            supportMenuItem.Size = new Size(197, 22);
            supportMenuItem.Text = Resources2.StringTable.Lookup(unchecked(1721140024 - 1944029627) ^ -223008167);
            supportMenuItem.Click += new EventHandler(ShowFormingList);
            // 
            // smsMenuItem
            // 
            smsMenuItem.Image = Properties.Resources.Sans_16;
            smsMenuItem.Name = Resources2.StringTable.Lookup(-1595378260 ^ -687314642 ^ 2011815742);
            smsMenuItem.Size = new Size(197, 22);
            smsMenuItem.Text = Resources2.StringTable.Lookup(-1568227802 >> 6 ^ -24913646);
            smsMenuItem.Click += new EventHandler(ShowPersonClassDetailList);
            // 
            // accountsMenu
            // 
            accountsMenu.DropDownItems.AddRange(new ToolStripItem[] { staffMenu, paymentsMenu, scheduleMenu, diagnosticsMenuItem, colorsMenuItem, replaceMenuItem, selectAllMenuItem });
            accountsMenu.Name = Resources2.StringTable.Lookup(-929966925 ^ -929558353);
            accountsMenu.Size = new Size(66, 20);
            accountsMenu.Text = Resources2.StringTable.Lookup(52893516 ^ 52604360);
            // 
            // staffMenu
            // 
            staffMenu.Image = Properties.Resources.Up_16;
            staffMenu.Name = Resources2.StringTable.Lookup(-2113049536 ^ -2113623942);
            staffMenu.Size = new Size(142, 22);
            staffMenu.Text = Resources2.StringTable.Lookup(-85738764 ^ -85956242);
            staffMenu.Click += new EventHandler(ShowPayList);
            // 
            // paymentsMenu
            // 
            paymentsMenu.Image = Properties.Resources.Down_16;
            paymentsMenu.Name = Resources2.StringTable.Lookup(unchecked(2031975690 + -1789757981) ^ 241579683);
            paymentsMenu.Size = new Size(142, 22);
            paymentsMenu.Text = Resources2.StringTable.Lookup(1511300783 ^ 1511476511);
            paymentsMenu.Click += new EventHandler(ShowReceiveList);
            // 
            // scheduleMenu
            // 
            scheduleMenu.Image = Properties.Resources.Cost_16;
            scheduleMenu.Name = Resources2.StringTable.Lookup(unchecked(-1228062940 + 965134725) ^ -262288189);
            scheduleMenu.Size = new Size(142, 22);
            scheduleMenu.Text = Resources2.StringTable.Lookup(unchecked(927664226 + -768301629) ^ 159153635);
            scheduleMenu.Click += new EventHandler(ShowCostList);
            // 
            // diagnosticsMenuItem
            // 
            diagnosticsMenuItem.Image = Properties.Resources.Services_16;
            diagnosticsMenuItem.Name = Resources2.StringTable.Lookup(1209383756 ^ 1209827276);
            diagnosticsMenuItem.ShortcutKeys = Keys.F7;
            diagnosticsMenuItem.Size = new Size(142, 22);
            diagnosticsMenuItem.Text = Resources2.StringTable.Lookup(-1568227802 >> 6 ^ -24534892);
            diagnosticsMenuItem.Click += new EventHandler(ShowServiceList);
            // 
            // colorsMenuItem
            // 
            colorsMenuItem.Image = Properties.Resources.Refresh_16;
            colorsMenuItem.Name = Resources2.StringTable.Lookup(~-573373620 ^ 572864559);
            colorsMenuItem.Size = new Size(142, 22);
            colorsMenuItem.Text = Resources2.StringTable.Lookup(1552689959 ^ 1552939261);
            colorsMenuItem.Click += new EventHandler(ShowTransferList);
            // 
            // replaceMenuItem
            // 
            replaceMenuItem.Image = Properties.Resources.PersonRed_16;
            replaceMenuItem.Name = Resources2.StringTable.Lookup(964503126 ^ 963961580);
            replaceMenuItem.Size = new Size(142, 22);
            replaceMenuItem.Text = Resources2.StringTable.Lookup(-1595378260 ^ -687314642 ^ 2011813974);
            replaceMenuItem.Click += new EventHandler(ShowDebtorList);
            // 
            // selectAllMenuItem
            // 
            selectAllMenuItem.Image = Properties.Resources.PersonGreen_16;
            selectAllMenuItem.Name = Resources2.StringTable.Lookup(-2069325192 ^ -2069799276);
            selectAllMenuItem.Size = new Size(142, 22);
            selectAllMenuItem.Text = Resources2.StringTable.Lookup(unchecked(834309398 + 624135758) ^ 1458036334);
            selectAllMenuItem.Click += new EventHandler(ShowCreditorList);
            // 
            // dailyMenuItem
            // 
            dailyMenuItem.DropDownItems.AddRange(new ToolStripItem[] { closeAllMenuItem, cascadeMenuItem, remindMenuItem });
            dailyMenuItem.Name = Resources2.StringTable.Lookup(-849624218 << 6 ^ 1459166374);
            dailyMenuItem.Size = new Size(59, 20);
            dailyMenuItem.Text = Resources2.StringTable.Lookup(-430918399 ^ 750405468 ^ -890605265);
            // 
            // closeAllMenuItem
            // 
            closeAllMenuItem.Image = Properties.Resources.Settings_16;
            closeAllMenuItem.Name = Resources2.StringTable.Lookup(-1271501576 << 2 ^ -791644510);
            closeAllMenuItem.Size = new Size(199, 22);
            closeAllMenuItem.Text = Resources2.StringTable.Lookup(162344199 ^ 161802337);
            closeAllMenuItem.Click += new EventHandler(ShowMainSettings);
            // 
            // cascadeMenuItem
            // 
            cascadeMenuItem.Name = Resources2.StringTable.Lookup(100863754 ^ 101370498);
            cascadeMenuItem.Size = new Size(199, 22);
            cascadeMenuItem.Text = Resources2.StringTable.Lookup(-1261680216 ^ -1262121982);
            cascadeMenuItem.Click += new EventHandler(ShowAdvancedSettings);
            // 
            // remindMenuItem
            // 
            remindMenuItem.Name = Resources2.StringTable.Lookup(-1275435421 ^ -1275878469);
            remindMenuItem.Size = new Size(199, 22);
            remindMenuItem.Text = Resources2.StringTable.Lookup(-849624218 << 6 ^ 1459167106);
            remindMenuItem.Visible = false;
            remindMenuItem.Click += new EventHandler(ShowHolidayList);
            // 
            // appointmentsMenu
            // 
            appointmentsMenu.DropDownItems.AddRange(new ToolStripItem[] { billingMenu, stockMenu, userMenuItem, rolesMenuItem, updatesMenuItem, permissionsMenuItem });
            appointmentsMenu.Name = Resources2.StringTable.Lookup(unchecked(-133059626 + -240835125) ^ -373352555);
            appointmentsMenu.Size = new Size(84, 20);
            appointmentsMenu.Text = Resources2.StringTable.Lookup(unchecked(-867829271 + -1308678613) ^ 2118968896);
            // 
            // billingMenu
            // 
            billingMenu.Image = Properties.Resources.Report_16;
            billingMenu.Name = Resources2.StringTable.Lookup(unchecked(-124909366 + 2041334243) ^ 1915983069);
            billingMenu.Size = new Size(197, 22);
            billingMenu.Text = Resources2.StringTable.Lookup(-1720270940 << 5 ^ 785655672);
            billingMenu.Click += new EventHandler(ShowPersonReport);
            // 
            // stockMenu
            // 
            stockMenu.Name = Resources2.StringTable.Lookup(-846484689 ^ -847090245);
            stockMenu.Size = new Size(197, 22);
            stockMenu.Text = Resources2.StringTable.Lookup(unchecked(-(1441010648)) ^ -1441253376);
            stockMenu.Click += new EventHandler(ShowBankReport);
            // 
            // userMenuItem
            // 
            userMenuItem.Name = Resources2.StringTable.Lookup(-438520386 ^ -438996214);
            userMenuItem.Size = new Size(197, 22);
            userMenuItem.Text = Resources2.StringTable.Lookup(-428451128 ^ -428503398);
            userMenuItem.Click += new EventHandler(ShowClassReport);
            // 
            // rolesMenuItem
            // 
            rolesMenuItem.Name = Resources2.StringTable.Lookup(unchecked(2031975690 + -1789757981) ^ 241579067);
            rolesMenuItem.Size = new Size(197, 22);
            rolesMenuItem.Text = Resources2.StringTable.Lookup(1797080488 ^ 1797165528);
            rolesMenuItem.Click += new EventHandler(ShowPersonClassReport);
            // 
            // updatesMenuItem
            // 
            updatesMenuItem.Name = Resources2.StringTable.Lookup(unchecked(927664226 + -768301629) ^ 158755117);
            updatesMenuItem.Size = new Size(197, 22);
            updatesMenuItem.Text = Resources2.StringTable.Lookup(-349265428 >> 1 ^ -174155816);
            updatesMenuItem.Click += new EventHandler(ShowFormingReport);
            // 
            // permissionsMenuItem
            // 
            permissionsMenuItem.Name = Resources2.StringTable.Lookup(~-1800558093 ^ 1801163088);
            permissionsMenuItem.Size = new Size(197, 22);
            permissionsMenuItem.Text = Resources2.StringTable.Lookup(-846484689 ^ -847090607);
            permissionsMenuItem.Click += new EventHandler(OpenWorkReport);
            // 
            // invoicesMenu
            // 
            invoicesMenu.DropDownItems.AddRange(new ToolStripItem[] { suppliersMenu, expensesMenu, remindersMenu, exitMenuItem, calendarMenu, auditMenuItem, columnsMenuItem, languageMenuItem, deleteMenuItem, refreshMenuItem, docsMenuItem, resetMenuItem, rightsMenuItem });
            invoicesMenu.Name = Resources2.StringTable.Lookup(-1720270940 << 5 ^ 786314020);
            invoicesMenu.Size = new Size(95, 20);
            invoicesMenu.Text = Resources2.StringTable.Lookup(1327501961 ^ 1328141645);
            // 
            // suppliersMenu
            // 
            suppliersMenu.Image = Properties.Resources.Report_16;
            suppliersMenu.Name = Resources2.StringTable.Lookup(unchecked(927664226 + -768301629) ^ 158755269);
            suppliersMenu.Size = new Size(219, 22);
            suppliersMenu.Text = Resources2.StringTable.Lookup(unchecked(-814538896 + -1069752709) ^ -1884542911);
            suppliersMenu.Click += new EventHandler(OpenPayReport);
            // 
            // expensesMenu
            // 
            expensesMenu.Name = Resources2.StringTable.Lookup(-1292197393 ^ -1292670481);
            expensesMenu.Size = new Size(219, 22);
            expensesMenu.Text = Resources2.StringTable.Lookup(1994105257 ^ 1993897925);
            expensesMenu.Click += new EventHandler(OpenReceiveReport);
            // 
            // remindersMenu
            // 
            remindersMenu.Name = Resources2.StringTable.Lookup(1994105257 ^ 1993501057);
            remindersMenu.Size = new Size(219, 22);
            remindersMenu.Text = Resources2.StringTable.Lookup(350225000 ^ 350475628);
            remindersMenu.Click += new EventHandler(OpenCostReport);
            // 
            // exitMenuItem
            // 
            exitMenuItem.Name = Resources2.StringTable.Lookup(-846484689 ^ -847092891);
            exitMenuItem.Size = new Size(219, 22);
            exitMenuItem.Text = Resources2.StringTable.Lookup(162344199 ^ 162462385);
            exitMenuItem.Click += new EventHandler(OpenServiceReport);
            // 
            // calendarMenu
            // 
            calendarMenu.Name = Resources2.StringTable.Lookup(1712808650 ^ 1713285816);
            calendarMenu.Size = new Size(219, 22);
            calendarMenu.Text = Resources2.StringTable.Lookup(-438520386 ^ -438342346);
            calendarMenu.Click += new EventHandler(OpenTransferReport);
            // 
            // auditMenuItem
            // 
            auditMenuItem.Name = Resources2.StringTable.Lookup(unchecked(594742422 - 1196792252) ^ -602621370);
            auditMenuItem.Size = new Size(219, 22);
            auditMenuItem.Text = Resources2.StringTable.Lookup(1579218386 << 2 ^ 2021658618);
            auditMenuItem.Click += new EventHandler(OpenBriefReport);
            // 
            // columnsMenuItem
            // 
            columnsMenuItem.Name = Resources2.StringTable.Lookup(1209383756 ^ 1209824242);
            columnsMenuItem.Size = new Size(219, 22);
            columnsMenuItem.Text = Resources2.StringTable.Lookup(1910004535 << 6 ^ 1981093158);
            columnsMenuItem.Click += new EventHandler(OpenProfitReport);
            // 
            // languageMenuItem
            // 
            languageMenuItem.Name = Resources2.StringTable.Lookup(-11866580 ^ -12376370);
            languageMenuItem.Size = new Size(219, 22);
            languageMenuItem.Text = Resources2.StringTable.Lookup(1482816939 << 5 ^ 205286506);
            languageMenuItem.Click += new EventHandler(OpenDebtorCreditorReport);
            // 
            // deleteMenuItem
            // 
            deleteMenuItem.Name = Resources2.StringTable.Lookup(896373834 ^ 895769950);
            deleteMenuItem.Size = new Size(219, 22);
            deleteMenuItem.Text = Resources2.StringTable.Lookup(1681624609 ^ 1681016603);
            deleteMenuItem.Click += new EventHandler(OpenDebtorReport);
            // 
            // refreshMenuItem
            // 
            refreshMenuItem.Name = Resources2.StringTable.Lookup(unchecked(393959177 - -1621719892) ^ 2016221955);
            refreshMenuItem.Size = new Size(219, 22);
            refreshMenuItem.Text = Resources2.StringTable.Lookup(unchecked(-(-1396360715)) ^ 1395855235);
            refreshMenuItem.Click += new EventHandler(OpenCreditorReport);
            // 
            // docsMenuItem
            // 
            docsMenuItem.Name = Resources2.StringTable.Lookup(1996865144 ^ 1997305800);
            docsMenuItem.Size = new Size(219, 22);
            docsMenuItem.Text = Resources2.StringTable.Lookup(unchecked(-1318176706 + 828981431) ^ -488722137);
            docsMenuItem.Click += new EventHandler(OpenDaftarMoeenReport);
            // 
            // resetMenuItem
            // 
            resetMenuItem.Name = Resources2.StringTable.Lookup(1910004535 << 6 ^ 1981745088);
            resetMenuItem.Size = new Size(219, 22);
            resetMenuItem.Text = Resources2.StringTable.Lookup(-85738764 ^ -85298984);
            resetMenuItem.Click += new EventHandler(OpenMoeenHesabReport);
            // 
            // rightsMenuItem
            // 
            rightsMenuItem.Name = Resources2.StringTable.Lookup(2044680029 ^ 2044108035);
            rightsMenuItem.Size = new Size(219, 22);
            rightsMenuItem.Text = Resources2.StringTable.Lookup(-933272259 << 3 ^ 1123610800);
            rightsMenuItem.Click += new EventHandler(ShowReportList);
            // 
            // undoMenuItem
            // 
            undoMenuItem.DropDownItems.AddRange(new ToolStripItem[] { redoMenuItem });
            undoMenuItem.Name = Resources2.StringTable.Lookup(-1068713136 ^ -1069190700);
            undoMenuItem.Size = new Size(47, 20);
            undoMenuItem.Text = Resources2.StringTable.Lookup(-1266819133 << 1 ^ 1760720156);
            // 
            // redoMenuItem
            // 
            redoMenuItem.Name = Resources2.StringTable.Lookup(-162893259 ^ -163333985);
            redoMenuItem.Size = new Size(200, 22);
            redoMenuItem.Text = Resources2.StringTable.Lookup(1994105257 ^ 1993501559);
            redoMenuItem.Click += new EventHandler(OpenFinanceChart);
            // 
            // promotionsMenu
            // 
            promotionsMenu.DropDownItems.AddRange(new ToolStripItem[] { discountsMenu, loyaltyMenu, tileMenuItem, notifyMenuItem, findMenuItem, shortcutsMenuItem, exportDataMenuItem });
            promotionsMenu.Name = Resources2.StringTable.Lookup(-819155823 ^ -1240794434 ^ 2033163583);
            promotionsMenu.Size = new Size(55, 20);
            promotionsMenu.Text = Resources2.StringTable.Lookup(1308560634 ^ 1308018652);
            // 
            // discountsMenu
            // 
            discountsMenu.Image = Properties.Resources.Phone_16;
            discountsMenu.Name = Resources2.StringTable.Lookup(~-355483394 ^ 356119609);
            discountsMenu.Size = new Size(200, 22);
            discountsMenu.Text = Resources2.StringTable.Lookup(-595408859 >> 2 ^ -148697521);
            discountsMenu.Click += new EventHandler(ShowTellList);
            // 
            // loyaltyMenu
            // 
            loyaltyMenu.Image = Properties.Resources.Reminder_16;
            loyaltyMenu.Name = Resources2.StringTable.Lookup(-183091928 >> 3 ^ -22344471);
            loyaltyMenu.Size = new Size(200, 22);
            loyaltyMenu.Text = Resources2.StringTable.Lookup(unchecked(-814538896 + -1069752709) ^ -1884543925);
            loyaltyMenu.Click += new EventHandler(ShowReminderList);
            // 
            // tileMenuItem
            // 
            tileMenuItem.Image = Properties.Resources.SMS_16;
            tileMenuItem.Name = Resources2.StringTable.Lookup(-1292197393 ^ -1292670331);
            tileMenuItem.Size = new Size(200, 22);
            tileMenuItem.Text = Resources2.StringTable.Lookup(1508667372 ^ 1508704036);
            tileMenuItem.Click += new EventHandler(ShowSmsGroupSend);
            // 
            // notifyMenuItem
            // 
            notifyMenuItem.Image = Properties.Resources.Calculator_16;
            notifyMenuItem.Name = Resources2.StringTable.Lookup(1981910893 ^ -457746420 ^ -1835066139);
            notifyMenuItem.Size = new Size(200, 22);
            notifyMenuItem.Text = Resources2.StringTable.Lookup(-492062120 >> 4 ^ -31231999);
            notifyMenuItem.Click += new EventHandler(OpenWebsite);
            // 
            // findMenuItem
            // 
            findMenuItem.Image = Properties.Resources.Pos_16;
            findMenuItem.Name = Resources2.StringTable.Lookup(unchecked(1721140024 - 1944029627) ^ -222350655);
            findMenuItem.Size = new Size(200, 22);
            findMenuItem.Text = Resources2.StringTable.Lookup(-1737614412 ^ -1738026900);
            findMenuItem.Click += new EventHandler(ShowPosPrice);
            // 
            // shortcutsMenuItem
            // 
            shortcutsMenuItem.Image = Properties.Resources.Calendar_16;
            shortcutsMenuItem.Name = Resources2.StringTable.Lookup(-113834527 ^ -113325589);
            shortcutsMenuItem.Size = new Size(200, 22);
            shortcutsMenuItem.Text = Resources2.StringTable.Lookup(-879648677 ^ -199639470 ^ 1065472549);
            shortcutsMenuItem.Click += new EventHandler(ShowZaman);
            // 
            // exportDataMenuItem
            // 
            exportDataMenuItem.Image = Properties.Resources.GameClub_16;
            exportDataMenuItem.Name = Resources2.StringTable.Lookup(~-573373620 ^ 572862715);
            exportDataMenuItem.Size = new Size(200, 22);
            exportDataMenuItem.Text = Resources2.StringTable.Lookup(unchecked(-1785684659 + -486603352) ^ 2022076073);
            exportDataMenuItem.Click += new EventHandler(ShowGame);
            // 
            // optionsMenu
            // 
            optionsMenu.DropDownItems.AddRange(new ToolStripItem[] { backupMenuItem, helpMenu, aboutMenuItem, dataMenuItem, hashMenuItem, tipsMenuItem, maintenanceMenuItem, printGridMenuItem });
            optionsMenu.Name = Resources2.StringTable.Lookup(unchecked(2110446498 + 1761194998) ^ -422755340);
            optionsMenu.Size = new Size(66, 20);
            optionsMenu.Text = Resources2.StringTable.Lookup(-428451128 ^ -427846076);
            // 
            // backupMenuItem
            // 
            backupMenuItem.Image = Properties.Resources.Database_16;
            backupMenuItem.Name = Resources2.StringTable.Lookup(1579218386 << 2 ^ 2022317032);
            backupMenuItem.Size = new Size(195, 22);
            backupMenuItem.Text = Resources2.StringTable.Lookup(2039091161 ^ 2038673533);
            backupMenuItem.Click += new EventHandler(ShowBackupForm);
            // 
            // helpMenu
            // 
            helpMenu.Name = Resources2.StringTable.Lookup(-595408859 >> 2 ^ -148275535);
            helpMenu.Size = new Size(195, 22);
            helpMenu.Text = Resources2.StringTable.Lookup(-430918399 ^ 750405468 ^ -890359191);
            helpMenu.Click += new EventHandler(ShowRestoreForm);
            // 
            // aboutMenuItem
            // 
            aboutMenuItem.Name = Resources2.StringTable.Lookup(-8126844 ^ -7720362);
            aboutMenuItem.Size = new Size(195, 22);
            aboutMenuItem.Text = Resources2.StringTable.Lookup(1327501961 ^ 1328143987);
            aboutMenuItem.Click += new EventHandler(ShowAutoBackupForm);
            // 
            // dataMenuItem
            // 
            dataMenuItem.Name = Resources2.StringTable.Lookup(-85738764 ^ -85297186);
            dataMenuItem.Size = new Size(195, 22);
            dataMenuItem.Text = Resources2.StringTable.Lookup(1308560634 ^ 1308341014);
            dataMenuItem.Click += new EventHandler(ShowDatabaseOptimise);
            // 
            // hashMenuItem
            // 
            hashMenuItem.Name = Resources2.StringTable.Lookup(-1720270940 << 5 ^ 786315734);
            hashMenuItem.Size = new Size(195, 22);
            hashMenuItem.Text = Resources2.StringTable.Lookup(-1157458670 ^ -1157212860);
            hashMenuItem.Click += new EventHandler(ShowDatabaseReset);
            // 
            // tipsMenuItem
            // 
            tipsMenuItem.Name = Resources2.StringTable.Lookup(1552689959 ^ 1552279131);
            tipsMenuItem.Size = new Size(195, 22);
            tipsMenuItem.Text = Resources2.StringTable.Lookup(unchecked(594742422 - 1196792252) ^ -602620096);
            tipsMenuItem.Click += new EventHandler(ShowWebBackupForm);
            // 
            // maintenanceMenuItem
            // 
            maintenanceMenuItem.Image = Properties.Resources.Report_16;
            maintenanceMenuItem.Name = Resources2.StringTable.Lookup(-8126844 ^ -7720116);
            maintenanceMenuItem.Size = new Size(195, 22);
            maintenanceMenuItem.Text = Resources2.StringTable.Lookup(896373834 ^ 895769020);
            maintenanceMenuItem.Click += new EventHandler(ShowLogReport);
            // 
            // printGridMenuItem
            // 
            printGridMenuItem.Name = Resources2.StringTable.Lookup(-1196863316 >> 6 ^ -18125984);
            printGridMenuItem.Size = new Size(195, 22);
            printGridMenuItem.Text = Resources2.StringTable.Lookup(-191023619 ^ -1115841486 ^ 1240033159);
            printGridMenuItem.Click += new EventHandler(ShowUserLogReport);
            // 
            // notesMenu
            // 
            notesMenu.DropDownItems.AddRange(new ToolStripItem[] { messagesMenu, membershipMenu, licenseMenuItem, updateMenuItem });
            notesMenu.Name = Resources2.StringTable.Lookup(896373834 ^ 895769138);
            notesMenu.Size = new Size(49, 20);
            notesMenu.Text = Resources2.StringTable.Lookup(106917611 ^ 106907349);
            // 
            // messagesMenu
            // 
            messagesMenu.Image = Properties.Resources.Pdf_16;
            messagesMenu.Name = Resources2.StringTable.Lookup(unchecked(-810616042 - 885720818) ^ -1695925584);
            messagesMenu.ShortcutKeys = Keys.F1;
            messagesMenu.Size = new Size(210, 22);
            messagesMenu.Text = Resources2.StringTable.Lookup(1579218386 << 2 ^ 2022338352);
            messagesMenu.Click += new EventHandler(ShowPdfGuide);
            // 
            // membershipMenu
            // 
            membershipMenu.Name = Resources2.StringTable.Lookup(929713610 ^ 929268578);
            membershipMenu.Size = new Size(210, 22);
            membershipMenu.Text = Resources2.StringTable.Lookup(-1278185686 ^ -1277569128);
            membershipMenu.Click += new EventHandler(ShowPdfHelp);
            // 
            // licenseMenuItem
            // 
            licenseMenuItem.Name = Resources2.StringTable.Lookup(-2113049536 ^ -2113625346);
            licenseMenuItem.Size = new Size(210, 22);
            licenseMenuItem.Text = Resources2.StringTable.Lookup(1810673738 ^ 1810202266);
            licenseMenuItem.Click += new EventHandler(ShowExtensionActivation);
            // 
            // updateMenuItem
            // 
            updateMenuItem.Image = Properties.Resources.Update_16;
            updateMenuItem.Name = Resources2.StringTable.Lookup(unchecked(-(857769538)) ^ -858343752);
            updateMenuItem.Size = new Size(210, 22);
            updateMenuItem.Text = Resources2.StringTable.Lookup(unchecked(-697939460 + 2087301265) ^ 1388721555);
            updateMenuItem.Click += new EventHandler(ShowUpdateForm);
            // 
            // servicesMenu
            // 
            servicesMenu.DropDownItems.AddRange(new ToolStripItem[] { reportsMenu, profileMenuItem, checkMenuItem, exportMenuItem, toolsMenu });
            servicesMenu.Name = Resources2.StringTable.Lookup(unchecked(2031975690 + -1789757981) ^ 241581479);
            servicesMenu.Size = new Size(60, 20);
            servicesMenu.Text = Resources2.StringTable.Lookup(-349265428 >> 1 ^ -174153834);
            // 
            // reportsMenu
            // 
            reportsMenu.Image = Properties.Resources.Club_16;
            reportsMenu.Name = Resources2.StringTable.Lookup(-1737614412 ^ -1738025790);
            reportsMenu.Size = new Size(183, 22);
            reportsMenu.Text = Resources2.StringTable.Lookup(unchecked(-(-1396360715)) ^ 1395853719);
            reportsMenu.Click += new EventHandler(ShowAboutForm);
            // 
            // profileMenuItem
            // 
            profileMenuItem.Name = Resources2.StringTable.Lookup(84131511 ^ 84570481);
            profileMenuItem.Size = new Size(183, 22);
            profileMenuItem.Text = Resources2.StringTable.Lookup(-381975925 >> 4 ^ -23431224);
            profileMenuItem.Click += new EventHandler(ShowProfileForm);
            // 
            // checkMenuItem
            // 
            checkMenuItem.Name = Resources2.StringTable.Lookup(-819155823 ^ -1240794434 ^ 2033157673);
            checkMenuItem.Size = new Size(183, 22);
            checkMenuItem.Text = Resources2.StringTable.Lookup(-197545311 ^ -198155647);
            checkMenuItem.Click += new EventHandler(ShowHistoryForm);
            // 
            // exportMenuItem
            // 
            exportMenuItem.Name = Resources2.StringTable.Lookup(unchecked(-(1200136604)) ^ -1199665622);
            exportMenuItem.Size = new Size(183, 22);
            exportMenuItem.Text = Resources2.StringTable.Lookup(1205282887 << 6 ^ -171720278);
            exportMenuItem.Click += new EventHandler(ShowSupportForm);
            // 
            // toolsMenu
            // 
            toolsMenu.Image = Properties.Resources.ValdaLor_16;
            toolsMenu.Name = Resources2.StringTable.Lookup(unchecked(-(-1396360715)) ^ 1395857029);
            toolsMenu.Size = new Size(183, 22);
            toolsMenu.Text = Resources2.StringTable.Lookup(~-573373620 ^ 572861447);
            toolsMenu.Click += new EventHandler(ShowValdaLorForm);
            // 
            // letterMenuItem
            // 
            letterMenuItem.Alignment = ToolStripItemAlignment.Right;
            letterMenuItem.Image = Properties.Resources.up_1_16;
            letterMenuItem.Name = Resources2.StringTable.Lookup(-492062120 >> 4 ^ -31233167);
            letterMenuItem.Size = new Size(28, 20);
            letterMenuItem.Click += new EventHandler(ToggleToolBar);
            // 
            // templateMenuItem
            // 
            templateMenuItem.Alignment = ToolStripItemAlignment.Right;
            templateMenuItem.Image = Properties.Resources.SiteBlue_16;
            templateMenuItem.Name = Resources2.StringTable.Lookup(-85738764 ^ -85300732);
            templateMenuItem.Size = new Size(28, 20);
            templateMenuItem.ToolTipText = Resources2.StringTable.Lookup(~-1800558093 ^ 1801160456);
            templateMenuItem.Click += new EventHandler(OpenHelpLink);
            // 
            // developerMenuItem
            // 
            developerMenuItem.Alignment = ToolStripItemAlignment.Right;
            developerMenuItem.Image = Properties.Resources.ProfileBlue_16;
            developerMenuItem.Name = Resources2.StringTable.Lookup(-1060325396 ^ -1060804872);
            developerMenuItem.Size = new Size(28, 20);
            developerMenuItem.ToolTipText = Resources2.StringTable.Lookup(-929966925 ^ -929999493);
            developerMenuItem.Click += new EventHandler(ShowProfileForm);
            // 
            // fileMenu
            // 
            fileMenu.Alignment = ToolStripItemAlignment.Right;
            fileMenu.Image = Properties.Resources.Settings_16;
            fileMenu.Name = Resources2.StringTable.Lookup(-85738764 ^ -85300278);
            fileMenu.Size = new Size(28, 20);
            fileMenu.ToolTipText = Resources2.StringTable.Lookup(1205282887 << 6 ^ -171273550);
            fileMenu.Click += new EventHandler(ShowMainSettings);
            // 
            // mdiContextMenu
            // 
            mdiContextMenu.Font = new Font(Resources2.StringTable.Lookup(1250356520 ^ 1250353518), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            mdiContextMenu.Items.AddRange(new ToolStripItem[] { openTrayMenuItem, closeTrayMenuItem, faxMenuItem, syncMenuItem, pasteMenuItem, restoreMenuItem, archiveMenuItem, purgeMenuItem, sqlMenuItem });
            mdiContextMenu.Name = Resources2.StringTable.Lookup(-1691478827 >> 4 ^ -105161435);
            mdiContextMenu.RightToLeft = RightToLeft.Yes;
            mdiContextMenu.Size = new Size(164, 202);
            // 
            // openTrayMenuItem
            // 
            openTrayMenuItem.Font = new Font(Resources2.StringTable.Lookup(unchecked(-810616042 - 885720818) ^ -1696335774), 9f);
            openTrayMenuItem.Image = Properties.Resources.Person_16;
            openTrayMenuItem.Name = Resources2.StringTable.Lookup(1508667372 ^ 1508228748);
            openTrayMenuItem.Size = new Size(163, 22);
            openTrayMenuItem.Tag = Resources2.StringTable.Lookup(-2069325192 ^ -2069813364);
            openTrayMenuItem.Text = Resources2.StringTable.Lookup(1508667372 ^ 1508884220);
            openTrayMenuItem.Click += new EventHandler(ShowPersonList);
            // 
            // closeTrayMenuItem
            // 
            closeTrayMenuItem.Font = new Font(Resources2.StringTable.Lookup(691493367 ^ 691492273), 9f);
            closeTrayMenuItem.Image = Properties.Resources.Sans_16;
            closeTrayMenuItem.Name = Resources2.StringTable.Lookup(-1568227802 >> 6 ^ -24917128);
            closeTrayMenuItem.Size = new Size(163, 22);
            closeTrayMenuItem.Tag = Resources2.StringTable.Lookup(1996865144 ^ 1997275226);
            closeTrayMenuItem.Text = Resources2.StringTable.Lookup(unchecked(-(576519863)) ^ -576663423);
            closeTrayMenuItem.Click += new EventHandler(ShowClassList);
            // 
            // faxMenuItem
            // 
            faxMenuItem.Font = new Font(Resources2.StringTable.Lookup(-122215347 ^ -122214389), 9f);
            faxMenuItem.Image = Properties.Resources.Sans_16;
            faxMenuItem.Name = Resources2.StringTable.Lookup(-197545311 ^ -198155519);
            faxMenuItem.Size = new Size(163, 22);
            faxMenuItem.Tag = Resources2.StringTable.Lookup(~1658311210 ^ -1658743923);
            faxMenuItem.Text = Resources2.StringTable.Lookup(-707680340 ^ -707627744);
            faxMenuItem.Click += new EventHandler(ShowPersonClassList);
            // 
            // syncMenuItem
            // 
            syncMenuItem.Font = new Font(Resources2.StringTable.Lookup(-197545311 ^ -197542169), 9f);
            syncMenuItem.Image = Properties.Resources.Time_16;
            syncMenuItem.Name = Resources2.StringTable.Lookup(unchecked(-(-585647274)) ^ 585209186);
            syncMenuItem.Size = new Size(163, 22);
            syncMenuItem.Tag = Resources2.StringTable.Lookup(52893516 ^ 53389774);
            syncMenuItem.Text = Resources2.StringTable.Lookup(-1595378260 ^ -687314642 ^ 2011408288);
            syncMenuItem.Click += new EventHandler(ShowWorkList);
            // 
            // pasteMenuItem
            // 
            pasteMenuItem.Font = new Font(Resources2.StringTable.Lookup(-191023619 ^ -1115841486 ^ 1239459209), 9f);
            pasteMenuItem.Image = Properties.Resources.Time_16;
            pasteMenuItem.Name = Resources2.StringTable.Lookup(-455842963 ^ -455232887);
            pasteMenuItem.Size = new Size(163, 22);
            pasteMenuItem.Tag = Resources2.StringTable.Lookup(1228991782 ^ 1229542290);
            pasteMenuItem.Text = Resources2.StringTable.Lookup(350225000 ^ 350862550);
            pasteMenuItem.Click += new EventHandler(ShowWorkDetailList);
            // 
            // restoreMenuItem
            // 
            restoreMenuItem.Font = new Font(Resources2.StringTable.Lookup(unchecked(-697939460 + 2087301265) ^ 1389360843), 9f);
            restoreMenuItem.Image = Properties.Resources.Services_16;
            restoreMenuItem.Name = Resources2.StringTable.Lookup(unchecked(-(857769538)) ^ -858346570);
            restoreMenuItem.Size = new Size(163, 22);
            restoreMenuItem.Tag = Resources2.StringTable.Lookup(1308560634 ^ 1308013554);
            restoreMenuItem.Text = Resources2.StringTable.Lookup(unchecked(927664226 + -768301629) ^ 159126601);
            restoreMenuItem.Click += new EventHandler(ShowServiceList);
            // 
            // archiveMenuItem
            // 
            archiveMenuItem.Font = new Font(Resources2.StringTable.Lookup(-1691478827 >> 4 ^ -105714421), 9f);
            archiveMenuItem.Image = Properties.Resources.Report_16;
            archiveMenuItem.Name = Resources2.StringTable.Lookup(unchecked(-(576519863)) ^ -576007325);
            archiveMenuItem.Size = new Size(163, 22);
            archiveMenuItem.Tag = Resources2.StringTable.Lookup(-428451128 ^ -427825780);
            archiveMenuItem.Text = Resources2.StringTable.Lookup(-492062120 >> 4 ^ -30839351);
            archiveMenuItem.Click += new EventHandler(OpenReceiveReport);
            // 
            // purgeMenuItem
            // 
            purgeMenuItem.Font = new Font(Resources2.StringTable.Lookup(unchecked(927664226 + -768301629) ^ 159359587), 9f);
            purgeMenuItem.Image = Properties.Resources.Report_16;
            purgeMenuItem.Name = Resources2.StringTable.Lookup(~1591802442 ^ -1592338451);
            purgeMenuItem.Size = new Size(163, 22);
            purgeMenuItem.Tag = Resources2.StringTable.Lookup(47368935 << 5 ^ 1515228772);
            purgeMenuItem.Text = Resources2.StringTable.Lookup(-1111394284 ^ -1111318196);
            purgeMenuItem.Click += new EventHandler(ShowReportList);
            // 
            // sqlMenuItem
            // 
            sqlMenuItem.Font = new Font(Resources2.StringTable.Lookup(-401431549 ^ -401430459), 9f);
            sqlMenuItem.Image = Properties.Resources.Database_16;
            sqlMenuItem.Name = Resources2.StringTable.Lookup(1783396402 ^ 1782950562);
            sqlMenuItem.Size = new Size(163, 22);
            sqlMenuItem.Tag = Resources2.StringTable.Lookup(unchecked(679281331 + 1639374175) ^ -1975885944);
            sqlMenuItem.Text = Resources2.StringTable.Lookup(1250356520 ^ 1250906764);
            sqlMenuItem.Click += new EventHandler(ShowBackupForm);
            // 
            // analogClock
            // 
            analogClock.AccessibleDescription = "";
            analogClock.AccessibleName = "";
            analogClock.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            analogClock.BackColor = Color.White;
            analogClock.BigMarkers = unchecked(new Marker[]
            {
                new Marker(Resources2.StringTable.Lookup(-1261680216 ^ -1262118138), 90f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.06f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(651865786 ^ 651394162), 60f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.06f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(-716389800 + -112435898 ^ -829371012), 30f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.06f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(-1271501576 << 2 ^ -791650020), 0f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.06f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(-846484689 ^ -847087557), 330f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.06f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(746483386 ^ 746044810), 300f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.06f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(106917611 ^ 106347943), 270f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.06f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(-1593856187 << 2 ^ -2080936324), 240f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.06f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(1552689959 ^ 1552283811), 210f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.06f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(1760833562 ^ 1761469370), 180f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.06f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(~1591802442 ^ -1592338935), 150f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.06f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(-1157458670 ^ -1156888886), 120f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.06f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null)
            });
            analogClock.BorderStyle = BorderStyles.RaisedOuter;
            analogClock.CenterPoint.Color = Color.White;
            analogClock.CenterPoint.PaintAttributes = new PaintAttributes(PaintObject.Color, 1f);
            analogClock.CenterPoint.RelativeRadius = 0.03f;
            analogClock.CenterPoint.Tag = null;
            analogClock.HourHand.PaintAttributes = new PaintAttributes(PaintObject.Color, 1f);
            analogClock.HourHand.RelativeRadius = 0.6f;
            analogClock.HourHand.Tag = null;
            analogClock.HourHand.Width = 4f;
            analogClock.Location = new Point(854, 457);
            analogClock.MinuteHand.PaintAttributes = new PaintAttributes(PaintObject.Color, 1f);
            analogClock.MinuteHand.RelativeRadius = 0.8f;
            analogClock.MinuteHand.Tag = null;
            analogClock.MinuteHand.Width = 3f;
            analogClock.Name = Resources2.StringTable.Lookup(1876124041 ^ 1876603517);
            analogClock.SecondHand.Color = Color.Red;
            analogClock.SecondHand.PaintAttributes = new PaintAttributes(PaintObject.Color, 1f);
            analogClock.SecondHand.RelativeRadius = 0.9f;
            analogClock.SecondHand.Tag = null;
            analogClock.SecondHand.Width = 2f;
            analogClock.Size = new Size(125, 125);
            analogClock.SmallMarkers = unchecked(new Marker[]
            {
                new Marker(Resources2.StringTable.Lookup(2110446498 + 1761194998 ^ -422749284), 90f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(-1785684659 + -486603352 ^ 2022078167), 84f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(2110446498 + 1761194998 ^ -422749224), 78f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(1250356520 ^ 1250900342), 72f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(-259600274 << 6 ^ 566087676), 66f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(1681624609 ^ 1681021627), 60f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(503590604 ^ 591637966 ^ 1028544442), 54f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(1996865144 ^ 1997302446), 48f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(374314569 ^ 373703357), 42f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(-349265428 >> 1 ^ -174160412), 36f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(-1275435421 ^ -1275874477), 30f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(158355826 ^ 158958652), 24f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(-113834527 ^ -113323891), 18f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(~1658311210 ^ -1658718113), 12f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(1508667372 ^ 1508227652), 6f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(1482816939 << 5 ^ 204890276), 0f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(1981910893 ^ -457746420 ^ -1835072895), 354f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(929713610 ^ 929274826), 348f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(1924645028 << 4 ^ 729144416), 342f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(1228991782 ^ 1229536102), 336f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(-1595378260 ^ -687314642 ^ 2011810530), 330f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(-1292197393 ^ -1292667025), 324f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(~-355483394 ^ 356116897), 318f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(-113834527 ^ -113323231), 312f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(834309398 + 624135758 ^ 1458032004), 306f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(1810673738 ^ 1810196298), 300f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(-1292197393 ^ -1292667185), 294f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(-929966925 ^ -929561613), 288f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(1228991782 ^ 1229535814), 282f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(-428451128 ^ -427848376), 276f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(-259600274 << 6 ^ 566086688), 270f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(-1785684659 + -486603352 ^ 2022077749), 264f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(1406176860 + -389432893 ^ 1016307711), 258f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(47368935 << 5 ^ 1515226336), 252f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(-879648677 ^ -199639470 ^ 1065469481), 246f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(691493367 ^ 691962295), 240f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(-1266819133 << 1 ^ 1760716774), 234f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(-2113049536 ^ -2113620800), 228f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(-438520386 ^ -438997730), 222f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(-750728884 ^ 1004412117 ^ -392753831), 216f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(-1720270940 << 5 ^ 786312288), 210f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(-819155823 ^ -1240794434 ^ 2033159983), 204f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(-1595378260 ^ -687314642 ^ 2011809186), 198f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(-381975925 >> 4 ^ -23436952), 192f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(~-355483394 ^ 356116065), 186f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(-381975925 >> 4 ^ -23436888), 180f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(1318971171 + -2029881534 ^ -710309947), 174f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(-430918399 ^ 750405468 ^ -891081827), 168f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(-327712997 >> 2 ^ -82573786), 162f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(-380506184 - 1210569707 ^ -1591492147), 156f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(2110446498 + 1761194998 ^ -422750792), 150f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(1996865144 ^ 1997300792), 144f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(~-1800558093 ^ 1801161836), 138f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(393959177 - -1621719892 ^ 2016217309), 132f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(1783396402 ^ 1782948498), 126f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(-1726218022 ^ -1726621158), 120f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(2110446498 + 1761194998 ^ -422750856), 114f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(-750728884 ^ 1004412117 ^ -392753511), 108f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(1994105257 ^ 1993505417), 102f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null),
                new Marker(Resources2.StringTable.Lookup(-810616042 - 885720818 ^ -1695928476), 96f, Color.Black, MarkerStyle.Circle, true, 62.5f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.Color, 1f), SmoothMode.AntiAlias, null)
            });
            analogClock.Symbols = unchecked(new Symbol[]
            {
                new Symbol(Resources2.StringTable.Lookup(-1446505253 ^ -1446916219), 90f, Resources2.StringTable.Lookup(1027838609 - -1261341635 ^ -2005773960), new Font(Resources2.StringTable.Lookup(-1754510981 ^ -1754951159), 9.75f, FontStyle.Bold), Color.Black, new Point(1, 1), 0, true, true, SymbolStyle.String, 62.5f, 0.82f, TextRenderingHint.SystemDefault, null),
                new Symbol(Resources2.StringTable.Lookup(1511300783 ^ 1511867697), 60f, Resources2.StringTable.Lookup(-1568227802 >> 6 ^ -24506340), new Font(Resources2.StringTable.Lookup(-846484689 ^ -847089571), 9.75f, FontStyle.Bold), Color.Black, new Point(1, 1), 1, true, true, SymbolStyle.String, 62.5f, 0.82f, TextRenderingHint.SystemDefault, null),
                new Symbol(Resources2.StringTable.Lookup(-104945618 - 1107714996 ^ -1213095992), 30f, Resources2.StringTable.Lookup(1168111894 >> 6 ^ 18249048), new Font(Resources2.StringTable.Lookup(-933272259 << 3 ^ 1123218074), 9.75f, FontStyle.Bold), Color.Black, new Point(1, 1), 2, true, true, SymbolStyle.String, 62.5f, 0.82f, TextRenderingHint.SystemDefault, null),
                new Symbol(Resources2.StringTable.Lookup(~-355483394 ^ 356115655), 0f, Resources2.StringTable.Lookup(1552689959 ^ 1552687379), new Font(Resources2.StringTable.Lookup(-846484689 ^ -847089571), 9.75f, FontStyle.Bold), Color.Black, new Point(1, 1), 3, true, true, SymbolStyle.String, 62.5f, 0.82f, TextRenderingHint.SystemDefault, null),
                new Symbol(Resources2.StringTable.Lookup(-191023619 ^ -1115841486 ^ 1240035863), 330f, Resources2.StringTable.Lookup(-697939460 + 2087301265 ^ 1389359129), new Font(Resources2.StringTable.Lookup(-549711858 ^ -550122628), 9.75f, FontStyle.Bold), Color.Black, new Point(1, 1), 4, true, true, SymbolStyle.String, 62.5f, 0.82f, TextRenderingHint.SystemDefault, null),
                new Symbol(Resources2.StringTable.Lookup(-1068713136 ^ -1069195074), 300f, Resources2.StringTable.Lookup(84131511 ^ 84128349), new Font(Resources2.StringTable.Lookup(-1726218022 ^ -1726620760), 9.75f, FontStyle.Bold), Color.Black, new Point(1, 1), 5, true, true, SymbolStyle.String, 62.5f, 0.82f, TextRenderingHint.SystemDefault, null),
                new Symbol(Resources2.StringTable.Lookup(-1737614412 ^ -1738029136), 270f, Resources2.StringTable.Lookup(746483386 ^ 746480226), new Font(Resources2.StringTable.Lookup(-1568227802 >> 6 ^ -24919670), 9.75f, FontStyle.Bold), Color.Black, new Point(1, 1), 6, true, true, SymbolStyle.String, 62.5f, 0.82f, TextRenderingHint.SystemDefault, null),
                new Symbol(Resources2.StringTable.Lookup(1978091090 ^ 1978571336), 240f, Resources2.StringTable.Lookup(691493367 ^ 691492145), new Font(Resources2.StringTable.Lookup(1360857649 ^ 1360318787), 9.75f, FontStyle.Bold), Color.Black, new Point(1, 1), 7, true, true, SymbolStyle.String, 62.5f, 0.82f, TextRenderingHint.SystemDefault, null),
                new Symbol(Resources2.StringTable.Lookup(1209383756 ^ 1209821052), 210f, Resources2.StringTable.Lookup(84131511 ^ 84128277), new Font(Resources2.StringTable.Lookup(691493367 ^ 691962501), 9.75f, FontStyle.Bold), Color.Black, new Point(1, 1), 8, true, true, SymbolStyle.String, 62.5f, 0.82f, TextRenderingHint.SystemDefault, null),
                new Symbol(Resources2.StringTable.Lookup(1994105257 ^ 1993506287), 180f, Resources2.StringTable.Lookup(350225000 ^ 350228188), new Font(Resources2.StringTable.Lookup(~1591802442 ^ -1592336697), 9.75f, FontStyle.Bold), Color.Black, new Point(1, 1), 9, true, true, SymbolStyle.String, 62.5f, 0.82f, TextRenderingHint.SystemDefault, null),
                new Symbol(Resources2.StringTable.Lookup(~1591802442 ^ -1592337943), 150f, Resources2.StringTable.Lookup(~1022621565 ^ -1022605350), new Font(Resources2.StringTable.Lookup(-1568227802 >> 6 ^ -24919670), 9.75f, FontStyle.Bold), Color.Black, new Point(1, 1), 10, true, true, SymbolStyle.String, 62.5f, 0.82f, TextRenderingHint.SystemDefault, null),
                new Symbol(Resources2.StringTable.Lookup(1994105257 ^ 1993506267), 120f, Resources2.StringTable.Lookup(-696113402 - -692575843 ^ -3519957), new Font(Resources2.StringTable.Lookup(-1271501576 << 2 ^ -791648110), 9.75f, FontStyle.Bold), Color.Black, new Point(1, 1), 11, true, true, SymbolStyle.String, 62.5f, 0.82f, TextRenderingHint.SystemDefault, null)
            });
            analogClock.TabIndex = 14;
            analogClock.TabStop = false;
            analogClock.Tag = "";
            analogClock.Visible = false;
            // 
            // MainForm
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(984, 611);
            Controls.Add(analogClock);
            Controls.Add(mdiTabStrip);
            Controls.Add(statusBar);
            Controls.Add(mainToolbar);
            Controls.Add(menuStrip1);
            IsMdiContainer = true;
            KeyPreview = true;
            MainMenuStrip = menuStrip1;
            Name = Resources2.StringTable.Lookup(-707680340 ^ -707232988);
            ShowInTaskbar = true;
            Text = Resources2.StringTable.Lookup(~-355483394 ^ 356115357);
            WindowState = FormWindowState.Maximized;
            FormClosing += new FormClosingEventHandler(MainFormClosing);
            Load += new EventHandler(MainFormLoad);
            SizeChanged += new EventHandler(ArrangeMenuLayout);
            KeyDown += new KeyEventHandler(CloseActiveChildOnCtrlW);
            ((ISupportInitialize)mdiTabStrip).EndInit();
            gridMenu.ResumeLayout(false);
            statusBar.ResumeLayout(false);
            statusBar.PerformLayout();
            mainToolbar.ResumeLayout(false);
            mainToolbar.PerformLayout();
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            mdiContextMenu.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
