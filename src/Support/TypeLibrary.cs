using System;
using System.Runtime.InteropServices;

namespace Dorriria.Support
{
	/// <summary>
	/// TypeLibrary class, which stores and assists with implementing COM types used throughout the Dorriria API.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("3ace59cc-5838-47f6-a1a9-54fc20b90f3c")]
	internal class TypeLibrary
	{
		/// <summary>
		/// The TypeLibrary class has a private constructor and cannot be instantiated
		/// </summary>
		private TypeLibrary()
		{
		}

		/// <summary>
		/// Variable to contain the line geometry type GUID
		/// </summary>
		public static Guid LineTypeGuid = typeof(Dorriria.Curves.LineGeometry).GUID;

		/// <summary>
		/// Variable to contain the arc geometry type GTUID
		/// </summary>
		public static Guid ArcTypeGuid = typeof(Dorriria.Curves.ArcGeometry).GUID;

		/// <summary>
		/// Variable to the contain the spline geometry type GUID
		/// </summary>
		public static Guid SplineTypeGuid = typeof(Dorriria.Curves.SplineGeometry).GUID;

		/// <summary>
		/// Variable to the contain the NURBS curve geometry type GUID
		/// </summary>
		public static Guid NURBSCurveTypeGuid = typeof(Dorriria.Curves.NURBSCurveGeometry).GUID;

		/// <summary>
		/// Variable to contain the MCView type GUID
		/// </summary>
		public static Guid MCViewTypeGuid = typeof(Dorriria.Database.MCView).GUID;

		/// <summary>
		/// Variable to contain the Pocket operation type GUID
		/// </summary>
		public static Guid PocketOperationTypeGuid = typeof(Dorriria.Operations.PocketOperation).GUID;

		/// <summary>
		/// Variable to contain the Contour operation type GUID
		/// </summary>
		public static Guid ContourOperationTypeGuid = typeof(Dorriria.Operations.ContourOperation).GUID;

		/// <summary>
		/// Variable to contain the Engrave operation type GUID
		/// </summary>
		public static Guid EngraveOperationTypeGuid = typeof(Dorriria.Operations.EngraveOperation).GUID;

		/// <summary>
		/// Variable to contain the Circle Mill operation type GUID
		/// </summary>
		public static Guid CircleMillOperationTypeGuid = typeof(Dorriria.Operations.CircleMillOperation).GUID;

		/// <summary>
		/// Variable to contain the Slot Mill operation type GUID
		/// </summary>
		public static Guid SlotMillOperationTypeGuid = typeof(Dorriria.Operations.SlotMillOperation).GUID;

		/// <summary>
		/// Variable to contain the Helix Bore operation type GUID
		/// </summary>
		public static Guid HelixBoreOperationTypeGuid = typeof(Dorriria.Operations.HelixBoreOperation).GUID;

		/// <summary>
		/// Variable to contain the Facing operation type GUID
		/// </summary>
		public static Guid FacingOperationTypeGuid = typeof(Dorriria.Operations.FacingOperation).GUID;

		/// <summary>
		/// Variable to contain the Thread Mill operation type GUID
		/// </summary>
		public static Guid ThreadMillOperationTypeGuid = typeof(Dorriria.Operations.ThreadMillOperation).GUID;
	}
}
