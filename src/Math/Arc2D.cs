using System;

namespace Dorriria.Math
{
    /// <summary>
    /// Structure for representing a 2D Arc
    /// </summary>
    public struct Arc2D : IMathObject2D
    {
        /// <summary>
        /// Center of the arc.
        /// </summary>
        public Point2D CenterPoint;

        private double _radius;
        private double _sa;
        private double _ea;

        /// <summary>
        /// Radius of the arc.
        /// </summary>
        public double Radius
        {
            get
            {
                return _radius;
            }
            set
            {
                _radius = value;
            }
        }

        /// <summary>
        /// Start angle of the arc.
        /// </summary>
        public double StartAngleDegrees
        {
            get
            {
                return _sa;
            }
            set
            {
                _sa = value;
            }
        }

        /// <summary>
        /// End angle of the arc.
        /// </summary>
        public double EndAngleDegrees
        {
            get
            {
                return _ea;
            }
            set
            {
                _ea = value;
            }
        }

        /// <summary>
        /// Purpose: Define a structure for the center point, radius and angles of an arc.
        /// </summary>
        /// <param name="CenterPoint">Center point of the arc.</param>
        /// <param name="Radius">Radius of the arc.</param>
        /// <param name="StartAngleDegrees">Start angle of the arc.</param>
        /// <param name="EndAngleDegrees">End angle of the arc.</param>
        public Arc2D(Point2D CenterPoint, double Radius, double StartAngleDegrees, double EndAngleDegrees)
            : this()
        {
            this.Radius = Radius;
            this.StartAngleDegrees = StartAngleDegrees;
            this.EndAngleDegrees = EndAngleDegrees;
            this.CenterPoint = CenterPoint;
        }

        /// <summary>
        /// Converts the values of this object to its equivalent string representation.
        /// </summary>
        /// <returns>A string representation of this object.</returns>
        public override string ToString()
        {
            // Radius and angles are printed with four decimals, and the center uses Point2D's own
            // ToString. The three parts go on separate lines.
            return (string.Format("rad: {0:F4}{1}ctr: {2}{3}sa: {4:F4} ea: {5:F4}", Radius, Environment.NewLine, CenterPoint, Environment.NewLine, StartAngleDegrees, EndAngleDegrees));
        }

        #region Operations

        /// <summary>
        /// Indicates whether this instance's center, radius, start and end angles are equal to another value.
        /// </summary>
        /// <param name="obj">An arc to test for equality.</param>
        /// <returns>Returns true if the values of the two arcs are equal.</returns>
        public override bool Equals(object obj)
        {
            // Null or an object that is not an Arc2D is not equal.
            return obj is Arc2D && Arc2D.Equals(this, (Arc2D)obj);
        }

        /// <summary>
        /// Indicates whether this instance's center, radius, start and end angles are equal to another value.
        /// </summary>
        /// <param name="Arc1">First arc to test for equality.</param>
        /// <param name="Arc2">Second arc to test for equality.</param>
        /// <returns>Returns true if the values of the two arcs are equal.</returns>
        public static bool Equals(Arc2D Arc1, Arc2D Arc2)
        {
            // All four parts must be equal: centers by Point2D.Equals, and radius and both angles
            // differing by strictly less than SettingsManager.SystemTolerance. Example: with a
            // tolerance of 0.0001, radii 5.0 and 5.00005 match, but 5.0 and 5.0001 do not. Angles
            // are compared as raw degrees, so 0 and 360 are treated as different.
            if (Point2D.Equals(Arc1.CenterPoint, Arc2.CenterPoint) &&
                Module1.Abs(Arc1.Radius -
                         Arc2.Radius) < Dorriria.IO.SettingsManager.SystemTolerance &&
                Module1.Abs(Arc1.StartAngleDegrees -
                                Arc2.StartAngleDegrees) <
                                    Dorriria.IO.SettingsManager.SystemTolerance &&
                Module1.Abs(Arc1.EndAngleDegrees -
                                Arc2.EndAngleDegrees) <
                                    Dorriria.IO.SettingsManager.SystemTolerance
            )
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Indicates whether the values of two specified arcs are equal.
        /// </summary>
        /// <param name="Arc1">First arc to compare for equality.</param>
        /// <param name="Arc2">Second arc to compare for equality.</param>
        /// <returns>Returns true if the values of the two arcs are equal.</returns>
        public static bool operator ==(Arc2D Arc1, Arc2D Arc2)
        {
            return (Arc2D.Equals(Arc1, Arc2));
        }


        /// <summary>
        /// Indicates whether the values of two specified arcs are different.
        /// </summary>
        /// <param name="Arc1">First arc to compare for inequality.</param>
        /// <param name="Arc2">Second arc to compare for inequality.</param>
        /// <returns>Returns true if the values of the two arcs are different.</returns>
        public static bool operator !=(Arc2D Arc1, Arc2D Arc2)
        {
            return (!Arc2D.Equals(Arc1, Arc2));
        }
        #endregion
    }
}
