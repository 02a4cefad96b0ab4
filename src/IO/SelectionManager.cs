using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Dorriria.IO.Types;
using Dorriria.Database;
using Dorriria.Math;
using Dorriria.Support;

namespace Dorriria.IO
{
	///<summary>SelectionManager class for the Dorriria API</summary>
	public sealed partial class SelectionManager
	{
		/// <summary>
		/// Entity mask covering all entity types
		/// </summary>
		private const int AllEntityMask = 2039807;

		///<summary>
		///Class is private and sealed 
		///</summary>
		private SelectionManager()
		{
		}

		/// <summary>
		/// Select all geometry for chaining
		/// </summary>
		internal static void SelectAllGeometryForChaining()
		{
			// AllEntityMask is the same mask used by the unselect and select-all methods, so
			// select and unselect cover the same entity set.
			SelectionManager.SelectGeometryForChaining(AllEntityMask);
		}

		/// <summary>
		/// Select only certain geometry for chaining based on entity mask
		/// </summary>
		/// <param name="ent_mask">Entity mask</param>
		internal static void SelectGeometryForChaining(int ent_mask)
		{
			// 16 << 5 is 512. The same value appears in UnselectAllGeometryForChaining with its
			// argument positions swapped, so the two calls set and clear the same bit.
			Module1.set_clr_sel_bits(16 << 5, 0, 16 << 5, 0, ent_mask, true, false);
		}

		/// <summary>
		/// Unselect all geometry for chaining
		/// </summary>
		internal static void UnselectAllGeometryForChaining()
		{
			// The mirror of SelectGeometryForChaining, with 512 moved to the second and fourth
			// arguments and the entity mask spanning all types.
			Module1.set_clr_sel_bits(0, 16 << 5, 0, 16 << 5, AllEntityMask, true, false);
		}

		/// <summary>
		/// Chain select all visible selected geometry
		/// </summary>
		internal static void ChainSelectAllVisibleSelectedGeometry()
		{
			// Combines the 512 value used for chaining with the SEL_SELECTED bit used by SelectAllGeometry.
			// The entity mask here differs from AllEntityMask.
			Module1.set_clr_sel_bits(16 << 5, Module1.SEL_SELECTED, 0, Module1.SEL_SELECTED, 65935, true, false);
		}

		/// <summary>
		/// Asks the user to select a point.
		/// </summary>
		/// <param name="PromptText">Text to display at the the message prompt when asking for point</param>
		/// <param name="allowCreatePoint">If true, a new point can be created. Otherwise, it must be one that already exists</param>
		/// <param name="allowSolid">If true allows user to select a point on to a solid or surface.
		/// If false does not allow selection onto a solid, will instead select a point on a Datum plane</param>
		/// <param name="geometry">The geometry object that the point belongs to. Null of a free standing point was selected</param>
		/// <param name="pointType">User the pointmask defined in Mcam.Database To decsribe the point type selected
		/// (ex. endpoint,tangemt point,etc...)</param>
		/// <param name="point">The selected point, expressed in terms of the current construction's world space.</param>
		/// <returns>Returns true if the user is allowed to select the point, otherwise false</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool AskForPoint(string PromptText, [MarshalAs(UnmanagedType.U1)] bool allowCreatePoint, [MarshalAs(UnmanagedType.U1)] bool allowSolid, ref Geometry geometry, ref PointMask pointType, ref Point3D point)
		{
			// The normal array is created only to satisfy the longer overload. It is discarded
			// after the call, so callers of this overload never receive the normal.
			double[] SurfaceNormal = null;

			SurfaceNormal = new double[2];

			return AskForPoint(PromptText, allowCreatePoint, allowSolid, ref geometry, ref pointType, ref point, ref SurfaceNormal);
		}

