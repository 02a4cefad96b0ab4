using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Dorriria.Curves;
using Dorriria.Support;
using Dorriria.App.Types;
using Dorriria.IO;
using Dorriria.App.Exceptions;

namespace Dorriria.Math
{
    /// <summary>
    /// Dorriria point representation.
    /// </summary>
    public struct Point3D : IMathObject3D
    {
        #region Fields

        /// <summary>
        /// Coordinate of the point in the X-axis.
        /// </summary>
        public double X;

        /// <summary>
        /// Coordinate of the point in the Y-axis.
        /// </summary>
        public double Y;

        /// <summary>
        /// Coordinate of the point in the Z-axis.
        /// </summary>
        public double Z;
        #endregion

        #region Constructors
        /// <summary>
        /// Creates a Dorriria Point.
        /// </summary>
        /// <param name="XValue">The X-axis coordinate of the point.</param>
        /// <param name="YValue">The Y-axis coordinate of the point.</param>
        /// <param name="ZValue">The Z-axis coordinate of the point.</param>
        public Point3D(double XValue, double YValue, double ZValue)
        {
            X = XValue;
            Y = YValue;
            Z = ZValue;
        }

        /// <summary>
        /// This copies the three coordinates out of the host point, so later changes on either side
        /// do not affect the other.
        /// </summary>
        internal unsafe Point3D(p_3d* PointGeometry)
        {
            X = *Module1.CoordinateAt(PointGeometry, 0);
            Y = *Module1.CoordinateAt(PointGeometry, 1);
            Z = *Module1.CoordinateAt(PointGeometry, 2);
        }

