using System;
using System.Linq;
using Dorriria;
using Dorriria.Database;
using Dorriria.Database.Types;
using Dorriria.Operations;
using Dorriria.Tools;
using Dorriria.BasicGeometry;
using System.Runtime.InteropServices;

namespace Dorriria.Support 
{
  /// <summary>
  /// This object has static members that allow you to do searches within Dorriria. Currently,
  /// only static methods exist. However, methods may be static or instance-based in the future. We
  /// recommend sticking to the static methods to ensure forward binary compatibility.
  /// </summary>
  public sealed partial class SearchManager
  {
    #region Constructors

    /// <summary>
    /// Private constructor to ensure SearchManager cannot be instantiated. If instantiated, NullReferenceExceptions
    /// are likely going to occur when you try to call an instance method on an instance of this object.
    /// </summary>
    private SearchManager() { }

    #endregion

    #region Methods

    /// <summary>
    /// Gets Geometry from the Geometry Database based on the masks and level specified.
    /// </summary>
    /// <param name="GeometryTypes">Geometry Mask specifying which types of geometry to return.</param>
    /// <param name="SelectionTypes">Selection Mask specifying which types of selected geometry to return.</param>
    /// <param name="Level">Level of geometry to search for. -1 is all levels.</param>
    /// <returns>Array of Geometry objects.</returns>
    public static Geometry[] GetGeometry(GeometryMask GeometryTypes, SelectionMask SelectionTypes, int Level)
    {
      // Passing -1 as the fourth argument leaves that extra filter open, so only the masks and the
      // level narrow the search.
      return GetGeometry(GeometryTypes, SelectionTypes, Level, -1);
    }

    /// <summary>
    /// Gets Geometry from the Geometry Database based on the masks, level and color specified.
    /// Entities of a type that has no Geometry class are left out.
    /// </summary>
    /// <param name="GeometryTypes">Geometry Mask specifying which types of geometry to return.</param>
    /// <param name="SelectionTypes">Selection Mask specifying which types of selected geometry to return.</param>
    /// <param name="Level">Level of geometry to search for. -1 is all levels.</param>
    /// <param name="Color">Color of geometry to search for. -1 is all colors.</param>
    /// <returns>Array of Geometry objects.</returns>
    private static Geometry[] GetGeometry(GeometryMask GeometryTypes, SelectionMask SelectionTypes, int Level, int Color)
    {
      return ToGeometry<Geometry>(FindEntities(GeometryTypes.BitValue(), SelectionTypes.BitValue(), Level, Color));
    }

    /// <summary>
    /// Gets the IDs, in ID order, of the entities in the Geometry Database that match the type and
    /// selection bits, level and color (-1 is any level or color).
    /// </summary>
    private static unsafe int[] FindEntities(int GeometryBits, int SelectionBits, int Level, int Color)
    {
      int[] ids = new int[Module1.ent_list(GeometryBits, SelectionBits, Level, Color, null, 0)];
      fixed (int* pIDs = ids)
      {
        Module1.ent_list(GeometryBits, SelectionBits, Level, Color, pIDs, ids.Length);
      }
      return ids;
    }

    /// <summary>
    /// Builds the objects of the given entities that are of type T.
    /// </summary>
    private static unsafe T[] ToGeometry<T>(int[] IDs) where T : Geometry
    {
      System.Collections.Generic.List<T> found = new System.Collections.Generic.List<T>();
      foreach (int id in IDs)
      {
        ent Ent;
        T geometry = Module1.get_ent(id, &Ent) ? Typecaster.GeometryCaster((IntPtr)(&Ent)) as T : null;
        if (geometry != null)
          found.Add(geometry);
      }
      return found.ToArray();
    }

    /// <summary>
    /// Gets Geometry from the Geometry Database based on the masks specified.
    /// </summary>
    /// <param name="SelectionTypes">Selection Mask specifying which types of selected geometry to return.</param>
    /// <returns>Array of Geometry objects.</returns>
    public static Geometry[] GetGeometry(SelectionMask SelectionTypes)
    {
      // A GeometryMask built with true matches every geometry type, so only the selection mask
      // filters here. Level -1 means all levels.
      return GetGeometry(new GeometryMask(true), SelectionTypes, -1);
    }

    /// <summary>
    /// Gets Geometry from the Geometry Database based on the mask specified.
    /// </summary>
    /// <param name="GeometryTypes">Geometry Mask specifying which types of geometry to return.</param>
    /// <returns>Array of Geometry objects.</returns>
    public static Geometry[] GetGeometry(GeometryMask GeometryTypes)
    {
      // A SelectionMask built with true matches every selection state, so only the geometry type
      // mask filters here.
      return GetGeometry(GeometryTypes, new SelectionMask(true), -1);
    }

