using System;
using System.Linq;
using Dorriria.IO;
using Dorriria.Support;
using Dorriria.Database;
using Dorriria.Database.Types;
using Dorriria.NETHook.ResourceStrings;

namespace Dorriria.Math
{
    public sealed partial class VectorManager
    {
        private VectorManager()
        {
        }

        /// <summary>
        ///  Adds two three-dimensional points.
        /// </summary>
        public static Point3D Add(Point3D Point1, Point3D Point2)
        {
            // Component-wise sum; for example (1,2,3) + (4,5,6) gives (5,7,9).
            return new Point3D(Point1.X + Point2.X, Point1.Y + Point2.Y,
                Point1.Z + Point2.Z);
        }

        /// <summary>
        ///  Adds two two-dimensional points.
        /// </summary>
        public static Point2D Add(Point2D Point1, Point2D Point2)
        {
            return new Point2D(Point1.x + Point2.x, Point1.y + Point2.y);
        }

        /// <summary>
        ///  Subtracts two three-dimensional points.
        /// </summary>
        public static Point3D Subtract(Point3D Point1, Point3D Point2)
        {
            // Component-wise difference, Point1 minus Point2; the argument order matters, for
            // example (4,5,6) - (1,2,3) gives (3,3,3).
            return new Point3D(Point1.X - Point2.X, Point1.Y - Point2.Y,
                Point1.Z - Point2.Z);
        }

        /// <summary>
        ///  Subtracts two two-dimensional points.
        /// </summary>
        public static Point2D Subtract(Point2D Point1, Point2D Point2)
        {
            // Point1 minus Point2, so this is the vector pointing from Point2 to Point1.
            return new Point2D(Point1.x - Point2.x, Point1.y - Point2.y);
        }

        /// <summary>
        ///  Forms the linear combination of two three-dimensional points.
        /// </summary>
        public static Point3D LinearCombination(Point3D Point1, double ScalePoint1,
            Point3D Point2, double ScalePoint2)
        {
            // Computes a*P1 + b*P2 per component; with a = 1-t and b = t it interpolates between
            // the points, for example t = 0.5 gives the midpoint.
            return new Point3D(ScalePoint1 * Point1.X + ScalePoint2 * Point2.X,
               ScalePoint1 * Point1.Y + ScalePoint2 * Point2.Y,
               ScalePoint1 * Point1.Z + ScalePoint2 * Point2.Z);
        }

        /// <summary>
        ///  Forms the linear combination of two two-dimensional points.
        /// </summary>
        public static Point2D LinearCombination(Point2D Point1, double ScalePoint1,
            Point2D Point2, double ScalePoint2)
        {
            // 2D form of a*P1 + b*P2; for example a = b = 0.5 on (0,0) and (2,4) gives (1,2).
            return new Point2D(ScalePoint1 * Point1.x + ScalePoint2 * Point2.x,
               ScalePoint1 * Point1.y + ScalePoint2 * Point2.y);
        }

        /// <summary>
        ///  Scale a three-dimensional point.
        /// </summary>
        public static Point3D Scale(Point3D Point, double ScaleValue)
        {
            // Each component is multiplied by ScaleValue; a negative value also reverses the
            // direction.
            return new Point3D(ScaleValue * Point.X, ScaleValue * Point.Y, ScaleValue * Point.Z);
        }

        /// <summary>
        ///  Scale a two-dimensional point.
        /// </summary>
        public static Point2D Scale(Point2D Point, double ScaleValue)
        {
            return new Point2D(ScaleValue * Point.x, ScaleValue * Point.y);
        }

        /// <summary>
        ///  Creates a unit vector in the direction of the vector of the given three-dimensional point.
        /// </summary>
        public static Point3D Normalize(Point3D Point)
        {
            // Length is 0 only for the exact zero vector; very small vectors are still divided and
            // may lose precision.
            double d = Length(Point);
            Point3D point3D;

            // An exact zero-length vector is returned unchanged as (0,0,0), not as a unit vector,
            // so callers cannot assume a length of 1.
            if ((d != 0.0))
            {
                // Example: (3,0,4) has length 5 and becomes (0.6,0,0.8).
                point3D = new Point3D(Point.X / d, Point.Y / d, Point.Z / d);
            }

            else
                point3D = Point;

            return point3D;
        }

