using System;

using Dorriria.Database;
using Dorriria.Support;
using Dorriria.Database.Geometries;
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
    /// Converts an unmanaged pointer to an Entity object into a ViewEntity.
    /// </summary>
    /// <param name="ViewEnt">Unmanaged pointer to an Entity object in C/C++</param>
    /// <returns>An Entity casted into a View if the resulting view is valid, null otherwise.</returns>
    public static unsafe Dorriria.Database.MCView ViewCaster(view_ent* ViewEnt) 
    {
      MCView ret = null;
      // The view is built only from the entity's format_important_attributes, so ViewEnt must
      // point to a valid view entity when this runs.
      ret = new MCView(ViewEnt->format_important_attributes);
      // If the built view fails validation, null is returned rather than an unusable object, so
      // callers must check for null.
      if (!ret.Validate())
        ret = null;
      return ret;
    }
  }
}