    /// <summary>
    /// Gets Geometry from the Geometry Database based on the level specified.
    /// </summary>
    /// <param name="Level">Level of geometry to search for.  -1 is all levels.</param>
    /// <returns>Array of Geometry objects.</returns>
    public static Geometry[] GetGeometry(int Level)
    {
      // Both masks are built with true, so only the level narrows the search. A level of -1
      // returns the same result as GetGeometry().
      return GetGeometry(new GeometryMask(true), new SelectionMask(true), Level);
    }

    /// <summary>
    /// Gets all Geometry from the Geometry Database.
    /// </summary>
    /// <returns>Array of Geometry objects.</returns>
    public static Geometry[] GetGeometry()
    {
      // Both masks are fully set and level is -1, so no filter is applied and everything in the
      // geometry database is returned.
      return GetGeometry(new GeometryMask(true), new SelectionMask(true), -1);
    }

    /// <summary>
    /// Gets Geometry from the Geometry Database based on the part of the Geometry Database 
    /// containing selected geometry.
    /// </summary>
    /// <returns>Array of Geometry objects.</returns>
    public static Geometry[] GetSelectedGeometry()
    {
      // Mask value 4 picks the selected part of the geometry database. It must stay distinct from
      // the group (2) and result (8) masks used below.
      return GetAllGeometryByMask(Module1.SEL_SELECTED);
    }

    /// <summary>
    /// Gets Geometry from the Geometry Database based on the part of the Geometry Database containing 
    /// group geometry.
    /// </summary>
    /// <returns>Array of Geometry objects.</returns>
    public static Geometry[] GetGroupGeometry()
    {
      // Mask value 2 picks the group part of the database. It is distinct from the selected (4)
      // and result (8) values.
      return GetAllGeometryByMask(Module1.SEL_GROUP);
    }

    /// <summary>
    /// Gets Geometry from the Geometry Database based on the part of the Geometry Database containing
    /// result geometry.
    /// </summary>
    /// <returns>Array of Geometry objects.</returns>
    public static Geometry[] GetResultGeometry()
    {
      // Mask value 8 picks the result part of the database. It is distinct from the group (2) and
      // selected (4) values.
      return GetAllGeometryByMask(Module1.SEL_RESULT);
    }

    /// <summary>
    /// Gets Geometry of every type from the part of the Geometry Database given by the selection bits
    /// (2 group, 4 selected, 8 result).
    /// </summary>
    /// <param name="SelectionBits">Selection bits of the part of the database.</param>
    /// <returns>Array of Geometry objects.</returns>
    private static Geometry[] GetAllGeometryByMask(int SelectionBits)
    {
      return ToGeometry<Geometry>(FindEntities(new GeometryMask(true).BitValue(), SelectionBits, -1, -1));
    }

    /// <summary>
    /// Gets Solid Geometry from the Geometry Database based on the mask specified.
    /// </summary>
    /// <param name="SelectionTypes">Selection Mask specifying which types of selected geometry to return.</param>
    /// <returns>Array of Geometry objects.</returns>
    public static SolidGeometry[] GetSolidGeometry(SelectionMask SelectionTypes)
    {
      // Level -1 searches every level, so only the selection mask filters the solids.
      return GetSolidGeometry(SelectionTypes, -1);
    }

    /// <summary>
    /// Gets Solid Geometry from the Geometry Database based on the level specified.
    /// </summary>
    /// <param name="Level">Level of geometry to search for.  -1 is all levels.</param>
    /// <returns>Array of Geometry objects.</returns>
    public static SolidGeometry[] GetSolidGeometry(int Level)
    {
      // A SelectionMask built with true accepts every selection state, so only the level filters
      // the solids.
      return GetSolidGeometry(new SelectionMask(true), Level);
    }

    /// <summary>
    /// Gets all Solid Geometry from the Geometry Database.
    /// </summary>
    /// <returns>Array of Geometry objects.</returns>
    public static SolidGeometry[] GetSolidGeometry()
    {
      // A full selection mask with level -1 returns every solid in the database.
      return GetSolidGeometry(new SelectionMask(true), -1);
    }

    /// <summary>
    /// Gets Solid Geometry from the Geometry Database based on the mask and level specified.
    /// </summary>
    /// <param name="SelectionTypes">Selection Mask specifying which types of selected geometry to return.</param>
    /// <param name="Level">Level of geometry to search for.  -1 is all levels.</param>
    /// <returns>Array of Geometry objects.</returns>
    public static SolidGeometry[] GetSolidGeometry(SelectionMask SelectionTypes, int Level)
    {
      return ToGeometry<SolidGeometry>(FindEntities(new GeometryMask(false) { Solids = true }.BitValue(), SelectionTypes.BitValue(), Level, -1));
    }

