/*
 * Value type for an arc: a center point, a radius, and start and end angles in degrees, with no
 * checks on any of them. Equality compares the center with Point3D.Equals and each number within
 * SettingsManager.SystemTolerance, and the == and != operators use the same test.
 */
using System;
using System.Runtime.InteropServices;
using Dorriria.IO;

namespace Dorriria.Math
{
    public struct Arc3D : IMathObject3D
    {
        /// <summary>
        /// : this() zero-initializes every field first, which a struct constructor needs before it
        /// may call the property setters.
        /// </summary>
        public Arc3D(Point3D CenterPoint, double Radius, double StartAngleDegrees, double EndAngleDegrees) : this()
        {
            this.Radius = Radius;
            this.StartAngleDegrees = StartAngleDegrees;
            this.EndAngleDegrees = EndAngleDegrees;
            this.CenterPoint = CenterPoint;
        }

        public Point3D CenterPoint;

        public double Radius
        {
            get { return m_Radius; }
            set { m_Radius = value; }
        }

        public double StartAngleDegrees
        {
            get { return m_StartAngleDegrees; }
            set { m_StartAngleDegrees = value; }
        }

        public double EndAngleDegrees
        {
            get { return m_EndAngleDegrees; }
            set { m_EndAngleDegrees = value; }
        }

        private double m_Radius;
        private double m_StartAngleDegrees;
        private double m_EndAngleDegrees;

        #region Operator methods

        public override string ToString()
        {
            // Prints three lines: the radius, the center, then both angles, with numbers shown to
            // four decimals.
            return string.Format("rad: {0:F4}{1}ctr: {2}{3}sa: {4:F4} ea: {5:F4}",
                Radius, Environment.NewLine, CenterPoint, Environment.NewLine,
                StartAngleDegrees, EndAngleDegrees);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Equals(object obj)
        {
            // Any object that is not an Arc3D, null included, is unequal.
            return obj is Arc3D && Arc3D.Equals(this, (Arc3D)obj);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool Equals(Arc3D Arc1, Arc3D Arc2)
        {
            // Angles are compared as raw numbers, so an arc from 0 to 360 does not equal one from
            // 360 to 720, though both trace the same circle. Because each test uses a tolerance,
            // equality need not be transitive. With a tolerance of 0.001, radii 1.0000, 1.0008 and
            // 1.0016 give two equal neighbouring pairs, yet the outer pair differ.
            if (Point3D.Equals(Arc1.CenterPoint, Arc2.CenterPoint)
                && Module1.Abs(Arc1.Radius - Arc2.Radius) < SettingsManager.SystemTolerance
                && Module1.Abs(Arc1.StartAngleDegrees - Arc2.StartAngleDegrees) < SettingsManager.SystemTolerance
                && Module1.Abs(Arc1.EndAngleDegrees - Arc2.EndAngleDegrees) < SettingsManager.SystemTolerance)
            {
                return true;
            }
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(Arc3D Arc1, Arc3D Arc2)
        {
            return Arc3D.Equals(Arc1, Arc2);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(Arc3D Arc1, Arc3D Arc2)
        {            
            return !Arc3D.Equals(Arc1, Arc2);
        }
        #endregion Operator methods

    }
}