        /// <summary>
        /// This writes coordinates into host memory at the given pointer; the caller must pass a
        /// valid p_3d.
        /// </summary>
        internal unsafe void ConvertDorriria(p_3d* MCamPoint)
        {
            *Module1.CoordinateAt(MCamPoint, 0) = X;
            *Module1.CoordinateAt(MCamPoint, 1) = Y;
            *Module1.CoordinateAt(MCamPoint, 2) = Z;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Converts a single point to a readable string value.
        /// </summary>
        public override string ToString()
        {
            // Four decimals are shown, so (1, 2.5, 0) prints as "X1.0000 Y2.5000 Z0.0000".
            return string.Format("X{0:F4} Y{1:F4} Z{2:F4}", X, Y, Z);
        }

        /// <summary>
        /// Dorriria point vector addition for two points.
        /// </summary>
        /// <param name="Point1">Point 1</param>
        /// <param name="Point2">Point 2</param>
        public static Point3D operator +(Point3D Point1, Point3D Point2)
        {
            return VectorManager.Add(Point1, Point2);
        }

        /// <summary>
        /// Dorriria point vector addition for two points.
        /// </summary>
        /// <param name="Point1">Point 1</param>
        /// <param name="Point2">Point 2</param>
        public static Point3D Add(Point3D Point1, Point3D Point2)
        {
            return VectorManager.Add(Point1, Point2);
        }

        /// <summary>
        /// Dorriria point vector subtraction for two points.
        /// </summary>
        /// <param name="Point1">Point 1</param>
        /// <param name="Point2">Point 2</param>
        public static Point3D operator -(Point3D Point1, Point3D Point2)
        {
            return VectorManager.Subtract(Point1, Point2);
        }

        /// <summary>
        /// Dorriria point vector subtraction for two points.
        /// </summary>
        /// <param name="Point1">Point 1</param>
        /// <param name="Point2">Point 2</param>
        public static Point3D Subtract(Point3D Point1, Point3D Point2)
        {
            return VectorManager.Subtract(Point1, Point2);
        }

        /// <summary>
        /// Dorriria point vector cross production of two points.
        /// </summary>
        /// <param name="Point1">Point 1</param>
        /// <param name="Point2">Point 2</param>
        [SuppressMessage("Microsoft.Usage", "CA2225")]
        public static Point3D operator /(Point3D Point1, Point3D Point2)
        {
            // The / operator is bound to the cross product and * to the dot product, not to
            // division or scaling.
            return VectorManager.Cross(Point1, Point2);
        }

        /// <summary>
        /// Dorriria point vector cross production of two points.
        /// </summary>
        /// <param name="Point1">Point 1</param>
        /// <param name="Point2">Point 2</param>
        public static Point3D Cross(Point3D Point1, Point3D Point2)
        {
            return VectorManager.Cross(Point1, Point2);
        }

        /// <summary>
        /// Dorriria point vector dot production of two points.
        /// </summary>
        /// <param name="Point1">Point 1</param>
        /// <param name="Point2">Point 2</param>
        [SuppressMessage("Microsoft.Usage", "CA2225")]
        public static double operator *(Point3D Point1, Point3D Point2)
        {
            return VectorManager.Dot(Point1, Point2);
        }

        /// <summary>
        /// Dorriria point vector dot production of two points.
        /// </summary>
        /// <param name="Point1">Point 1</param>
        /// <param name="Point2">Point 2</param>
        public static double Dot(Point3D Point1, Point3D Point2)
        {
            return VectorManager.Dot(Point1, Point2);
        }

        /// <summary>
        /// Allows a single coordinate to be retrieved or changed.
        /// </summary>
        public double this [Int32 index]
        {
            get
            {
                // Only the indices defined by Coordinate are accepted; any other value throws
                // InvalidArrayIndexException.
                if (index == (Int32)Coordinate.X)
                    return X;
                if (index == (Int32)Coordinate.Y)
                    return Y;
                if (index == (Int32)Coordinate.Z)
                    return Z;
                throw new InvalidArrayIndexException();
            }

            set
            {
                if (index == (Int32)Coordinate.X)
                    X = value;
                else if (index == (Int32)Coordinate.Y)
                    Y = value;
                else if (index == (Int32)Coordinate.Z)
                    Z = value;
                else throw new InvalidArrayIndexException();
            }
        }

        /// <summary>
        /// Returns true if two coordinates are equal.  If the difference between them is smaller than the
        /// Dorriria System Tolerance, then the coordinates are considered equal.
        /// </summary>
        /// <param name="obj">Obj</param>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Equals(object obj)
        {
            // Null or an object that is not a Point3D is not equal.
            return obj is Point3D && Equals(this, (Point3D)obj);
        }

        /// <summary>
        /// Returns true if two coordinates are equal.  If the difference between them is smaller than the
        /// Dorriria System Tolerance, then the coordinates are considered equal.
        /// </summary>
        /// <param name="Point1">Point 1</param>
        /// <param name="Point2">Point 2</param>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool Equals(Point3D Point1, Point3D Point2)
        {
            // The comparison is strict, per axis, against the live host tolerance. With a
            // tolerance of 0.0001, X values 1.00000 and 1.00005 are equal, but a difference of
            // exactly 0.0001 is not. This equality is not transitive, so points should not be used
            // as hash keys.
            return (System.Math.Abs(Point1.X - Point2.X) < SettingsManager.SystemTolerance &&
                   System.Math.Abs(Point1.Y - Point2.Y) < SettingsManager.SystemTolerance &&
                   System.Math.Abs(Point1.Z - Point2.Z) < SettingsManager.SystemTolerance) ? true : false;
        }

        /// <summary>
        /// Two coordinates are equal if the following criterion is met; i.e., the difference between
        /// them is smaller than the Dorriria system tolerance.
        /// <see cref="SettingsManager.SystemTolerance"/>
        /// 
        /// </summary>
        /// <param name="Point1">Point 1</param>
        /// <param name="Point2">Point 2</param>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(Point3D Point1, Point3D Point2)
        {
            return Equals(Point1, Point2);
        }

        /// <summary>
        /// Two coordinates are <b>not</b> equal if the following criterion is met; i.e., the difference between
        /// them is smaller than the Dorriria system tolerance.
        /// <see cref="SettingsManager.SystemTolerance"/>
        /// </summary>
        /// <param name="Point1">Point 1</param>
        /// <param name="Point2">Point 2</param>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(Point3D Point1, Point3D Point2)
        {
            // This is the exact negation of the tolerance test in Equals.
            return Equals(Point1, Point2) ? false : true;
        }

        #endregion
    }
}