    /// <summary>
    /// Gets Surface Geometry from the Geometry Database based on the mask specified.
    /// </summary>
    /// <param name="SelectionTypes">Selection Mask specifying which types of selected geometry to return.</param>
    /// <returns>Array of Geometry objects.</returns>
    public static SurfaceGeometry[] GetSurfaceGeometry(SelectionMask SelectionTypes)
    {
      // Level -1 searches every level, so only the selection mask filters the surfaces.
      return GetSurfaceGeometry(SelectionTypes, -1);
    }

    /// <summary>
    /// Gets Surface Geometry from the Geometry Database based on the level specified.
    /// </summary>
    /// <param name="Level">Level of geometry to search for. -1 is all levels.</param>
    /// <returns>Array of Geometry objects.</returns>
    public static SurfaceGeometry[] GetSurfaceGeometry(int Level)
    {
      // A SelectionMask built with true accepts every selection state, so only the level filters
      // the surfaces.
      return GetSurfaceGeometry(new SelectionMask(true), Level);
    }

    /// <summary>
    /// Gets all Surface Geometry from the Geometry Database.
    /// </summary>
    /// <returns>Array of Geometry objects.</returns>
    public static SurfaceGeometry[] GetSurfaceGeometry()
    {
      // A full selection mask with level -1 returns every surface in the database.
      return GetSurfaceGeometry(new SelectionMask(true), -1);
    }

    /// <summary>
    /// Gets Surface Geometry from the Geometry Database based on the mask and level specified.
    /// </summary>
    /// <param name="SelectionTypes">Selection Mask specifying which types of selected geometry to return.</param>
    /// <param name="Level">Level of geometry to search for.  -1 is all levels.</param>
    /// <returns>Array of Geometry objects.</returns>
    public static SurfaceGeometry[] GetSurfaceGeometry(SelectionMask SelectionTypes, int Level)
    {
      return ToGeometry<SurfaceGeometry>(FindEntities(new GeometryMask(false) { Surfs = true }.BitValue(), SelectionTypes.BitValue(), Level, -1));
    }

    /// <summary>
    /// Gets all Tools from the Tool Library specific to the passed Machine Group ID.
    /// </summary>
    /// <param name="MachineGroupID">Machine Group ID to look under for tools. (The Main Machine Group ID is 1)</param>
    /// <returns>Array of Tool objects.</returns>
    public static Tool[] GetTools(int MachineGroupID)
    {

      // ToolType.Undefined matches every tool type, so only the machine group ID limits the
      // result.
      return GetTools(ToolType.Undefined, MachineGroupID);
    }

    /// <summary>
    /// Gets Tools from the Tool Library based on the Tool Type.
    /// </summary>
    /// <param name="TlType">Tool Type to search for. ToolType.Undefined is all types of tools.</param>
    /// <returns>Array of Tool objects.</returns>
    public static Tool[] GetTools(ToolType TlType)
    {
      // A machine group ID of -1 leaves the group open, so only the tool type filters the library.
      return GetTools(TlType, -1);
    }

    /// <summary>
    /// Gets all Tools in the Tool Library.
    /// </summary>
    /// <returns>Array of Tool objects.</returns>
    public static Tool[] GetTools()
    {
      // Undefined type and group -1 together apply no filter, so the whole tool library is
      // returned.
      return GetTools(ToolType.Undefined, -1);
    }

