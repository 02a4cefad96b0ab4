/*
 * Holds one Point3D in Data as a database geometry entity. Constructors set it from coordinates,
 * from a given point, from the default point or from a stored entity ID. LoadData and StoreData
 * copy it to and from the host record's point field, and XformData moves it with Apply.
 */
using Dorriria.Database;
using Dorriria.Math;

namespace Dorriria.BasicGeometry
{
    public class PointGeometry : Geometry
    {
        public PointGeometry(double x, double y, double z) : base()
        {
            Data = new Point3D(x, y, z);
        }

        public PointGeometry(Point3D InitialData) : base()
        {
            Data = InitialData;
        }

        public PointGeometry() : base()
        {
          Data = new Point3D();
        }

        /// <summary>
        /// Data falls back to a default point only when the base constructor for the ID leaves the
        /// object invalid.
        /// </summary>
        internal PointGeometry(int ID) : base(ID)
        {
          if (!m_Valid)
          {
            Data = new Point3D();
          }
        }

        internal override unsafe void LoadData(ent* Ent)
        {
            Data = new Point3D(&Ent->u.pt);
        }

        internal override unsafe bool StoreData(ent* Ent)
        {
            Ent->id_type = Module1.P_ID;
            Data.ConvertDorriria(&Ent->u.pt);
            return true;
        }

        internal override bool XformData(Point3D Fixed, Matrix3D Linear, Point3D Shift)
        {
            Data = Apply(Fixed, Linear, Shift, Data);
            return true;
        }

        #region Operator methods

        public override string ToString()
        {
            return string.Format("{0}", Data);
        }

        #endregion Operator methods

        public Point3D Data;
    }
}
