// Stand-in for Xamarin.Android's Android.Graphics: the Color value and the Bitmap type (nothing is drawn).
namespace Android.Graphics
{
    using System;
    using System.Globalization;

    public struct Color
    {
        public Color(int r, int g, int b) : this(r, g, b, 255)
        {
        }

        public Color(int r, int g, int b, int a)
        {
            R = (byte)r;
            G = (byte)g;
            B = (byte)b;
            A = (byte)a;
        }

        public static Color Transparent
        {
            get { return new Color(0, 0, 0, 0); }
        }

        public static Color Black
        {
            get { return new Color(0, 0, 0); }
        }

        public static Color LightGray
        {
            get { return new Color(0xd3, 0xd3, 0xd3); }
        }

        public byte A { get; }

        public byte R { get; }

        public byte G { get; }

        public byte B { get; }

        /// <summary>"#RRGGBB" or "#AARRGGBB".</summary>
        public static Color ParseColor(string colorString)
        {
            // Android's parseColor also accepts color names such as red or gray; here a name fails
            // in uint.Parse with a FormatException.
            var hex = colorString.TrimStart('#');
            var value = uint.Parse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            if (hex.Length == 6)
            {
                value |= 0xff000000;
            }
            else if (hex.Length != 8)
            {
                throw new ArgumentException("Unknown color " + colorString);
            }
            return new Color((int)(value >> 16) & 0xff, (int)(value >> 8) & 0xff, (int)value & 0xff, (int)(value >> 24));
        }

        public int ToArgb()
        {
            return (A << 24) | (R << 16) | (G << 8) | B;
        }

        public override string ToString()
        {
            return string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", A, R, G, B);
        }
    }

    public sealed class Bitmap : Java.Lang.Object
    {
        private Bitmap()
        {
        }
    }
}