    /// <summary>
    /// Gets Tools, in slot order, from the Tool Library based on the Tool Type and Machine Group ID.
    /// </summary>
    /// <param name="TlType">Tool Type to search for. ToolType.Undefined is all types of tools.</param>
    /// <param name="MachineGroupID">Machine Group ID to look under for tools; -1 is all machine groups.</param>
    /// <returns>Array of Tool objects.</returns>
    public static unsafe Tool[] GetTools(ToolType TlType, int MachineGroupID)
    {
      int[] slots = new int[Module1.tl_list((short)TlType, MachineGroupID, null, 0)];
      fixed (int* pSlots = slots)
      {
        Module1.tl_list((short)TlType, MachineGroupID, pSlots, slots.Length);
      }
      Tool[] tools = new Tool[slots.Length];
      for (int i = 0; i < slots.Length; i++)
      {
        tp_tool Tl;
        Module1.tl_read(slots[i], &Tl);
        switch ((ToolType)Tl.type)
        {
          case ToolType.BlockDrill: tools[i] = new BlockDrillTool(slots[i]); break;
          case ToolType.Bore: tools[i] = new BoreTool(slots[i]); break;
          case ToolType.CenterDrill: tools[i] = new CenterDrillTool(slots[i]); break;
          case ToolType.ChamferMill: tools[i] = new ChamferMillTool(slots[i]); break;
          case ToolType.CounterBore: tools[i] = new CounterBoreTool(slots[i]); break;
          case ToolType.CounterSink: tools[i] = new CounterSinkTool(slots[i]); break;
          case ToolType.DovetailMill: tools[i] = new DoveMillTool(slots[i]); break;
          case ToolType.EndMillSphere: tools[i] = new EndMillSphericalTool(slots[i]); break;
          case ToolType.FaceMill: tools[i] = new FaceMillTool(slots[i]); break;
          case ToolType.RadiusMill: tools[i] = new RadiusMillTool(slots[i]); break;
          case ToolType.Reamer: tools[i] = new ReamerTool(slots[i]); break;
          case ToolType.SlotMill: tools[i] = new SlotMillTool(slots[i]); break;
          case ToolType.SpotDrill: tools[i] = new SpotDrillTool(slots[i]); break;
          case ToolType.TapLeft: tools[i] = new TapLHTool(slots[i]); break;
          case ToolType.TapRight: tools[i] = new TapRHTool(slots[i]); break;
          default: tools[i] = new UndefinedTool(slots[i]); break;
        }
      }
      return tools;
    }

    /// <summary>
    /// Gets Operations from the Operations Manager based on whether or not they are selected.
    /// </summary>
    /// <param name="OnlySelectedOperations">If true, only selected operations are returned. If false, all operations are returned.</param>
    /// <returns>Array of Operation objects.</returns>
    public static Operation[] GetOperations([MarshalAs(UnmanagedType.U1)] bool OnlySelectedOperations)
    {
      // Undefined type, group -1 and a null tool leave every filter open except the selection
      // flag.
      return GetOperations(OperationType.Undefined, -1, OnlySelectedOperations, null);
    }

    /// <summary>
    /// Gets Operations from the Operations Manager based on the Tool used in the Operation.
    /// </summary>
    /// <param name="ToolUsed">Tool to search for. Only operations that use this tool are returned.</param>
    /// <returns>Array of Operation objects.</returns>
    public static Operation[] GetOperations(Tool ToolUsed)
    {
      // Passing false for the selection flag includes unselected operations, so only the tool
      // limits the result.
      return GetOperations(OperationType.Undefined, -1, false, ToolUsed);
    }

    /// <summary>
    /// Gets Operations from the Operations Manager based on the Group ID.
    /// </summary>
    /// <param name="GroupID">Operations Manager Group ID to search for.<see cref="Dorriria.Database.Group"/></param>
    /// <returns>Array of Operation objects.</returns>
    public static Operation[] GetOperations(int GroupID)
    {
      // Only the group ID filters here. The type is Undefined, selected state is ignored and the
      // tool is null.
      return GetOperations(OperationType.Undefined, GroupID, false, null);
    }

    /// <summary>
    /// Gets Operations from the Operations Manager based on the Operation Type.
    /// </summary>
    /// <param name="OpType">Operation Type to search for.</param>
    /// <returns>Array of Operation objects.</returns>
    public static Operation[] GetOperations(OperationType OpType)
    {
      // Only the operation type filters here. Group -1 and a null tool leave the other filters
      // open.
      return GetOperations(OpType, -1, false, null);
    }

    /// <summary>
    /// Gets Operations from the Operations Manager.
    /// </summary>
    /// <returns>Array of Operation objects.</returns>
    public static Operation[] GetOperations()
    {
      // Every filter is left open, so all operations are returned, selected or not.
      return GetOperations(OperationType.Undefined, -1, false, null);
    }

