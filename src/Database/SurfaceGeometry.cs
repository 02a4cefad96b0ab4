using Dorriria.Math;
using System;
using System.Runtime.InteropServices;

namespace Dorriria.Database
{
    /// <summary>
    /// Represents a nurb surface geometry.
    /// </summary>
    /// <remarks>
    /// <para>This class currently cannot be instantiated.  It is meant as a reference to read existing
    /// data in the Surface window.</para>
    /// </remarks>
    public abstract class SurfaceGeometry : Geometry
    {
        #region Fields
        /// <summary>
        /// These fields are filled from outside through the public setters and are not checked
        /// against each other.
        /// </summary>
        private byte m_SurfaceDensity;
        private byte m_SurfaceShaded;
        /// <summary>
        /// The closed and reversed flags describe the surface parameterization.
        /// </summary>
        private bool m_IsUClosed;
        private bool m_IsVClosed;
        private bool m_IsNormalReversed;
        private bool m_IsMovingAlongV;
        private bool m_IsMovingLowToHighInU;
        private bool m_IsMovingLowToHighInV;
        private bool m_IsReady;
        /// <summary>
        /// IsBad covers the whole surface, while the four edge flags report the ends of U and V
        /// separately.
        /// </summary>
        private bool m_IsBad;
        private bool m_IsBadLowU;
        private bool m_IsBadHighU;
        private bool m_IsBadLowV;
        private bool m_IsBadHighV;
        /// <summary>
        /// The U and V limits are the parameter range, which is separate from the XYZ extents
        /// below.
        /// </summary>
        private double m_MinU;
        private double m_MaxU;
        private double m_MinV;
        private double m_MaxV;
        /// <summary>
        /// The X, Y and Z limits are extents in model space; no rule that the minimum is at most
        /// the maximum is enforced.
        /// </summary>
        private double m_MinX;
        private double m_MaxX;
        private double m_MinY;
        private double m_MaxY;
        private double m_MinZ;
        private double m_MaxZ;
        private double m_Radius;
        private double m_MaxCurvatureU;
        private double m_MaxCurvatureV;
        private double m_MaxCurvatureHigh;
        private double m_MaxCurvatureLow;
        /// <summary>
        /// This value is used only by the Build Surface dialog box.
        /// </summary>
        private short m_CheckSurfaceInfo;
        private Dorriria.Math.Point3D m_Center;

        #endregion

        /// <summary>
        /// Initializes a new instance with the given geometry ID
        /// </summary>
        internal SurfaceGeometry(int ID):base(ID)
        {
        }
        #region Properties
        /// <summary>
        /// Gets the surface density
        /// </summary>
        public byte SurfaceDensity
        {
            get { return m_SurfaceDensity; }
            set { m_SurfaceDensity = value; }
        }

        /// <summary>
        /// Gets the surface shaded value
        /// </summary>
        public byte SurfaceShaded
        {
            get { return m_SurfaceShaded; }
            set { m_SurfaceShaded = value; }
        }

        /// <summary>
        /// Gets whether the surface is closed in U
        /// </summary>
        public bool IsUClosed
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_IsUClosed; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { m_IsUClosed = value; }
        }

