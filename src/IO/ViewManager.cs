using System;
using System.Linq;
using Dorriria.IO;
using Dorriria.IO.Types;
using Dorriria.Support;
using Dorriria.Math;
using Dorriria.Database;
using Dorriria.NETHook.ResourceStrings;
using Dorriria.Database.Types;
using Dorriria.App;
using Dorriria.App.Exceptions;

namespace Dorriria.IO
{
    /// <summary>
    ///  Manager class that serves as an interface between Dorriria and the ViewManager.
    /// </summary>
    public sealed partial class ViewManager
    {
        /// <summary>
        ///  Private constructor to ensure no class instances are created, which means that
        ///  all methods are static.
        /// </summary>
        private ViewManager()
        {
        }

        /// <summary>
        ///  Indicates if the current view is a 3D construction one.
        /// </summary>
        public static bool IsConstructionView3D()
        {
            // Delegates straight to the native layer; no caching, so each call reflects the view
            // state at that moment.
            return Module1.constr_view_3d();
        }

        /// <summary>
        ///  Tells if the origin is on or off for the specified view.
        /// </summary>
        public unsafe static bool IsOriginOn(ViewType viewType)
        {
            // The native call returns an integer flag; any nonzero value converts to true.
            return Convert.ToBoolean(Module1.mcp_get_origin_display(Module1.getPlanesManager(), (PlaneType)viewType));
        }

        /// <summary>
        ///  Converts a point from its current construction view to the world coordinates.
        /// </summary>
        public unsafe static Point3D ConvertToWorldCoordinates(Point3D ViewCoordinates)
        {
            short viewID;

            // The current construction view ID is read on every call, so a C-plane change between
            // two conversions gives different results for the same input.
            viewID = Convert.ToInt16(Module1.mcp_get_plane_viewID(Module1.getPlanesManager(), (PlaneType)ViewType.CView));
            // Forwards to the overload that takes an explicit view ID, so both overloads share one
            // conversion path.
            return ConvertToWorldCoordinates(ViewCoordinates, viewID);
        }

        /// <summary>
        ///  Converts a point from the world coordinates to its current construction view.
        /// </summary>
        public unsafe static Point3D ConvertToViewCoordinates(Point3D WorldCoordinates)
        {
            short viewID;

            // Uses the construction view rather than the graphics view, so this is the inverse of
            // ConvertToWorldCoordinates only while the C-plane stays unchanged.
            viewID = Convert.ToInt16(Module1.mcp_get_plane_viewID(Module1.getPlanesManager(), (PlaneType)ViewType.CView));
            return ConvertToViewCoordinates(WorldCoordinates, viewID);
        }

        /// <summary>
        ///  Converts a point from the coordinates of the view with the given ID to the world coordinates.
        /// </summary>
        public static Point3D ConvertToWorldCoordinates(Point3D ViewCoordinates, short viewID)
        {
            MCView view = Support.Typecaster.ViewCaster(viewID);
            if (view == null)
                throw new IDNotFoundException();

            // The matrix rows are the view's axes in world coordinates, and the origin is in world
            // coordinates.
            Matrix3D m = view.ViewMatrix;
            Point3D o = view.ViewOrigin;
            return new Point3D(o.X + m.Row1.X * ViewCoordinates.X + m.Row2.X * ViewCoordinates.Y + m.Row3.X * ViewCoordinates.Z,
                               o.Y + m.Row1.Y * ViewCoordinates.X + m.Row2.Y * ViewCoordinates.Y + m.Row3.Y * ViewCoordinates.Z,
                               o.Z + m.Row1.Z * ViewCoordinates.X + m.Row2.Z * ViewCoordinates.Y + m.Row3.Z * ViewCoordinates.Z);
        }

        /// <summary>
        ///  Converts a point from the world coordinates to the coordinates of the view with the given ID.
        /// </summary>
        public static Point3D ConvertToViewCoordinates(Point3D WorldCoordinates, short viewID)
        {
            MCView view = Support.Typecaster.ViewCaster(viewID);
            if (view == null)
                throw new IDNotFoundException();

            Matrix3D m = view.ViewMatrix;
            Point3D d = VectorManager.Subtract(WorldCoordinates, view.ViewOrigin);
            return new Point3D(VectorManager.Dot(m.Row1, d), VectorManager.Dot(m.Row2, d), VectorManager.Dot(m.Row3, d));
        }