        /// <summary>
        ///  Creates a unit vector in the direction of the vector of the given two-dimensional point.
        /// </summary>
        public static Point2D Normalize(Point2D Point)
        {
            double d = Length(Point);
            Point2D point2D;
            // Don't divide by 0.0
            if ((d != 0.0))
            {
                // Example: (3,4) has length 5 and becomes (0.6,0.8).
                point2D = new Point2D(Point.x / d, Point.y / d);
            }

            else
                point2D = Point;

            return point2D;
        }

        /// <summary>
        ///  Rotates a three-dimensional point about a given anchor point around a given axis. 
        /// </summary>
        public static Point3D Rotate(Point3D Point, Point3D AnchorPoint, Point3D Axis, double RotationAngle)
        {
            Point3D point3D, vectorToRotate, rotatedVector;
            // The point is moved so the anchor sits at the origin, rotated about the axis there,
            // then moved back.
            vectorToRotate = Subtract(Point, AnchorPoint);
            // Calls the axis-and-angle overload that has no anchor point; the axis is passed
            // through as given.
            rotatedVector = Rotate(vectorToRotate, Axis, RotationAngle);
            point3D = Add(AnchorPoint, rotatedVector);
            return point3D;
        }

        /// <summary>
        ///  Rotates a three-dimensional vector around a given axis through the origin by an angle in radians.
        ///  The axis is normalized here, so any non-zero length will do.
        /// </summary>
        public static Point3D Rotate(Point3D Point, Point3D Axis, double RotationAngle)
        {
            // Rodrigues' formula: v cos + (k x v) sin + k (k . v)(1 - cos), with k the unit axis.
            Point3D k = Normalize(Axis);
            double cosine = System.Math.Cos(RotationAngle);
            double sine = System.Math.Sin(RotationAngle);
            return Add(Add(Scale(Point, cosine), Scale(Cross(k, Point), sine)),
                Scale(k, Dot(k, Point) * (1.0 - cosine)));
        }

        /// <summary>
        ///  Rotates a two-dimensional point about a given anchor point. 
        /// </summary>
        public static Point2D Rotate(Point2D Point, Point2D AnchorPoint, double Cosine, double Sine)
        {
            Point2D point2D, rotatedPoint, vectorToRotate;
            vectorToRotate = Subtract(Point, AnchorPoint);
            // Standard 2D rotation matrix applied to the offset from the anchor. The caller
            // supplies the cosine and sine of one angle; values that are not a matching pair also
            // scale the point.
            rotatedPoint = new Point2D(Cosine * vectorToRotate.x - Sine * vectorToRotate.y,
                Sine * vectorToRotate.x + Cosine * vectorToRotate.y);
            point2D = Add(AnchorPoint, rotatedPoint);
            return point2D;
        }

        /// <summary>
        ///  Returns the z component of the cross product of two two-dimensional points.
        /// </summary>
        public static double CrossZComponent(Point2D Point1, Point2D Point2)
        {
            double ret;
            // The sign tells the turn direction: positive when Point2 lies counterclockwise of
            // Point1. Example: (1,0) and (0,1) give 1.
            ret = (Point1.x * Point2.y - Point1.y * Point2.x);
            return ret;
        }

        /// <summary>
        ///  Returns the dot product of two three-dimensional points. 
        /// </summary>
        public static double Dot(Point3D Point1, Point3D Point2)
        {
            double dot;
            // Zero for perpendicular vectors; for unit vectors it equals the cosine of the angle
            // between them.
            dot = Point1.X * Point2.X + Point1.Y * Point2.Y + Point1.Z * Point2.Z;
            return dot;
        }

        /// <summary>
        ///  Returns the dot product of two two-dimensional points. 
        /// </summary>
        public static double Dot(Point2D Point1, Point2D Point2)
        {
            double dot;
            dot = Point1.x * Point2.x + Point1.y * Point2.y;
            return dot;
        }