    /// <summary>
    /// Gets Operations from the Operations Manager, in tree order, that match every filter given.
    /// </summary>
    /// <param name="OpType">Operation Type to search for; OperationType.Undefined is all types.</param>
    /// <param name="GroupID">Operations Manager Group ID to search for; -1 is all groups.</param>
    /// <param name="OnlySelected">If true, only selected operations are returned.</param>
    /// <param name="ToolUsed">Tool the operations use; null is any tool.</param>
    /// <returns>Array of Operation objects.</returns>
    public static unsafe Operation[] GetOperations(OperationType OpType, int GroupID, [MarshalAs(UnmanagedType.U1)] bool OnlySelected, Tool ToolUsed)
    {
      int[] ids = new int[Module1.op_list(null, 0)];
      System.Collections.Generic.List<Operation> ops = new System.Collections.Generic.List<Operation>();
      fixed (int* pIDs = ids)
      {
        Module1.op_list(pIDs, ids.Length);
      }
      foreach (int id in ids)
      {
        operation Op;
        Module1.op_read(id, &Op);
        if ((OpType != OperationType.Undefined && (int)Op.opcode != (int)OpType) || (GroupID != -1 && Op.grp_idn != GroupID) ||
            (OnlySelected && Op.selected == 0) || (ToolUsed != null && Op.slot != ToolUsed.GetToolID()))
          continue;
        Operation found = null;
        switch (Op.opcode)
        {
          case DrillOperation.OpTypeID: found = new DrillOperation(id); break;
          case BlockDrillOperation.OpTypeID: found = new BlockDrillOperation(id); break;
          case SlotMillOperation.OpTypeID: found = new SlotMillOperation(id); break;
          case ThreadMillOperation.OpTypeID: found = new ThreadMillOperation(id); break;
          case TP_OPCODE.TP_NEST_OP: found = new NestingOperation(id); break;
        }
        if (found != null && found.Retrieve())
          ops.Add(found);
      }
      return ops.ToArray();
    }

    /// <summary>
    /// Gets Groups from the Operations Manager based on the product type of the group.
    /// </summary>
    /// <param name="Product">Product type of the groups to search for.</param>
    /// <returns>Array of Group objects.</returns>
    public static Group[] GetGroups(ProductType Product)
    {
      // A null name and a null parent leave those filters open, so only the product type limits
      // the groups.
      return GetGroups(null, null, Product);
    }

    /// <summary>
    /// Gets Groups from the Operations Manager based on the Parent group.
    /// </summary>
    /// <param name="Parent">Group object that is the root of the search.</param>
    /// <returns>Array of Group objects.</returns>
    public static Group[] GetGroups(Group Parent)
    {
      // ProductType.ErrorType is passed for "any product", so only the parent group limits the
      // search.
      return GetGroups(null, Parent, ProductType.ErrorType);
    }

    /// <summary>
    /// Gets Groups from the Operations Manager based on the name of the group.
    /// </summary>
    /// <param name="GroupName">Name of the group to search for.</param>
    /// <returns>Array of Group objects.</returns>
    public static Group[] GetGroups(string GroupName)
    {
      // A null parent and ErrorType leave those filters open, so only the name limits the search.
      return GetGroups(GroupName, null, ProductType.ErrorType);
    }

    /// <summary>
    /// Gets Groups from the Operations Manager.
    /// </summary>
    /// <returns>Array of Group objects.</returns>
    public static Group[] GetGroups()
    {
      // A null name, a null parent and ErrorType apply no filter, so every group is returned.
      return GetGroups(null, null, ProductType.ErrorType);
    }

    /// <summary>
    /// Gets Groups, in tree order, from the Operations Manager that match every filter given.
    /// </summary>
    /// <param name="GroupName">Name of the groups to search for; null is any name.</param>
    /// <param name="Parent">Group whose subgroups, at any depth, are searched; null is all groups.</param>
    /// <param name="Product">Product type of the groups to search for; ErrorType is any product.</param>
    /// <returns>Array of Group objects.</returns>
    public static unsafe Group[] GetGroups(string GroupName, Group Parent, ProductType Product)
    {
      System.Collections.Generic.List<Group> groups = new System.Collections.Generic.List<Group>();
      for (op_group* node = Module1.OMnextGroup(null); node != null; node = Module1.OMnextGroup(node))
      {
        bool below = (Parent == null);
        for (op_group* up = GroupManager.GetGroupNode(node->parent); up != null && !below; up = GroupManager.GetGroupNode(up->parent))
          below = (up->Uid == Parent.ID);
        if (below && (GroupName == null || new string(node->name) == GroupName) && (Product == ProductType.ErrorType || node->product == (byte)Product))
          groups.Add(new Group(node->Uid));
      }
      return groups.ToArray();
    }

    /// <summary>
    /// Gets all Views from the Views Manager.
    /// </summary>
    /// <returns>Array of View objects.</returns>
    public static MCView[] GetViews()
    {
      // A view ID of -1 requests every view rather than a single one.
      return GetViews(-1);
    }

    /// <summary>
    /// Gets a View from the Views Manager by its view ID, or all Views for -1.
    /// </summary>
    /// <param name="ViewID">The view ID, or -1 for all views.</param>
    /// <returns>Array of View objects; empty when no view matches.</returns>
    public static unsafe MCView[] GetViews(int ViewID)
    {
      System.Collections.Generic.List<MCView> views = new System.Collections.Generic.List<MCView>();
      for (short n = Module1.next_view_num(Module1.getDorririaPlanes(), 0); n != 0; n = Module1.next_view_num(Module1.getDorririaPlanes(), n))
        if (ViewID == -1 || ViewID == n)
          views.Add(new MCView(n));
      return views.ToArray();
    }

