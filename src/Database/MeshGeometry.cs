using System;

using Dorriria;

namespace Dorriria.Database
{
  /// <summary>
  /// Based on an implementation of a Solid's IGES Mesh entity.
  /// </summary>
  public class MeshGeometry : Geometry
  {
    /// <summary>
    /// These fields have no setters; LoadData fills them from the mesh entity.
    /// </summary>
    private short m_MeshType;
    private long m_DataIndex;
    private Dorriria.Math.Point3D m_MinPt;
    private Dorriria.Math.Point3D m_MaxPt;
    /// <summary>
    /// When this is false, MinPt and MaxPt should not be relied on as bounds.
    /// </summary>
    private bool m_MinMaxIsValid;
    private short m_UseType;
    /// <summary>
    /// The field is 16 bits wide, so flags above bit 15 in the RenderFlags summary cannot be held
    /// in it.
    /// </summary>
    private UInt16 m_RenderFlags;

    /// <summary>
    /// Calling constructor for this object. User should not have to instantiate an object of this type.
    /// SearchManager will do it for you.
    /// </summary>
    /// <param name="ID">The requested Entity ID.</param>
    internal MeshGeometry(int ID) : base(ID) {}

    /// <summary>
    /// Fills the fields from the mesh entity.
    /// </summary>
    internal override unsafe void LoadData(ent* Ent)
    {
      m_MeshType = Ent->u.mesh.mesh_type;
      m_DataIndex = Ent->u.mesh.data_index;
      m_MinPt = new Dorriria.Math.Point3D(&Ent->u.mesh.min_pt);
      m_MaxPt = new Dorriria.Math.Point3D(&Ent->u.mesh.max_pt);
      m_MinMaxIsValid = Ent->u.mesh.min_max_valid;
      m_UseType = Ent->u.mesh.use_type;
      m_RenderFlags = Ent->u.mesh.render_flags;
    }

    /// <summary>
    /// The type of transformation used (if any)
    /// </summary>
    public short MeshType { get { return m_MeshType; } }

    /// <summary>
    /// Required NULL in IGES v5.3
    /// </summary>
    public long DataIndex { get { return m_DataIndex; } }

    /// <summary>
    /// minimum Point
    /// </summary>
    public Dorriria.Math.Point3D MinPt { get { return m_MinPt; } }

    /// <summary>
    /// Maximum Point
    /// </summary>
    public Dorriria.Math.Point3D MaxPt { get { return m_MaxPt; } }

    /// <summary>
    /// Min/Max Fields are valid
    /// </summary>
    public bool MinMaxIsValid { get { return m_MinMaxIsValid; } }

    /// <summary>
    /// 0 Definition Space 1 Neutral 2 Use 3 Circular 
    /// </summary>
    public short UseType { get { return m_UseType; } }

    /// <summary>
    /// Render Options Mask.  Default (0)-&gt;(1036).  
    /// 
    /// b0 UseType a, R, or G 
    /// b1 a, R, G control 
    /// b2 UseType a or R 0=eq spacing 
    /// b3 UseType a or R 0=zero feed rate 
    /// b4 UseType G 0=equal mode spacing 
    /// b5 unused must zero 
    /// b6 UseType R 0=perp vertices 
    /// b7 UseType R 0=faceted render 
    /// b8-15 unused 
    /// b16 meaningful 
    /// b17 3/4/5/7 Face approx in IGES v5.3 
    /// b18 3/4 unused must zero 
    /// b19 unused must zero 
    /// b20 3/4 degree 1, uniform 0, NA 2 
    /// b21 5/7 Ruled 0, Run, 1 Coons, 2 Coons, 3 Bilinear, 4 
    /// b22 7 must zero 
    /// b23 7 0 faceted, 1 smooth 
    /// b24 unused 
    /// b26 unused 
    /// </summary>
    public UInt16 RenderFlags { get { return m_RenderFlags; } }
  }
}