		/// <summary>
		/// Asks the user to select a point, and gives the surface normal at it.
		/// </summary>
		/// <param name="PromptText">Text to display at the the message prompt when asking for point</param>
		/// <param name="allowCreatePoint">If true, a new point can be created. Otherwise, it must be one that already exists</param>
		/// <param name="allowSolid">If true allows user to select a point on to a solid or surface.</param>
		/// <param name="geometry">The geometry object that the point belongs to. Null of a free standing point was selected</param>
		/// <param name="pointType">The type of the point selected</param>
		/// <param name="point">The selected point, expressed in terms of the current construction's world space.</param>
		/// <param name="SurfaceNormal">Replaced by the three components of the normal at the point</param>
		/// <returns>Returns true if the user selected a point, false if the user cancelled</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public static unsafe bool AskForPoint(string PromptText, [MarshalAs(UnmanagedType.U1)] bool allowCreatePoint, [MarshalAs(UnmanagedType.U1)] bool allowSolid, ref Geometry geometry, ref PointMask pointType, ref Point3D point, ref double[] SurfaceNormal)
		{
			p_3d PickedPoint;
			p_3d Normal;
			int PickedType = 0;
			IntPtr PickedEntity = IntPtr.Zero;

			char* Prompt = ConversionUtil.ToChar(PromptText);
			bool Picked = Module1.get_point_pick(Prompt, allowCreatePoint, allowSolid, &PickedPoint, &PickedType, &PickedEntity, &Normal);
			ConversionUtil.ReleaseNativeString(Prompt);
			if (!Picked)
				return false;

			point = new Point3D(&PickedPoint);
			pointType = (PointMask)PickedType;
			geometry = PickedEntity == IntPtr.Zero ? null : Typecaster.GeometryCaster(PickedEntity);
			SurfaceNormal = new double[] { Normal.p[0], Normal.p[1], Normal.p[2] };
			return true;
		}

		/// <summary>
		/// Select all Geometries in the drawing
		/// </summary>
		public static void SelectAllGeometry()
		{
			// Uses SEL_SELECTED where the chaining calls use 512. UnselectAllGeometry swaps the argument
			// positions to clear it.
			Module1.set_clr_sel_bits(Module1.SEL_SELECTED, 0, Module1.SEL_SELECTED, 0, AllEntityMask, true, false);
		}

		/// <summary>
		///  Unselect all Geometries in the drawing
		/// </summary>
		public static void UnselectAllGeometry()
		{
			Module1.set_clr_sel_bits(0, Module1.SEL_SELECTED, 0, Module1.SEL_SELECTED, AllEntityMask, true, false);
		}

		/// <summary>
		///  Selects geometry in the drawing based on the specified mask
		/// </summary>
		/// <param name="Mask">A quick mask type</param>
		public static void SelectGeometryByMask(QuickMaskType Mask)
		{
			// Each case passes 0 to its QuickMask call. Values outside the listed cases fall to
			// default and do nothing, with no error.
			switch (Mask)
			{
				case QuickMaskType.Points:
					Module1.QuickMaskPoints(0);
					break;

				case QuickMaskType.Lines:
					Module1.QuickMaskLines(0);
					break;

				case QuickMaskType.Arcs:
					Module1.QuickMaskArcs(0);
					break;

				case QuickMaskType.Splines:
					Module1.QuickMaskSplines(0);
					break;

				case QuickMaskType.SurfaceCurves:
					Module1.QuickMaskSurfaceCurves(0);
					break;

				case QuickMaskType.Surfaces:
					Module1.QuickMaskSurfaces(0);
					break;

				case QuickMaskType.Solids:
					Module1.QuickMaskSolid(0);
					break;

				case QuickMaskType.Wireframe:
					Module1.QuickMaskWireframe(0);
					break;

				case QuickMaskType.Color:
					Module1.QuickMaskColor(0);
					break;

				case QuickMaskType.Level:
					Module1.QuickMaskLevel(0);
					break;

				case QuickMaskType.Group:
					Module1.QuickMaskGroup(0);
					break;

				case QuickMaskType.Result:
					Module1.QuickMaskResult(0);
					break;

				case QuickMaskType.NamedGroups:
					Module1.QuickMaskNamedGroups(0);
					break;

				case QuickMaskType.PolygonalMeshes:
					Module1.QuickMaskPolygonalMeshes(0);
					break;

				default:
					break;
			}
		}
	}
}
