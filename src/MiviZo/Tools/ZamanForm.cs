/*
 * Shows a dialog with an analog clock, three date labels and a digital time label. The constructor
 * builds the controls, overrides three label fonts and starts the timer. The Load handler fills
 * the dates once and sets the clock's UTC offset, and each timer tick rewrites the time. The OK
 * button, or Escape through CancelButton, closes the form.
 */
using ValdaLor.AnalogClock;
using ValdaLor.Forms;
using System;
using System.Windows.Forms;

namespace MiviZo.Tools
{
    public class ZamanForm : LocalProForm
    {
        private System.ComponentModel.IContainer components;
        private Button btnOK;
        private Clock analogClock;
        private Label lblDate;
        private Label lblPDate;
        private Label lblQDate;
        private Label lblTime;
        private Timer zTimer;

        public ZamanForm()
        {
            InitializeComponent();
            Init();

            // These fonts are set after InitializeComponent so they replace its values; lblPDate
            // keeps its own font.
            lblDate.Font = ValdaLor.Classes.ControlTools.GetSoftwareFontSmall();
            lblQDate.Font = ValdaLor.Classes.ControlTools.GetSoftwareFontSmall();
            lblTime.Font = ValdaLor.Classes.ControlTools.GetSoftwareFontSmall();

            zTimer.Start();
        }

        private void ZamanForm_Load(object sender, EventArgs e)
        {
            // The offset is computed once, at load, for the current moment.
            analogClock.UtcOffset = TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now);
            lblDate.Text = Formatting.DateFormatter.GetWeekDayName(DateTime.Today) + " " + Formatting.DateFormatter.ToPersianDate(DateTime.Today);
            lblPDate.Text = DateTime.Today.ToLongDateString();
            lblQDate.Text = ValdaLor.Classes.Zaman.GetQamariDay(DateTime.Today) + " " + ValdaLor.Classes.Zaman.GetLongQamariDate(DateTime.Today);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void zTimer_Tick(object sender, EventArgs e)
        {
            // "HH" gives 24-hour time, e.g. 14:05:09.
            lblTime.Text = DateTime.Now.ToString("HH:mm:ss");
        }

