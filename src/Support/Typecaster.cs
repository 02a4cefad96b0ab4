using System;

using Dorriria.Database;
using Dorriria.Support;
using Dorriria.Database.Types;

namespace Dorriria.Support 
{
  /// <summary>
  /// This object has static members that allow you to do typecasting within Dorriria. 
  /// Currently, only static methods exist. Constructors are private so that the object 
  /// cannot be instantiated.
  /// </summary>
  public partial class Typecaster
  {
    /// <summary>
    /// Private constructor to ensure Typecaster cannot be instantiated. If instantiated, NullReferenceExceptions
    /// are likely going to occur when you try to call an instance method on an instance of this object.
    /// </summary>
    private Typecaster() { }

    /// <summary>
    /// Converts an unmanaged pointer to an Entity object into its subclass if the subclass is supported by the API. 
    /// Otherwise, simply uses the Geometry class.
    /// </summary>
    /// <param name="dbEntityPtr">Unmanaged pointer to an Entity object in C/C++</param>
    /// <returns>An Entity object converted into a subclass of Entity if supported, and just Geometry otherwise.</returns>
    public static Dorriria.Database.Geometry GeometryCaster(IntPtr dbEntityPtr)
    {
      // Passing false selects the default casting behaviour of the two-argument overload.
      return GeometryCaster(dbEntityPtr, false);
    }

    /// <summary>
    /// Converts an unmanaged pointer to an Entity object into its subclass if the subclass is supported by the API.
    /// </summary>
    /// <param name="dbEntityPtr">Unmanaged pointer to an Entity object in C/C++</param>
    /// <param name="ThrowIfUnsupported">Throw a TypeCasterException instead of returning null for an unsupported entity.</param>
    /// <returns>The entity as a PointGeometry, ArcGeometry, SolidGeometry, MeshGeometry or NURBSSurfaceGeometry; null otherwise.</returns>
    public static unsafe Dorriria.Database.Geometry GeometryCaster(IntPtr dbEntityPtr, bool ThrowIfUnsupported)
    {
      ent* Ent = (ent*)dbEntityPtr;
      switch (Ent->id_type)
      {
        case Module1.P_ID:
          return new Dorriria.BasicGeometry.PointGeometry(Ent->id);
        case Module1.A_ID:
          return new Dorriria.Curves.ArcGeometry(Ent->id);
        case Module1.SOLID_ID:
          return new SolidGeometry(Ent->id);
        case Module1.MESH_ID:
          return new MeshGeometry(Ent->id);
        case Module1.SURF_ID:
          return new NURBSSurfaceGeometry(Ent->id);
      }
      if (ThrowIfUnsupported)
        throw new Dorriria.App.Exceptions.TypeCasterException();
      return null;
    }

    /// <summary>
    /// Converts an unmanaged pointer to an Entity object into a ViewEntity.
    /// </summary>
    /// <param name="ViewEnt">Unmanaged pointer to an Entity object in C/C++</param>
    /// <returns>An Entity casted into a View if the resulting view is valid, null otherwise.</returns>
    public static unsafe Dorriria.Database.MCView ViewCaster(view_ent* ViewEnt) 
    {
      // The view is built only from the entity's format_important_attributes, so ViewEnt must
      // point to a valid view entity when this runs.
      MCView ret = new MCView(ViewEnt->format_important_attributes);
      // If the built view fails validation, null is returned rather than an unusable object, so
      // callers must check for null.
      if (!ret.Validate())
        ret = null;
      return ret;
    }

    /// <summary>
    /// Converts a view number into a view.
    /// </summary>
    /// <param name="ViewID">The view number (view ID)</param>
    /// <returns>The view if it is valid, null otherwise.</returns>
    public static Dorriria.Database.MCView ViewCaster(short ViewID)
    {
      MCView ret = new MCView(ViewID);
      if (!ret.Validate())
        ret = null;
      return ret;
    }
  }
}
