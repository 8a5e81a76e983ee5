using System;

namespace MemberPortal.Droid.V2.Extensions
{
    /// <summary>
    /// A point of a touch on the screen, in raw screen coordinates.
    /// </summary>
    public class TouchPoint
    {
        public TouchPoint(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; }

        public float Y { get; }

        /// <summary>
        /// The straight-line distance to the other point.
        /// </summary>
        public double GetDistanceFrom(TouchPoint other)
        {
            return Math.Sqrt(Math.Pow(X - other.X, 2) + Math.Pow(Y - other.Y, 2));
        }
    }
}