    /// <summary>
    /// Gets a System view from the views manager based on the <see cref="Dorriria.IO.Types.SystemPlaneType">SystemPlaneType</see>
    /// </summary>
    /// <param name="id">Graphics view type of the system view to look up.</param>
    /// <returns>The matching system view.</returns>
    [Obsolete("Please use the GetSystemView method that takes Dorriria:IO::Types::SystemPlaneType")]
    public static MCView GetSystemView(Dorriria.IO.Types.GraphicsViewType id)
    {
      // This cast reinterprets the enum's numeric value. It works only while each GraphicsViewType
      // value equals the SystemPlaneType value for the same view.
      return GetSystemView((Dorriria.IO.Types.SystemPlaneType)id);
    }

    /// <summary>
    /// Gets a System view from the views manager based on the <see cref="Dorriria.IO.Types.SystemPlaneType">SystemPlaneType</see>
    /// </summary>
    /// <param name="PlaneType">System plane type of the system view to look up.</param>
    /// <returns>The matching system view, or null if it is not in the views manager.</returns>
    public static MCView GetSystemView(Dorriria.IO.Types.SystemPlaneType PlaneType)
    {
      return Typecaster.ViewCaster((short)PlaneType);
    }

    /// <summary>
    /// Bool determining if database contents that are in the geometry database contain geometry that matches the geometry type
    /// and selection type masks specified.
    /// </summary>
    /// <param name="SelectionTypes">Selection Mask specifying which types of selected geometry to match.</param>
    /// <returns>If true, geometry matching the search criteria is contained in the geometry database.</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool IsAnyGeometry(SelectionMask SelectionTypes)
    {
      // A full geometry mask with level -1 means only the selection mask decides the answer.
      return IsAnyGeometry(new GeometryMask(true), SelectionTypes, -1);
    }

    /// <summary>
    /// Bool determining if database contents that are in the geometry database contain geometry that matches the geometry
    /// type mask specified.
    /// </summary>
    /// <param name="GeometryTypes">Geometry Mask specifying which types of geometry to match.</param>
    /// <returns>If true, geometry matching the search criteria is contained in the geometry database.</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool IsAnyGeometry(GeometryMask GeometryTypes)
    {
      // A full selection mask with level -1 means only the geometry type mask decides the answer.
      return IsAnyGeometry(GeometryTypes, new SelectionMask(true), -1);
    }

    /// <summary>
    /// Bool determining if database contents that are in the geometry database contain geometry that matches the specified
    /// level number.
    /// </summary>
    /// <param name="Level">Level to search for. -1 is all levels.</param>
    /// <returns>If true, geometry matching the search criteria is contained in the geometry database.</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool IsAnyGeometry(int Level)
    {
      // Both masks are fully set, so only the level decides the answer. A level of -1 makes this
      // the same as IsAnyGeometry().
      return IsAnyGeometry(new GeometryMask(true), new SelectionMask(true), Level);
    }

    /// <summary>
    /// Bool determining if there are any geometry at all in the database.
    /// </summary>
    /// <returns>True, if there's any geometry at all in the database. Otherwise, false.</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool IsAnyGeometry()
    {
      // Every filter is open, so this returns true as soon as the database holds any geometry at
      // all.
      return IsAnyGeometry(new GeometryMask(true), new SelectionMask(true), -1);
    }

    /// <summary>
    /// Bool determining if database contents that are in the geometry database contain geometry that matches the geometry type
    /// and selection type masks and the level specified.
    /// </summary>
    /// <param name="GeometryTypes">Geometry Mask specifying which types of geometry to match.</param>
    /// <param name="SelectionTypes">Selection Mask specifying which types of selected geometry to match.</param>
    /// <param name="Level">Level to search for. -1 is all levels.</param>
    /// <returns>If true, geometry matching the search criteria is contained in the geometry database.</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe bool IsAnyGeometry(GeometryMask GeometryTypes, SelectionMask SelectionTypes, int Level)
    {
      return Module1.ent_list(GeometryTypes.BitValue(), SelectionTypes.BitValue(), Level, -1, null, 0) > 0;
    }

    /// <summary>
    /// Bool determining if database contents that are in the geometry database contain solid geometry that matches the selection type 
    /// masks specified.
    /// </summary>
    /// <param name="SelectionTypes">Selection Mask specifying which types of selected geometry to match.</param>
    /// <returns>If true, geometry matching the search criteria is contained in the geometry database.</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool IsAnySolidGeometry(SelectionMask SelectionTypes)
    {
      // Level -1 checks every level for solids that match the selection mask.
      return IsAnySolidGeometry(SelectionTypes, -1);
    }

