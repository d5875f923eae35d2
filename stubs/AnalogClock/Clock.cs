// Stand-in for the analog clock control of the maker's control library (ValdaLor.AnalogClock),
// outside code no registry serves: a control that draws its markers, symbols and the hour, minute
// and second hands at the local time (UTC plus UtcOffset) and redraws itself every second.
// Angles are in degrees, counter-clockwise from three o'clock, so 90 is twelve o'clock.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ValdaLor.AnalogClock
{
    public class Clock : Control
    {
        private readonly Timer timer = new Timer { Interval = 1000 };

        public TimeSpan UtcOffset { get; set; }
        public Marker[] BigMarkers { get; set; } = new Marker[0];
        public Marker[] SmallMarkers { get; set; } = new Marker[0];
        public Symbol[] Symbols { get; set; } = new Symbol[0];
        public BorderStyles BorderStyle { get; set; }
        public Hand CenterPoint { get; } = new Hand();
        public Hand HourHand { get; } = new Hand();
        public Hand MinuteHand { get; } = new Hand();
        public Hand SecondHand { get; } = new Hand();

        public Clock()
        {
            DoubleBuffered = true;
            timer.Tick += (s, e) => Invalidate();
            timer.Start();
        }

        /// <summary>
        /// The time the hands show.
        /// </summary>
        public DateTime Time
        {
            get { return DateTime.UtcNow + UtcOffset; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            float radius = Math.Min(Width, Height) / 2f - 2;
            PointF center = new PointF(Width / 2f, Height / 2f);
            if (BorderStyle != BorderStyles.None)
            {
                g.DrawEllipse(Pens.Gray, center.X - radius, center.Y - radius, radius * 2, radius * 2);
            }
            foreach (Marker m in SmallMarkers)
            {
                DrawMarker(g, center, radius, m);
            }
            foreach (Marker m in BigMarkers)
            {
                DrawMarker(g, center, radius, m);
            }
            foreach (Symbol s in Symbols)
            {
                PointF p = At(center, radius * s.RelativeRadius, s.Angle);
                SizeF size = g.MeasureString(s.Text, s.Font);
                using (Brush b = new SolidBrush(s.Color))
                {
                    g.DrawString(s.Text, s.Font, b, p.X - size.Width / 2, p.Y - size.Height / 2);
                }
            }
            DateTime t = Time;
            DrawHand(g, center, radius, HourHand, 90 - (t.Hour % 12 + t.Minute / 60f) * 30);
            DrawHand(g, center, radius, MinuteHand, 90 - (t.Minute + t.Second / 60f) * 6);
            DrawHand(g, center, radius, SecondHand, 90 - t.Second * 6);
            float c = radius * CenterPoint.RelativeRadius;
            using (Brush b = new SolidBrush(CenterPoint.Color))
            {
                g.FillEllipse(b, center.X - c, center.Y - c, c * 2, c * 2);
            }
        }

        private static PointF At(PointF center, float distance, float angle)
        {
            double a = angle * Math.PI / 180;
            return new PointF(center.X + (float)(distance * Math.Cos(a)), center.Y - (float)(distance * Math.Sin(a)));
        }

        private static void DrawMarker(Graphics g, PointF center, float radius, Marker m)
        {
            if (!m.Visible)
            {
                return;
            }
            using (Pen pen = new Pen(m.Color, m.Width))
            {
                if (m.Style == MarkerStyle.Circle)
                {
                    PointF p = At(center, radius * (1 - m.RelativeLength), m.Angle);
                    float r = radius * m.RelativeLength / 2;
                    g.DrawEllipse(pen, p.X - r, p.Y - r, r * 2, r * 2);
                }
                else
                {
                    g.DrawLine(pen, At(center, radius, m.Angle), At(center, radius * (1 - m.RelativeLength), m.Angle));
                }
            }
        }

        private static void DrawHand(Graphics g, PointF center, float radius, Hand hand, float angle)
        {
            using (Pen pen = new Pen(hand.Color, hand.Width))
            {
                pen.EndCap = LineCap.Round;
                g.DrawLine(pen, center, At(center, radius * hand.RelativeRadius, angle));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
