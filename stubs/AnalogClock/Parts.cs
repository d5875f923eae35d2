// Stand-in for the analog clock's parts (ValdaLor.AnalogClock, see Clock.cs): hands, markers,
// symbols, their paint settings and the styles the callers name.
using System.Drawing;
using System.Drawing.Text;

namespace ValdaLor.AnalogClock
{
    public enum BorderStyles { None, Thin, RaisedOuter }

    public enum MarkerStyle { Line, Circle }

    public enum PaintObject { Color, GradientAreaFill }

    public enum SmoothMode { Default, AntiAlias }

    public enum SymbolStyle { Default, String }

    public class PaintAttributes
    {
        public PaintObject PaintObject { get; set; }
        public float Opacity { get; set; }

        public PaintAttributes(PaintObject paintObject, float opacity)
        {
            PaintObject = paintObject;
            Opacity = opacity;
        }
    }

    public class Hand
    {
        public Color Color { get; set; } = Color.Black;
        public PaintAttributes PaintAttributes { get; set; }
        public float RelativeRadius { get; set; } = 0.8f;
        public float Width { get; set; } = 1f;
        public object Tag { get; set; }
    }

    public class Marker
    {
        public string Name { get; }
        public float Angle { get; }
        public Color Color { get; }
        public MarkerStyle Style { get; }
        public bool Visible { get; }
        public float RelativeLength { get; }
        public float Width { get; }

        public Marker(string name, float angle, Color color, MarkerStyle style, bool visible, float depth, float opacity, float relativeLength, float width, PaintAttributes paintAttributes, SmoothMode smoothMode, object tag)
        {
            Name = name;
            Angle = angle;
            Color = color;
            Style = style;
            Visible = visible;
            RelativeLength = relativeLength;
            Width = width;
        }
    }

    public class Symbol
    {
        public string Name { get; }
        public float Angle { get; }
        public string Text { get; }
        public Font Font { get; }
        public Color Color { get; }
        public float RelativeRadius { get; }

        public Symbol(string name, float angle, string text, Font font, Color color, Point offset, int index, bool visible, bool upright, SymbolStyle style, float depth, float relativeRadius, TextRenderingHint hint, object tag)
        {
            Name = name;
            Angle = angle;
            Text = text;
            Font = font;
            Color = color;
            RelativeRadius = relativeRadius;
        }
    }
}