        /// <summary>
        /// Gets whether the surface is closed in V
        /// </summary>
        public bool IsVClosed
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_IsVClosed; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { m_IsVClosed = value; }
        }

        /// <summary>
        /// Gets whether the surface's normal is reversed
        /// </summary>
        public bool IsNormalReversed
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_IsNormalReversed; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { m_IsNormalReversed = value; }
        }

        /// <summary>
        /// Gets whether the surface moves along V
        /// </summary>
        public bool IsMovingAlongV
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_IsMovingAlongV; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { m_IsMovingAlongV = value; }
        }

        /// <summary>
        /// Gets whether the surface is moving from low to high in U
        /// </summary>
        public bool IsMovingLowToHighInU
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_IsMovingLowToHighInU; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { m_IsMovingLowToHighInU = value; }
        }

        /// <summary>
        /// Gets whether the surface is moving from low to high in V
        /// </summary>
        public bool IsMovingLowToHighInV
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_IsMovingLowToHighInV; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { m_IsMovingLowToHighInV = value; }
        }

        /// <summary>
        /// Gets whether the surface data has been regenerated
        /// </summary>
        public bool IsReady
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_IsReady; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { m_IsReady = value; }
        }

        /// <summary>
        /// Gets whether the whole surface is bad
        /// </summary>
        public bool IsBad
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_IsBad; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { m_IsBad = value; }
        }

        /// <summary>
        /// Gets whether the surface is bad at the low end of U
        /// </summary>
        public bool IsBadLowU
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_IsBadLowU; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { m_IsBadLowU = value; }
        }

        /// <summary>
        /// Gets whether the surface is bad at the high end of U
        /// </summary>
        public bool IsBadHighU
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_IsBadHighU; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { m_IsBadHighU = value; }
        }

        /// <summary>
        /// Gets whether the surface is bad at the low end of V
        /// </summary>
        public bool IsBadLowV
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_IsBadLowV; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { m_IsBadLowV = value; }
        }

        /// <summary>
        /// Gets whether the surface is bad at the high end of V
        /// </summary>
        public bool IsBadHighV
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_IsBadHighV; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { m_IsBadHighV = value; }
        }

        /// <summary>
        /// Gets min U
        /// </summary>
        public double MinU
        {
            get { return m_MinU; }
            set { m_MinU = value; }
        }

        /// <summary>
        /// Gets max U
        /// </summary>
        public double MaxU
        {
            get { return m_MaxU; }
            set { m_MaxU = value; }
        }

        /// <summary>
        /// Gets min V
        /// </summary>
        public double MinV
        {
            get { return m_MinV; }
            set { m_MinV = value; }
        }

        /// <summary>
        /// Gets max V
        /// </summary>
        public double MaxV
        {
            get { return m_MaxV; }
            set { m_MaxV = value; }
        }

        /// <summary>
        /// Gets min X
        /// </summary>
        public double MinX
        {
            get { return m_MinX; }
            set { m_MinX = value; }
        }

        /// <summary>
        /// Gets max X
        /// </summary>
        public double MaxX
        {
            get { return m_MaxX; }
            set { m_MaxX = value; }
        }

        /// <summary>
        /// Gets min Y
        /// </summary>
        public double MinY
        {
            get { return m_MinY; }
            set { m_MinY = value; }
        }

        /// <summary>
        /// Gets max Y
        /// </summary>
        public double MaxY
        {
            get { return m_MaxY; }
            set { m_MaxY = value; }
        }

        /// <summary>
        /// Gets min Z
        /// </summary>
        public double MinZ
        {
            get { return m_MinZ; }
            set { m_MinZ = value; }
        }

        /// <summary>
        /// Gets max Z
        /// </summary>
        public double MaxZ
        {
            get { return m_MaxZ; }
            set { m_MaxZ = value; }
        }

        /// <summary>
        /// Gets radius
        /// </summary>
        public double Radius
        {
            get { return m_Radius; }
            set { m_Radius = value; }
        }

        /// <summary>
        /// Gets max curvature at U
        /// </summary>
        public double MaxCurvatureU
        {
            get { return m_MaxCurvatureU; }
            set { m_MaxCurvatureU = value; }
        }

        /// <summary>
        /// Gets max curvature at V
        /// </summary>
        public double MaxCurvatureV
        {
            get { return m_MaxCurvatureV; }
            set { m_MaxCurvatureV = value; }
        }

        /// <summary>
        /// Gets max curvature high
        /// </summary>
        public double MaxCurvatureHigh
        {
            get { return m_MaxCurvatureHigh; }
            set { m_MaxCurvatureHigh = value; }
        }

        /// <summary>
        /// Gets max curvature low
        /// </summary>
        public double MaxCurvatureLow
        {
            get { return m_MaxCurvatureLow; }
            set { m_MaxCurvatureLow = value; }
        }

        /// <summary>
        /// Gets check surface info which is used for the 
        /// Build Surface dialog box
        /// </summary>
        public short CheckSurfaceInfo
        {
            get { return m_CheckSurfaceInfo; }
            set { m_CheckSurfaceInfo = value; }
        }

        /// <summary>
        /// Gets the center
        /// </summary>
        public Point3D Center
        {
            get { return m_Center; }
            set { m_Center = value; }
        }
        #endregion
    }
}
