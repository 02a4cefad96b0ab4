using System;
using System.Runtime.InteropServices;

namespace Dorriria.Math
{
    /// <summary>
    /// Dorriria Line Representation.
    /// </summary>
    public struct Line3D : IMathObject3D
    {
        #region Fields

        /// <summary>
        /// First point on the line.
        /// </summary>
        public Point3D Point1;

        /// <summary>
        /// Second point on the line.
        /// </summary>
        public Point3D Point2;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a Dorriria line.
        /// </summary>
        /// <param name="Point1Input">First point on the line.</param>
        /// <param name="Point2Input">Second point on the line.</param>
        public Line3D(Point3D Point1Input, Point3D Point2Input)
        {
            Point1 = Point1Input;
            Point2 = Point2Input;
        }

        #endregion
        #region Public Methods

        /// <summary>
        /// Converts the line coordinates into its individual point coordinates, then converts those
        /// into a single readable string value.
        /// </summary>
        public override string ToString()
        {
            // The two endpoints are printed on separate lines in Point3D format.
            return string.Format("ep1: {0}{1}ep2: {2}", Point1, Environment.NewLine, Point2);
        }

        /// <summary>
        /// Allows the point coordinates to be retrieved or changed.
        /// </summary>
        public Point3D this [Int32 index]
        {
            get
            {
                // The indices are the Coordinate.First and Coordinate.Second values; any other
                // index throws.
                if (index == (Int32)Coordinate.First)
                    return Point1;
                if (index == (Int32)Coordinate.Second)
                    return Point2;
                throw new Dorriria.App.Exceptions.InvalidArrayIndexException();
            }

            set
            {
                if (index == (Int32)Coordinate.First)
                    Point1 = value;
                else if (index == (Int32)Coordinate.Second)
                    Point2 = value;
                else throw new Dorriria.App.Exceptions.InvalidArrayIndexException();
            }
        }

        /// <summary>
        /// Returns true if the line points are equal.  If the difference between two points' coordinates is smaller than
        /// the Dorriria System Tolerance, then the coordinates are considered equal.
        /// </summary>
        /// <param name="obj">A line to compare to this line.</param>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Equals(object obj)
        {
            // Null or an object that is not a Line3D is not equal.
            return obj is Line3D && Equals(this, (Line3D)obj);
        }

        /// <summary>
        /// Returns true if the line points are equal.  If the difference between two points' coordinates is smaller than
        /// the Dorriria System Tolerance, then the coordinates are considered equal.
        /// </summary>
        /// <param name="Line1">Line 1</param>
        /// <param name="Line2">Line 2</param>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool Equals(Line3D Line1, Line3D Line2)
        {
            // Endpoints are compared in order, so a line and its reversed copy are not equal.
            return Point3D.Equals(Line1[(Int32)Coordinate.First], Line2[(Int32)Coordinate.First]) && 
                Point3D.Equals(Line1[(Int32)Coordinate.Second], Line2[(Int32)Coordinate.Second]) ? true : false;
        }

        /// <summary>
        /// Two lines are equal if the following criterion is met; i.e., the difference between
        /// the line endpoint's coordinates is smaller than the Dorriria system tolerance:
        /// <see cref="SettingsManager.SystemTolerance"/>
        /// </summary>
        /// <param name="Line1">Line 1</param>
        /// <param name="Line2">Line 2</param>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(Line3D Line1, Line3D Line2)
        {
            return Equals(Line1, Line2);
        }

        /// <summary>
        /// Two lines are <b>not</b> equal if the following criterion is met; i.e., the difference between
        /// the line endpoint's coordinates is smaller than the Dorriria system tolerance:
        /// <see cref="SettingsManager.SystemTolerance"/>
        /// </summary>
        /// <param name="Line1">Line 1</param>
        /// <param name="Line2">Line 2</param>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(Line3D Line1, Line3D Line2)
        {
            return Equals(Line1, Line2) ? false : true;
        }
        #endregion
    }
}