        protected override void Dispose(bool disposing)
        {
            // components owns zTimer, so disposing it also disposes the timer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            btnOK = new Button();
            analogClock = new Clock();
            lblDate = new Label();
            lblPDate = new Label();
            lblQDate = new Label();
            lblTime = new Label();
            zTimer = new Timer(components);
            SuspendLayout();
            btnClose.FlatAppearance.BorderColor = System.Drawing.Color.White;
            lblFormName.BackColor = System.Drawing.SystemColors.Control;
            btnOK.DialogResult = DialogResult.Cancel;
            btnOK.Location = new System.Drawing.Point(313, 235);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.TabIndex = 3;
            btnOK.Text = "&OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new System.EventHandler(btnClose_Click);
            analogClock.AccessibleDescription = "";
            analogClock.AccessibleName = "";
            analogClock.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right);
            analogClock.BackColor = System.Drawing.Color.White;
            analogClock.BigMarkers = new Marker[12]{
                new Marker("numeral_XII", 90f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.06f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("numeral_X", 60f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.06f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("numeral_VIII", 30f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.06f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("numeral_VI", 0f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.06f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("numeral_IV", 330f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.06f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("numeral_III", 300f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.06f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("numeral_II", 270f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.06f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("numeral_I", 240f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.06f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("numeral_XII", 210f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.06f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("numeral_X", 180f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.06f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("numeral_VIII", 150f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.06f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("numeral_VI120", 120f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.06f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null)};
            analogClock.BorderStyle = BorderStyles.Thin;
            analogClock.CenterPoint.Color = System.Drawing.Color.White;
            analogClock.CenterPoint.PaintAttributes = new PaintAttributes(PaintObject.GradientAreaFill, 1f);
            analogClock.CenterPoint.RelativeRadius = 0.03f;
            analogClock.CenterPoint.Tag = null;
            analogClock.HourHand.PaintAttributes = new PaintAttributes(PaintObject.GradientAreaFill, 1f);
            analogClock.HourHand.RelativeRadius = 0.6f;
            analogClock.HourHand.Tag = null;
            analogClock.HourHand.Width = 4f;
            analogClock.Location = new System.Drawing.Point(21, 72);
            analogClock.MinuteHand.PaintAttributes = new PaintAttributes(PaintObject.GradientAreaFill, 1f);
            analogClock.MinuteHand.RelativeRadius = 0.8f;
            analogClock.MinuteHand.Tag = null;
            analogClock.MinuteHand.Width = 3f;
            analogClock.Name = "analogClock";
            analogClock.SecondHand.Color = System.Drawing.Color.Red;
            analogClock.SecondHand.PaintAttributes = new PaintAttributes(PaintObject.GradientAreaFill, 1f);
            analogClock.SecondHand.RelativeRadius = 0.9f;
            analogClock.SecondHand.Tag = null;
            analogClock.SecondHand.Width = 2f;
            analogClock.Size = new System.Drawing.Size(130, 130);
            analogClock.SmallMarkers = new Marker[60] {
                new Marker("minute0", 90f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute1", 84f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute2", 78f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute3", 72f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute4", 66f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute5", 60f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute6", 54f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute7", 48f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute8", 42f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute9", 36f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute10", 30f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute11", 24f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute12", 18f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute13", 12f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute14", 6f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("numeral_VI00", 0f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute15", 354f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute16", 348f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute17", 342f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute18", 336f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute19", 330f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute20", 324f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute21", 318f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute22", 312f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute23", 306f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute24", 300f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute25", 294f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute26", 288f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute27", 282f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("numeral_VIII09", 276f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute29", 270f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute30", 264f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute31", 258f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute32", 252f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("numeral_VIII40", 246f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute34", 240f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("numeral_X50", 234f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute36", 228f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute37", 222f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute38", 216f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute39", 210f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute40", 204f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute41", 198f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute42", 192f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute43", 186f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute44", 180f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute45", 174f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute46", 168f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute47", 162f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute48", 156f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute49", 150f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute50", 144f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute51", 138f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute52", 132f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute53", 126f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("numeral_X54", 120f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute55", 114f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute56", 108f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute57", 102f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null),
                new Marker("minute58", 96f, System.Drawing.Color.Black, MarkerStyle.Line, true, 65f, 1f, 0.03f, 1f, new PaintAttributes(PaintObject.GradientAreaFill, 1f), SmoothMode.AntiAlias, null)};
            analogClock.Symbols = new Symbol[12]{
                new Symbol("symbol_XII", 90f, "XII", new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new System.Drawing.Point(1, 1), 0, true, true, SymbolStyle.Default, 65f, 0.82f, System.Drawing.Text.TextRenderingHint.SystemDefault, null),
                new Symbol("symbol_X", 60f, "I", new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new System.Drawing.Point(1, 1), 1, true, true, SymbolStyle.Default, 65f, 0.82f, System.Drawing.Text.TextRenderingHint.SystemDefault, null),
                new Symbol("symbol_VIII", 30f, "II", new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new System.Drawing.Point(1, 1), 2, true, true, SymbolStyle.Default, 65f, 0.82f, System.Drawing.Text.TextRenderingHint.SystemDefault, null),
                new Symbol("symbol_VI", 0f, "III", new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new System.Drawing.Point(1, 1), 3, true, true, SymbolStyle.Default, 65f, 0.82f, System.Drawing.Text.TextRenderingHint.SystemDefault, null),
                new Symbol("symbol_IV", 330f, "IV", new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new System.Drawing.Point(1, 1), 4, true, true, SymbolStyle.Default, 65f, 0.82f, System.Drawing.Text.TextRenderingHint.SystemDefault, null),
                new Symbol("symbol_III", 300f, "V", new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new System.Drawing.Point(1, 1), 5, true, true, SymbolStyle.Default, 65f, 0.82f, System.Drawing.Text.TextRenderingHint.SystemDefault, null),
                new Symbol("symbol_II", 270f, "VI", new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new System.Drawing.Point(1, 1), 6, true, true, SymbolStyle.Default, 65f, 0.82f, System.Drawing.Text.TextRenderingHint.SystemDefault, null),
                new Symbol("symbol_I", 240f, "VII", new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new System.Drawing.Point(1, 1), 7, true, true, SymbolStyle.Default, 65f, 0.82f, System.Drawing.Text.TextRenderingHint.SystemDefault, null),
                new Symbol("symbol_XII", 210f, "VIII", new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new System.Drawing.Point(1, 1), 8, true, true, SymbolStyle.Default, 65f, 0.82f, System.Drawing.Text.TextRenderingHint.SystemDefault, null),
                new Symbol("symbol_X", 180f, "IX", new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new System.Drawing.Point(1, 1), 9, true, true, SymbolStyle.Default, 65f, 0.82f, System.Drawing.Text.TextRenderingHint.SystemDefault, null),
                new Symbol("symbol_VIII", 150f, "X", new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new System.Drawing.Point(1, 1), 10, true, true, SymbolStyle.Default, 65f, 0.82f, System.Drawing.Text.TextRenderingHint.SystemDefault, null),
                new Symbol("symbol_VI", 120f, "XI", new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black, new System.Drawing.Point(1, 1), 11, true, true, SymbolStyle.Default, 65f, 0.82f, System.Drawing.Text.TextRenderingHint.SystemDefault, null)};
            analogClock.TabIndex = 16;
            analogClock.TabStop = false;
            analogClock.Tag = "";
            lblDate.Location = new System.Drawing.Point(168, 65);
            lblDate.Name = "lblDate";
            lblDate.Size = new System.Drawing.Size(220, 30);
            lblDate.TabIndex = 17;
            lblDate.Text = "تاریخ شمسی";
            lblDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblPDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblPDate.Location = new System.Drawing.Point(168, 106);
            lblPDate.Name = "lblPDate";
            lblPDate.Size = new System.Drawing.Size(220, 30);
            lblPDate.TabIndex = 17;
            lblPDate.Text = "تاریخ میلادی";
            lblPDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblQDate.Location = new System.Drawing.Point(168, 147);
            lblQDate.Name = "lblQDate";
            lblQDate.Size = new System.Drawing.Size(220, 30);
            lblQDate.TabIndex = 17;
            lblQDate.Text = "تاریخ قمری";
            lblQDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblTime.Location = new System.Drawing.Point(168, 188);
            lblTime.Name = "lblTime";
            lblTime.Size = new System.Drawing.Size(220, 30);
            lblTime.TabIndex = 17;
            lblTime.Text = "ساعت";
            lblTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            zTimer.Tick += new System.EventHandler(zTimer_Tick);
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnOK;
            ClientSize = new System.Drawing.Size(400, 270);
            Controls.Add(lblTime);
            Controls.Add(lblQDate);
            Controls.Add(lblPDate);
            Controls.Add(lblDate);
            Controls.Add(analogClock);
            Controls.Add(btnOK);
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ZamanForm";
            Text = "OK";
            Load += new System.EventHandler(ZamanForm_Load);
            Controls.SetChildIndex(btnOK, 0);
            Controls.SetChildIndex(lblFormName, 0);
            Controls.SetChildIndex(btnClose, 0);
            Controls.SetChildIndex(lblSep, 0);
            Controls.SetChildIndex(analogClock, 0);
            Controls.SetChildIndex(lblDate, 0);
            Controls.SetChildIndex(lblPDate, 0);
            Controls.SetChildIndex(lblQDate, 0);
            Controls.SetChildIndex(lblTime, 0);
            ResumeLayout(false);
        }
    }
}