        /// <summary>
        ///  Returns the length of a three-dimensional position vector.
        /// </summary>
        public static double Length(Point3D Point)
        {
            double length;
            // Euclidean norm with no guard against overflow for very large components.
            length = System.Math.Sqrt(Point.X * Point.X + Point.Y * Point.Y + Point.Z * Point.Z);
            return length;
        }

        /// <summary>
        ///  Returns the length of a two-dimensional position vector.
        /// </summary>
        public static double Length(Point2D Point)
        {
            double length = System.Math.Sqrt(Point.x * Point.x + Point.y * Point.y);
            return length;
        }

        /// <summary>
        ///  Returns the angle to the direction of a two-dimensional vector in degrees.
        ///  Angles are measured CCW from [1, 0].
        /// </summary>
        public static double AngleDegrees(Point2D Point)
        {
            double degrees;
            // The result lies in [0, 360) because AngleRadians returns [0, 2π).
            degrees = RadiansToDegrees(AngleRadians(Point));
            return degrees;
        }

        /// <summary>
        ///  Returns the angle to the direction of a two-dimensional vector in radians.
        ///  If the vector is [0, 0] it returns 0.0.
        ///  Angles are returned in radians from 0 to 2 PI.
        /// </summary>
        public static double AngleRadians(Point2D Point)
        {
            double a, angle;
            // Vectors with a squared length below 1e-12, that is a length below 1e-6, are treated
            // as zero and give angle 0.
            if ((Point.x * Point.x + Point.y * Point.y) < 0.000000000001)
            {
                angle = 0.0;
            }
            else
            {
                a = System.Math.Atan2(Point.y, Point.x);
                // Atan2 returns (-π, π]; negative results are shifted by 2π so the range is [0,
                // 2π). For example, (0,-1) gives 3π/2.
                if (a < 0.0) a = a + 2.0 * System.Math.PI;
                angle = a;
            }
            return angle;
        }

        /// <summary>
        ///  Returns the number of radians for an angle in degrees.
        /// </summary>
        public static double DegreesToRadians(double Degrees)
        {
            // The factor is π/180; for example 180 degrees gives π.
            double Radians = Degrees * 0.01745329251994329;
            return Radians;
        }

        /// <summary>
        ///  Returns the number of degrees for an angle in radians.
        /// </summary>
        public static double RadiansToDegrees(double Radians)
        {
            // The factor is 180/π; for example π/2 gives 90 degrees.
            double Degrees = Radians * 57.29577951308233;
            return Degrees;
        }

        /// <summary>
        ///  Returns the distance between two three-dimensional points.
        /// </summary>
        public static double Distance(Point3D Point1, Point3D Point2)
        {
            double distance;
            // Equals Length(Subtract(Point2, Point1)), written out directly.
            distance = System.Math.Sqrt((Point2.X - Point1.X) * (Point2.X - Point1.X) +
               (Point2.Y - Point1.Y) * (Point2.Y - Point1.Y) +
               (Point2.Z - Point1.Z) * (Point2.Z - Point1.Z));
            return distance;
        }

        /// <summary>
        /// Returns the distance between two two-dimensional points.
        /// </summary>
        public static double Distance(Point2D Point1, Point2D Point2)
        {
            double distance;
            distance = System.Math.Sqrt((Point2.x - Point1.x) * (Point2.x - Point1.x) +
               (Point2.y - Point1.y) * (Point2.y - Point1.y));
            return distance;
        }

        /// <summary>
        ///  Returns a Point3D object with values set to the cross product of two three-dimensional points.
        /// </summary>
        public static Point3D Cross(Point3D Point1, Point3D Point2)
        {
            // Right-handed cross product; for example x cross y gives z. The argument order flips
            // the sign.
            return new Point3D(Point1.Y * Point2.Z - Point1.Z * Point2.Y,
               Point1.Z * Point2.X - Point1.X * Point2.Z, Point1.X * Point2.Y - Point1.Y * Point2.X);
        }
    }
}