    /// <summary>
    /// Bool determining if database contents that are in the geometry database contain solid geometry that matches the level specified.
    /// </summary>
    /// <param name="Level">Level to search for.  -1 is all levels.</param>
    /// <returns>If true, geometry matching the search criteria is contained in the geometry database.</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool IsAnySolidGeometry(int Level)
    {
      // A full selection mask leaves only the level to filter the solids.
      return IsAnySolidGeometry(new SelectionMask(true), Level);
    }

    /// <summary>
    /// Bool determining if database contents that are in the geometry database contain geometry at all.
    /// </summary>
    /// <returns>If true, geometry is contained in the geometry database.</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool IsAnySolidGeometry()
    {
      // With no filter, this is true when any solid exists in the database.
      return IsAnySolidGeometry(new SelectionMask(true), -1);
    }

    /// <summary>
    /// Bool determining if database contents that are in the geometry database contain solid geometry that matches the selection type
    /// mask and the level specified.
    /// </summary>
    /// <param name="SelectionTypes">Selection Mask specifying which types of selected geometry to match.</param>
    /// <param name="Level">Level to search for.  -1 is all levels.</param>
    /// <returns>If true, geometry matching the search criteria is contained in the geometry database.</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool IsAnySolidGeometry(SelectionMask SelectionTypes, int Level)
    {
      return IsAnyGeometry(new GeometryMask(false) { Solids = true }, SelectionTypes, Level);
    }

    /// <summary>
    /// Bool determining if database contents that are in the geometry database contain surface geometry that matches the selection type 
    /// masks specified.
    /// </summary>
    /// <param name="SelectionTypes">Selection Mask specifying which types of selected geometry to match.</param>
    /// <returns>If true, geometry matching the search criteria is contained in the geometry database.</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool IsAnySurfaceGeometry(SelectionMask SelectionTypes)
    {
      // Level -1 checks every level for surfaces that match the selection mask.
      return IsAnySurfaceGeometry(SelectionTypes, -1);
    }

    /// <summary>
    /// Bool determining if database contents that are in the geometry database contain surface geometry that matches the specificed level.
    /// </summary>
    /// <param name="Level">Level to search for.  -1 is all levels.</param>
    /// <returns>If true, geometry matching the search criteria is contained in the geometry database.</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool IsAnySurfaceGeometry(int Level)
    {
      // A full selection mask leaves only the level to filter the surfaces.
      return IsAnySurfaceGeometry(new SelectionMask(true), Level);
    }

    /// <summary>
    /// Bool determining if database contents that are in the geometry database contain surface geometry at all.
    /// </summary>
    /// <returns>If true, geometry is contained in the geometry database.</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool IsAnySurfaceGeometry()
    {
      // With no filter, this is true when any surface exists in the database.
      return IsAnySurfaceGeometry(new SelectionMask(true), -1);
    }

    /// <summary>
    /// Bool determining if database contents that are in the geometry database contain surface geometry that matches the selection type
    /// mask and the level specified.
    /// </summary>
    /// <param name="SelectionTypes">Selection Mask specifying which types of selected geometry to match.</param>
    /// <param name="Level">Level to search for.  -1 is all levels.</param>
    /// <returns>If true, geometry matching the search criteria is contained in the geometry database.</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool IsAnySurfaceGeometry(SelectionMask SelectionTypes, int Level)
    {
      return IsAnyGeometry(new GeometryMask(false) { Surfs = true }, SelectionTypes, Level);
    }

    /// <summary>
    /// Bool determining if there are any tools in the Tool Library specific to the passed Machine Group ID.
    /// </summary>
    /// <param name="MachineGroupID">Machine Group ID to look under for tools. (The Main Machine Group ID is 1)</param>
    /// <returns>If true, tools are found in the Tool Library.</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool IsAnyTools(int MachineGroupID)
    {
      // ToolType.Undefined accepts every tool type, so only the machine group limits the check.
      return IsAnyTools(ToolType.Undefined, MachineGroupID);
    }

    /// <summary>
    /// Bool determining if there are any tools of the specified type in the Tool Library.
    /// </summary>
    /// <param name="TlType">Tool Type to search for. ToolType.Undefined is all types of tools.</param>
    /// <returns>If true, tools are found in the Tool Library.</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool IsAnyTools(ToolType TlType)
    {
      // Group -1 accepts every machine group, so only the tool type limits the check.
      return IsAnyTools(TlType, -1);
    }

