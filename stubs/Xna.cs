// Stand-in for XNA's Microsoft.Xna.Framework.Vector2 and Microsoft.Xna.Framework.Graphics.Color (XNA 3.1 layout), the two plain value types the program uses.
namespace Microsoft.Xna.Framework
{
    public struct Vector2
    {
        public float X;
        public float Y;

        public Vector2(float x, float y)
        {
            X = x;
            Y = y;
        }

        public static Vector2 operator -(Vector2 value1, Vector2 value2)
        {
            return new Vector2(value1.X - value2.X, value1.Y - value2.Y);
        }
    }
}

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>A colour with red, green, blue and alpha bytes.</summary>
    public struct Color
    {
        public byte R;
        public byte G;
        public byte B;
        public byte A;

        private Color(byte r, byte g, byte b, byte a)
        {
            R = r;
            G = g;
            B = b;
            A = a;
        }

        /// <summary>The colour with its alpha replaced.</summary>
        public Color(Color color, byte alpha)
        {
            R = color.R;
            G = color.G;
            B = color.B;
            A = alpha;
        }

        public static Color Purple
        {
            get { return new Color(128, 0, 128, 255); }
        }
    }
}
