using Dorriria.Math;

namespace Dorriria.Database
{

    /// <summary>
    /// Represents a transformation matrix as a result of a solid operation.
    /// </summary>
    /// <remarks>
    /// <para>This class currently cannot be instantiated.  It is meant as a reference to read existing data in the Solids Manager window.</para>
    /// </remarks>
    public class SolidGeometry : Geometry
    {
        /// <summary>
        /// The four fields hold a base point and three axis vectors that make up the
        /// transformation.
        /// </summary>
        private Point3D m_basePoint;
        private Point3D m_xAxisVector;
        private Point3D m_yAxisVector;
        private Point3D m_zAxisVector;
        private string m_name;

        /// <summary>
        /// Initializes a new instance of the <see cref="SolidGeometry"/> class.
        /// </summary>
        protected SolidGeometry():base()
        {
            // The name starts empty, not null, so callers can read it without a null check.
            this.Name = "";
        }

        /// <summary>
        /// Loads the solid with the given entity ID.
        /// </summary>
        /// <param name="ID">The requested Entity ID.</param>
        internal SolidGeometry(int ID) : base(ID)
        {
        }

        /// <summary>
        /// Fills the placement and the name from the solid entity.
        /// </summary>
        internal override unsafe void LoadData(ent* Ent)
        {
            m_basePoint = new Point3D(&Ent->u.solid.base_pt);
            m_xAxisVector = new Point3D(&Ent->u.solid.x_axis);
            m_yAxisVector = new Point3D(&Ent->u.solid.y_axis);
            m_zAxisVector = new Point3D(&Ent->u.solid.z_axis);
            m_name = new string(Ent->u.solid.name);
        }

        /// <summary>
        /// Gets the base point.
        /// </summary>
        /// <value>the base point</value>
        public Point3D BasePoint
        {
            get { return m_basePoint; }
            set { m_basePoint = value; }
        }
        /// <summary>
        /// Gets the X-axis.
        /// </summary>
        /// <value>X-axis</value>
        public Point3D XAxisVector
        {
            get { return m_xAxisVector; }
            set { m_xAxisVector = value; }
        }
        /// <summary>
        /// Gets the Y-axis.
        /// </summary>
        /// <value>Y-axis</value>
        public Point3D YAxisVector
        {
            get { return m_yAxisVector; }
            set { m_yAxisVector = value; }
        }
        /// <summary>
        /// Gets the Z-axis.
        /// </summary>
        /// <value>Z-axis</value>
        public Point3D ZAxisVector
        {
            get { return m_zAxisVector; }
            set { m_zAxisVector = value; }
        }

        /// <summary>
        /// Gets the name of the body.
        /// </summary>
        /// <value>the body name</value>
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }


    }
}