    /// <summary>
    /// Bool determining if there are any tools of the specified type in the Tool Library under the passed Machine Group ID.
    /// </summary>
    /// <param name="TlType">Tool Type to search for. ToolType.Undefined is all types of tools.</param>
    /// <param name="MachineGroupID">Machine Group ID to look under for tools; -1 is all machine groups.</param>
    /// <returns>If true, tools are found in the Tool Library.</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe bool IsAnyTools(ToolType TlType, int MachineGroupID)
    {
      return Module1.tl_list((short)TlType, MachineGroupID, null, 0) > 0;
    }

    /// <summary>
    /// Bool determining if there are any operations in the Operations Manager based on whether they are selected or not.
    /// </summary>
    /// <param name="OnlySelectedOperations">If true, only selected operations are returned. If false, all operations are returned.</param>
    /// <returns>If true, operations are found in the Operations Manager.</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool IsAnyOperations([MarshalAs(UnmanagedType.U1)] bool OnlySelectedOperations)
    {
      // Undefined type and group -1 leave only the selection flag to filter the operations.
      return IsAnyOperations(OperationType.Undefined, -1, OnlySelectedOperations);
    }

    /// <summary>
    /// Bool determining if there are any operations in the Operations Manager belonging to a group specified by the Group ID.
    /// </summary>
    /// <param name="GroupID">Operations Manager Group ID to search for. <see cref="Dorriria.Database.Group"/></param>
    /// <returns>If true, operations are found in the Operations Manager.</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool IsAnyOperations(int GroupID)
    {
      // Passing false for the selection flag counts unselected operations too, so only the group
      // ID filters.
      return IsAnyOperations(OperationType.Undefined, GroupID, false);
    }

    /// <summary>
    /// Bool determining if there are any operations in the Operations Manager based on the Operation Type.
    /// </summary>
    /// <param name="OpType">Operation Type to search for.</param>
    /// <returns>If true, operations exist in the Operations Manager as the passed in Operation Type.</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool IsAnyOperations(OperationType OpType)
    {
      // Group -1 and false for the selection flag leave only the operation type to filter.
      return IsAnyOperations(OpType, -1, false);
    }

    /// <summary>
    /// Bool determining if there are any operations in the Operations Manager that match every filter given.
    /// </summary>
    /// <param name="OpType">Operation Type to search for; OperationType.Undefined is all types.</param>
    /// <param name="GroupID">Operations Manager Group ID to search for; -1 is all groups.</param>
    /// <param name="OnlySelectedOperations">If true, only selected operations count.</param>
    /// <returns>If true, operations are found in the Operations Manager.</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool IsAnyOperations(OperationType OpType, int GroupID, [MarshalAs(UnmanagedType.U1)] bool OnlySelectedOperations)
    {
      return GetOperations(OpType, GroupID, OnlySelectedOperations, null).Length > 0;
    }

    /// <summary>
    /// Bool determining if there are any Groups in the Operations Manager of the specified product type.
    /// </summary>
    /// <param name="Product">Product type of the groups to search for.</param>
    /// <returns>If true, groups exist in the Operations Manager.</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool IsAnyGroups(ProductType Product)
    {
      // A null name and a null parent leave only the product type to filter the groups.
      return IsAnyGroups(null, null, Product);
    }

    /// <summary>
    /// Bool determining if there are any Groups in the Operations Manager that are children of the specified Parent.
    /// </summary>
    /// <param name="Parent">Group object that is the root of the search.</param>
    /// <returns>If true, groups exist in the Operations Manager.</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool IsAnyGroups(Group Parent)
    {
      // ErrorType means "any product", so only the parent group limits the check.
      return IsAnyGroups(null, Parent, ProductType.ErrorType);
    }

    /// <summary>
    /// Bool determining if there are any Groups in the Operations Manager with the specified name.
    /// </summary>
    /// <param name="GroupName">Name of the group to search for.</param>
    /// <returns>If true, groups exist in the Operations Manager.</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool IsAnyGroups(string GroupName)
    {
      // A null parent and ErrorType leave only the group name to filter.
      return IsAnyGroups(GroupName, null, ProductType.ErrorType);
    }

    /// <summary>
    /// Bool determining if there are any Groups in the Operations Manager that match every filter given.
    /// </summary>
    /// <param name="GroupName">Name of the groups to search for; null is any name.</param>
    /// <param name="Parent">Group whose subgroups are searched; null is all groups.</param>
    /// <param name="Product">Product type of the groups to search for; ErrorType is any product.</param>
    /// <returns>If true, groups exist in the Operations Manager.</returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool IsAnyGroups(string GroupName, Group Parent, ProductType Product)
    {
      return GetGroups(GroupName, Parent, Product).Length > 0;
    }

    #endregion
  }
}