        /// <summary>
        ///  Holds the user's current graphics view.
        /// </summary>
        public unsafe static MCView GraphicsView
        {
            get
            {
                // The plane manager stores only a view ID; Typecaster builds a fresh MCView from
                // it on each read, so two reads do not return the same object.
                return Support.Typecaster.ViewCaster(Convert.ToInt16(Module1.mcp_get_plane_viewID(Module1.getPlanesManager(), (PlaneType)ViewType.GraphicsView)));
            }

            set
            {
                // A view that fails validation is committed first, so it gets a database ID before
                // that ID is handed to the plane manager.
                if (!value.Validate()) value.Commit();

                // This setter reads m_ViewID directly, while the other view setters go through
                // ViewID.
                Module1.mcp_set_base_view_id(Module1.getPlanesManager(), (PlaneType)ViewType.GraphicsView, value.m_ViewID);
            }
        }

        /// <summary>
        ///  Holds the user's current construction (C-plane) view.
        /// </summary>
        public unsafe static MCView CPlane
        {
            get
            {
                return Support.Typecaster.ViewCaster(Convert.ToInt16(Module1.mcp_get_plane_viewID(Module1.getPlanesManager(), (PlaneType)ViewType.CView)));
            }

            set
            {
                // Commit must run before the ID is read below, or an uncommitted view would pass
                // an unassigned ID.
                if (!value.Validate()) value.Commit();

                // Sets only the base view ID of the C-plane; the planes manager is not refreshed
                // here.
                Module1.mcp_set_base_view_id(Module1.getPlanesManager(), (PlaneType)ViewType.CView, value.ViewID);
            }
        }

        /// <summary>
        ///  Holds the user's current toolpath plane.
        /// </summary>
        public unsafe static MCView TPlane
        {
            get
            {
                return Support.Typecaster.ViewCaster(Convert.ToInt16(Module1.mcp_get_plane_viewID(Module1.getPlanesManager(), (PlaneType)ViewType.TView)));
            }

            set
            {
                // Same commit-before-assign rule as the other view setters.
                if (!value.Validate()) value.Commit();

                Module1.mcp_set_base_view_id(Module1.getPlanesManager(), (PlaneType)ViewType.TView, value.ViewID);
            }
        }

        /// <summary>
        ///  Holds the user's current work coordinate system view (MacroWCS).
        /// </summary>
        public unsafe static MCView WorkCoordinateSystem
        {
            get
            {
                return Support.Typecaster.ViewCaster(Convert.ToInt16(Module1.mcp_get_plane_viewID(Module1.getPlanesManager(), (PlaneType)ViewType.MacroWCSView)));
            }

            set
            {
                // Same commit-before-assign rule as the other view setters.
                if (!value.Validate()) value.Commit();

                Module1.mcp_set_base_view_id(Module1.getPlanesManager(), (PlaneType)ViewType.MacroWCSView, value.ViewID);
            }
        }

        /// <summary>
        ///  Holds the coordinate readout display.
        /// </summary>
        public unsafe static int CoordinateDisplay
        {
            get
            {
                return Convert.ToInt32(Module1.getCoordDisplayMode(Module1.getPlanesManager()));
            }

            set
            {
                // Only 0, 1 and 2 are accepted; any other value, negative ones included, falls
                // back to 0 before the cast to CoordinateDisplayType.
                switch (value)
                {
                case 0:
					break;

				case 1:
					break;

                case 2:
					break;

                default:
                    value = 0;
                    break;
                }

                // The trailing false is passed unchanged on every set.
                Module1.showCoordDisplay(Module1.getPlanesManager(), (CoordinateDisplayType)value, false);
            }
        }

        /// <summary>
        ///  Updates the Planes Manager.
        ///  This method should be called after you modify the views or add views.
        /// </summary>
        public unsafe static void RefreshPlanesManager()
        {
            // Callers are expected to call this after changing or adding views so the plane
            // manager picks up the change.
            Module1.updatePlanesManager(Module1.getPlanesManager(),PlanesUpdated.PlanesManagerUpdate);
        }

		/// <summary>
		///  Displays a list of Dorriria view planes for the user to choose from.
		/// </summary>
        public unsafe static MCView SelectFromPlaneList()
        {
            DorririaPlanes* PlanesManager = Module1.getPlanesManager();
            MCView newView;
            Plane* mcPlane;
            // The index comes from the user's choice in the list dialog.
            int index = Module1.SelectPlaneFromList(0, 0L, 0, 4);
            // The index is resolved to a plane pointer, which is null when no plane matches it.
            mcPlane = Module1.mcp_get_plane_pointer(PlanesManager, index);

            // A null plane pointer gives a null result instead of an exception, so callers must
            // check for null.
            if (mcPlane != null)
            {
                // The wrapper is built from the plane's base view pointer, not from a view ID as
                // the property getters do.
                IntPtr pv = (IntPtr)Module1.retPVplaptr((PlaneBase*)mcPlane);
                newView = new MCView(pv);
            }
            else
                newView = null;

            return newView;
        }
    }
}
