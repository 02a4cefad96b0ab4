using System;
using Dorriria.App.Exceptions;

namespace Dorriria.Math
{
    /// <summary>
    /// Structure for representing a 2D Line made up of 2 Points
    /// </summary>
    public struct Line2D : IMathObject2D
    {
        #region Public Members
        /// <summary>
        /// Point1 of the line
        /// </summary>
        public Point2D Point1;

        /// <summary>
        /// Point2 of the line
        /// </summary>
        public Point2D Point2;

        /// <summary>
        /// Accesses the points of a line by their array index. An index of 0 returns the first point of the polygon. An index of 1 returns the second point of the polygon. 
        /// </summary>
        /// <param name="index">0 accesses the first point of the polygon while 1 accesses the second point.</param>
        /// <returns>The tuple with the specified index.</returns>
        /// <exception cref="Dorriria.App.Exceptions.InvalidArrayIndexException">The index bounds are outside the bounds of the polygon's array.</exception>
        public Point2D this[int index]
        {
            // Only 0 and 1 are valid indexes; anything else throws InvalidArrayIndexException
            // rather than IndexOutOfRangeException.
            get
            {
                if (index == 0)
                {
                    return Point1;
                }
                else if (index == 1)
                {
                    return Point2;
                }
                else
                {
                    throw new InvalidArrayIndexException();
                }
            }
            // Through the indexer, this setter changes the copy it is called on. A Line2D held in
            // a collection or returned from a property must be written back to keep the change.
            set
            {
                if (index == 0)
                {
                    Point1 = value;
                }
                else if (index == 1)
                {
                    Point2 = value;
                }
                else
                {
                    throw new InvalidArrayIndexException();
                }
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Purpose: Define a structure for the starting and ending points of a Line.
        /// </summary>
        /// <param name="Point1Input">Starting point of the line</param>
        /// <param name="Point2Input">Ending point of the line</param>
        public Line2D(Point2D Point1Input, Point2D Point2Input)
        {
            Point1 = Point1Input;
            Point2 = Point2Input;
        }
        #endregion

        #region Operations
        /// <returns>A string representation of this object.</returns>
        public override string ToString()
        {
            return (string.Format("ep1: {0}{1}ep2: {2}", Point1, Environment.NewLine, Point2));
        }

        /// <summary>
        /// Indicates whether this instance's x and y position are equal to another value.
        /// </summary>
        /// <param name="obj">A line to test for equality.</param>
        /// <returns>Returns true if the values of the two lines are equal.</returns>
        public override bool Equals(object obj)
        {
            // Null or an object that is not a Line2D is not equal.
            return obj is Line2D && Line2D.Equals(this, (Line2D)obj);
        }

        /// <summary>
        /// Indicates whether this instance's x and y position are equal to another value.
        /// </summary>
        /// <param name="Line1">First line to compare for equality.</param>
        /// <param name="Line2">Second line to compare for equality.</param>
        /// <returns>Returns true if the values of the two lines are equal.</returns>
        public static bool Equals(Line2D Line1, Line2D Line2)
        {
            // The comparison is ordered: Point1 is compared with Point1 and Point2 with Point2, so
            // a line and its reversal (same endpoints swapped) are not equal. The tolerance, if
            // any, comes from Point2D.Equals.
            if ((Point2D.Equals(Line1[0], Line2[0])) && (Point2D.Equals(Line1[1], Line2[1])))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Indicates whether the values of two specified lines are equal.
        /// </summary>
        /// <param name="Line1">First line to compare for equality.</param>
        /// <param name="Line2">Second line to compare for equality.</param>
        /// <returns>Returns true if the values of the two lines are equal.</returns>
        public static bool operator ==(Line2D Line1, Line2D Line2)
        {
            return (Line2D.Equals(Line1, Line2));
        }

        /// <summary>
        /// Indicates whether the values of two specified lines are different.
        /// </summary>
        /// <param name="Line1">First line to compare for inequality.</param>
        /// <param name="Line2">Second line to compare for inequality.</param>
        /// <returns>Returns true if the values of the two lines are different.</returns>
        public static bool operator !=(Line2D Line1, Line2D Line2)
        {
            return (!Line2D.Equals(Line1, Line2));
        }
        #endregion
    }
}
