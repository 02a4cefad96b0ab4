using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Dorriria.Database;
using Dorriria.Database.Types;
using Dorriria.Support.UI;
using Dorriria.Support.Types;
using Dorriria.Support.Events;
using Dorriria.Support;
using Dorriria.Math;
using Dorriria.IO.Types;
using Dorriria.IO;
using Dorriria.BasicGeometry;
using Dorriria.NETHook;

namespace Dorriria.Support
{
    /// <summary>
    /// Class for defining stock parameters for a machine group
    /// </summary>
    public class MillStockData
    {

        /// <summary>
        /// Initializes a new instance of the MillStockData class
        /// Not Supported for .Net 2.0
        /// </summary>
        public MillStockData()
        {
            // Defaults: no solid or mesh entity, rectangle shape, an empty STL name and empty line
            // and arc lists, so these are never null on a new instance.
            SolidOrMeshEntID = 0;
            StockShape = StockShapes.Rectangle;
            StlFilename = "";
            StockLines = new List<Line3D>();
            StockArcs = new List<Arc3D>();
        }

        #region Class Properties
        /// <summary>
        /// Returns or sets the name of the plane that the stock is on.
        /// If StockPlaneName isn't used when setting the data, an exception will be thrown.
        /// </summary>
        public string StockPlaneName { get; set; }
        /// <summary>
        /// Returns or sets the ID of the plane that the stock is on.
        /// StockPlaneID will take the value from StockPlaneName if no value is assigned to it.
        /// If StockPlaneName isn't used when setting the data, an exception will be thrown.
        /// </summary>
        public int StockPlaneID { get; set; }
        /// <summary>
        /// Returns or sets the shape of the stock.
        /// </summary>
        /// <remarks>
        /// <b>Line, Arc, or Spline</b> - a 2D profile; used for milling (rotate, sweep, then extrude to fill 3D space), lathe, and wire machine types.<br></br>
        /// <b>Cylinder</b> - a cylinder with two diamters and two heights; used only for the mill and lathe machine types.<br></br>
        /// <b>Rectangle</b> - two diagonal points coordinate points; used only for the mill and wire machine types.<br></br>
        /// <b>Hull</b> - automatically generates an elliptical stock based on the parts being machined; used only for the router machine types.<br></br>
        /// <b>STL File</b> - a stock defined by an exernal STL file; used only for the router machine types.<br></br>
        /// 
        /// Using <b>StockShapes.STLFile</b> will require the <i>StlFilename</i> to be set.
        /// </remarks>
        public StockShapes StockShape { get; set; }
        /// <summary>
        /// Returns or sets if the screen should fit to just the stock.
        /// </summary>
        public bool FitScreenToStock { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
        /// <summary>
        /// Returns or sets the size of the stock
        /// Used to define X Width, Y Height, and Z Thickness for StockShapes.Rectangle, 
        /// or X Start Angle, X End Angle, and Z Thickness for StockShapes.Line, StockShapes.Arc, 
        /// or StockShapes.Spline
        /// For Rectangle and Cylinder shapes, StockSize and StockOrigin are only needed to setup the stock.
        /// Any existing 2D stock lines will be used on the specified plane.
        /// Setting the size here will replace the previously set size for the stock on any plane.
        /// Setting the size here for other shapes has no effect.
        /// </summary>
        public Point3D StockSize { get; set; }
        /// <summary>
        /// Returns or sets the origin of the stock
        /// Used to define X and Y for StockShapes.Centered and 
        /// Upper Left Corner for StockShapes.ContainPartsUpLeft
        /// Used to define coordinates in various shapes.
        /// For Rectangle and Cylinder shapes, StockSize and StockOrigin are only needed to setup the stock.
        /// Any existing 2D stock lines will be used on the specified plane.
        /// Setting the origin here will replace the previously set origin for the stock on any plane.
        /// Setting the origin here for other shapes has no effect.
        /// </summary>
        public Point3D StockOrigin { get; set; }

        /// <summary>
        /// Returns or sets whether the stock is displayed in the graphics window
        /// </summary>
        public bool DisplayStock { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

        /// <summary>
        /// Returns or sets if the stock is solid or wireframe, for display only
        /// </summary>
        public bool SolidStock { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

        /// <summary>
        /// Returns or sets the Cylinder's center axis, only applies to StockShapes.Cylinder
        /// </summary>
        public CylindricalAxis CylinderAxis { get; set; }

        /// <summary>
        /// Returns or sets if the Stock should be centered on the Cylinder's axis,
        /// only applies to StockShapes.Cylinder
        /// </summary>
        public bool CenterOnAxis { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

        /// <summary>
        /// Returns or sets the diameter of the Cylinder, only applies to StockShapes.Cylinder
        /// </summary>
        public double CylinderDiameter { get; set; }

        /// <summary>
        /// Returns or sets the height of the Cylinder, only applies to StockShapes.Cylinder
        /// </summary>
        public double CylinderHeight { get; set; }

        /// <summary>
        /// Returns or sets the STL filename, only applies to StockShapes.STLFile.
        /// </summary>
        public string StlFilename { get; set; }

        /// <summary>
        /// Returns or sets the linestyle of the stock.
        /// </summary>
        public short LineStyle { get; set; }

        /// <summary>
        /// Returns or sets the stock color.
        /// </summary>
        public byte StockColor { get; set; }
        /// <summary>
        /// Returns or sets the stock's Line3D objects.
        /// </summary>
        public List<Line3D> StockLines { get; set; }

        /// <summary>
        /// Returns or sets the stock's Arc3D objects.
        /// </summary>
        public List<Arc3D> StockArcs { get; set; }
        /// <summary>
        /// Returns or sets the location of the stock origin.
        /// </summary>
        /// <remarks>
        /// <b>OriginCenter</b>: The stock origin is in the center of the stock.<br></br>
        /// <b>OriginLowerLeft</b>: The stock origin is in the lower left corner of the stock.<br></br>
        /// <b>OriginUpperLeft</b>: The stock origin is in the upper left corner of the stock.<br></br>
        /// <b>OriginLowerRight</b>: The stock origin is in the lower right corner of the stock.<br></br>
        /// <b>OriginUpperRight</b>: The stock origin is in the upper right corner of the stock.<br></br>
        /// </remarks>
        public StockOriginPosition StockOriginLocation { get; set; }
        /// <summary>
        /// Get or set the solid or mesh geometry ID to use for stock.
        /// </summary>
        public int SolidOrMeshEntID { get; set; }

        #endregion
    }

    /// <summary>
    /// Class used to update stock parameters for a machine group
    /// </summary>
    public partial class MillStock
    {
        /// <summary>
        /// Entity type masks passed to the native stock setup. Solid is 65536 (2^16), mesh is
        /// 1048576 (2^20) and surface is 256 (2^8).
        /// </summary>
        private const int SOLID_MASK = 65536;
        private const int MESH_MASK = 1048576;
        private const int SURFACE_MASK = 256;
        /// <summary>
        /// Combined mask used when all entity types count as stock.
        /// </summary>
        private const int ENTITY_MASK_STOCK = 1639935;

        /// <summary>
        /// Get stock data for the current machine group, using the stock data dialog.
        /// </summary>
        /// <remarks>
        /// This method uses the "Set Stock" interaction for the current machine group.
        /// The Machine Group must be open.
        /// If the current machine is Fiber (not supported in .Net) or Mill (not supported in .Net), this
        /// method will return the stock data, but not change the CURRENT machine group stock setup.
        /// In all other cases, the current machine group will be changed to the specified values.
        /// 
        /// Cylindrical | z diameter  z height  | x, y and z centers 
        /// Bounding Box | x,y,z lower left | x,y,z upper right 
        /// All Solids | None  
        /// All Surfaces | None  
        /// All Entities |None  
        /// 3D Stl File | filename  (for router machine type)
        /// <b>Note for .Net.NetDll Only: Method architecture does not support MCCOM server; use .Net/NETDll or Macro module.</b>
        /// </remarks>
        /// <returns></returns>
        public static MillStockData GetStockData()
        {
            // In these overloads a machine group ID of 0 stands for the current machine group.
            return GetStockData(0);
        }

        /// <summary>
        /// Get stock data for a machine group.
        /// </summary>
        /// <param name="machineGroupID">ID of the machine group; 0 is the current machine group.</param>
        /// <returns>The stock data, or null if there is no such machine group.</returns>
        public static unsafe MillStockData GetStockData(int machineGroupID)
        {
            stock_data stock;
            op_group* machineGroup = GetMachineGroup(machineGroupID);
            if (machineGroup == null || !Module1.sa_get_stock(machineGroup, &stock))
                return null;

            MillStockData data = new MillStockData();
            data.StockPlaneName = new string(stock.plane_name);
            data.StockPlaneID = stock.plane_id;
            data.StockShape = (StockShapes)stock.shape;
            data.StockSize = new Point3D(&stock.size);
            data.StockOrigin = new Point3D(&stock.origin);
            data.StockOriginLocation = (StockOriginPosition)stock.origin_pos;
            data.DisplayStock = stock.display != 0;
            data.SolidStock = stock.solid != 0;
            data.FitScreenToStock = stock.fit_screen != 0;
            data.CylinderAxis = (CylindricalAxis)stock.cyl_axis;
            data.CenterOnAxis = stock.center_on_axis != 0;
            data.CylinderDiameter = stock.cyl_dia;
            data.CylinderHeight = stock.cyl_height;
            data.StlFilename = new string(stock.stl_file);
            data.LineStyle = stock.line_style;
            data.StockColor = stock.color;
            data.SolidOrMeshEntID = stock.ent_id;
            for (int i = 0; i < stock.n_lines; i++)
                data.StockLines.Add(new Line3D(new Point3D(&stock.lines[2 * i]), new Point3D(&stock.lines[2 * i + 1])));
            for (int i = 0; i < stock.n_arcs; i++)
                data.StockArcs.Add(new Arc3D(new Point3D(&stock.arcs[i].c), stock.arcs[i].r, stock.arcs[i].sa, stock.arcs[i].ea));
            return data;
        }

        /// <summary>
        /// Set stock data to the current machine group, using the supplied stock data.
        /// </summary>
        /// <remarks>
        /// This method uses the "Set Stock" interaction for the current machine group.
        /// The Machine Group must be open.
        /// If the current machine is Fiber (not supported in .Net) or Mill (not supported in .Net), this
        /// method will return the stock data, but not change the current machine group.
        /// In all other cases, the CURRENT machine group will be changed to the specified values.
        /// 
        /// Cylindrical | z diameter  z height  | x, y and z centers 
        /// Bounding Box | x,y,z lower left | x,y,z upper right 
        /// All Solids | None  
        /// All Surfaces | None  
        /// All Entities |None  
        /// 3D Stl File | filename  (for router machine type)
        /// <b>Note for .Net.NetDll Only: Method architecture does not support MCCOM server; use .Net/NETDll or Macro module.</b>
        /// </remarks>
        /// <param name="data">MillStockData that describes the stock of a machine group.</param>
        /// <returns>true if successful</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SetStockData(MillStockData data)
        {
            return SetStockData(data, 0);
        }

        /// <summary>
        /// Set stock data to a machine group, using the supplied stock data. The plane is
        /// StockPlaneID, or the view named StockPlaneName when StockPlaneID is 0.
        /// </summary>
        /// <param name="data">MillStockData that describes the stock of a machine group.</param>
        /// <param name="machineGroupID">ID of the machine group; 0 is the current machine group.</param>
        /// <returns>true if successful</returns>
        /// <exception cref="ArgumentException">The stock plane names no view.</exception>
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool SetStockData(MillStockData data, int machineGroupID)
        {
            op_group* machineGroup = GetMachineGroup(machineGroupID);
            if (machineGroup == null)
                return false;

            stock_data stock = new stock_data();
            view_ent plane;
            fixed (char* planeName = data.StockPlaneName)
                stock.plane_id = data.StockPlaneID != 0 ? data.StockPlaneID : (planeName == null ? 0 : Module1.view_num_by_name(Module1.getDorririaPlanes(), planeName));
            if (!Module1.get_view(Module1.getDorririaPlanes(), (short)stock.plane_id, &plane))
                throw new ArgumentException("No view is named " + data.StockPlaneName + ".", "data");
            ConversionUtil.CopyIntoChar(new string(plane.name), stock.plane_name, 41);
            stock.shape = (int)data.StockShape;
            data.StockSize.ConvertDorriria(&stock.size);
            data.StockOrigin.ConvertDorriria(&stock.origin);
            stock.origin_pos = (int)data.StockOriginLocation;
            stock.display = (byte)(data.DisplayStock ? 1 : 0);
            stock.solid = (byte)(data.SolidStock ? 1 : 0);
            stock.fit_screen = (byte)(data.FitScreenToStock ? 1 : 0);
            stock.cyl_axis = (int)data.CylinderAxis;
            stock.center_on_axis = (byte)(data.CenterOnAxis ? 1 : 0);
            stock.cyl_dia = data.CylinderDiameter;
            stock.cyl_height = data.CylinderHeight;
            ConversionUtil.CopyIntoChar(data.StlFilename ?? "", stock.stl_file, 260);
            stock.line_style = data.LineStyle;
            stock.color = data.StockColor;
            stock.ent_id = data.SolidOrMeshEntID;

            p_3d[] lines = new p_3d[2 * data.StockLines.Count];
            arc_data[] arcs = new arc_data[data.StockArcs.Count];
            fixed (p_3d* pLines = lines)
            fixed (arc_data* pArcs = arcs)
            {
                for (int i = 0; i < data.StockLines.Count; i++)
                {
                    data.StockLines[i].Point1.ConvertDorriria(&pLines[2 * i]);
                    data.StockLines[i].Point2.ConvertDorriria(&pLines[2 * i + 1]);
                }
                for (int i = 0; i < data.StockArcs.Count; i++)
                {
                    data.StockArcs[i].CenterPoint.ConvertDorriria(&pArcs[i].c);
                    pArcs[i].r = data.StockArcs[i].Radius;
                    pArcs[i].sa = data.StockArcs[i].StartAngleDegrees;
                    pArcs[i].ea = data.StockArcs[i].EndAngleDegrees;
                }
                stock.n_lines = data.StockLines.Count;
                stock.lines = pLines;
                stock.n_arcs = arcs.Length;
                stock.arcs = pArcs;
                return Module1.sa_set_stock(machineGroup, &stock);
            }
        }

        /// <summary>
        /// Create a stock from a solid (or mesh) entity (geometry).
        /// </summary>
        /// <param name="geometry">Geometry to use for the stock creation.</param>
        /// <remarks>- Dorriria.Database.Geometry object replaces the geometryType argument from the original version of this method. <br></br>
        /// - Dorriria.Database.Geometry object replaces the entity argument from the original version of this method.<br></br>
        /// With the .Net architecture, there is no need to provide WorkEntities.<br></br>
        /// - Additional entity types are supported in with the new architecture. Please reference the <see cref="Dorriria.Database">Database namespace</see> for more information.<br></br></remarks>
        /// <returns>true if successful</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SetToEntity(Geometry geometry, int machineGroupID)
        {
            // Only solids and meshes are accepted. Any other geometry leaves the type at zero and
            // the method returns false.
            int geometryType = 0;
            if (geometry is SolidGeometry)
            {
                geometryType = SOLID_MASK;
            }
            else if(geometry is MeshGeometry)
            {
                geometryType = MESH_MASK;
            }

            if (geometryType > 0)
            {
                // An entity ID of zero or less counts as unsaved geometry, and the method fails
                // without calling the native setup.
                int geometryID = geometry.GetEntityID();
                if (geometryID > 0)
                {
                    return SetToEntity(geometryID, geometryType, machineGroupID);
                }
            }

            return false;
        }

        /// <summary>
        /// Makes the stock of a machine group the solid or mesh entity with the given ID.
        /// </summary>
        /// <param name="entityID">ID of the entity.</param>
        /// <param name="entityTypeMask">SOLID_MASK or MESH_MASK; the entity must be of that type.</param>
        /// <param name="machineGroupID">ID of the machine group; 0 is the current machine group.</param>
        /// <returns>true if successful</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        private static unsafe bool SetToEntity(int entityID, int entityTypeMask, int machineGroupID)
        {
            ent entity;
            MillStockData data = GetStockData(machineGroupID);
            if (data == null || !Module1.get_ent(entityID, &entity) || ((1 << entity.id_type) & entityTypeMask) == 0)
                return false;
            data.StockShape = StockShapes.Solid;
            data.SolidOrMeshEntID = entityID;
            return SetStockData(data, machineGroupID);
        }

        /// <summary>
        /// Create a stock from a solid (or mesh) entity (geometry).
        /// </summary>
        /// <param name="geometry">Geometry to use for the stock creation.</param>
        /// <remarks>- Dorriria.Database.Geometry object replaces the geometryType argument from the original version of this method. <br></br>
        /// - Dorriria.Database.Geometry object replaces the entity argument from the original version of this method.<br></br>
        /// With the .Net architecture, there is no need to provide WorkEntities.<br></br>
        /// - Additional entity types are supported in with the new architecture. Please reference the <see cref="Dorriria.Database">Database namespace</see> for more information.<br></br></remarks>
        /// <returns>true if successful</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SetToEntity(Geometry geometry)
        {
            return SetToEntity(geometry, 0);
        }

        /// <summary>
        /// Setup a rectangular stock from the NCI extents.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SetToNciExtents()
        {
            return SetToNciExtents(0);
        }

        /// <summary>
        /// Setup a rectangular stock of a machine group from its NCI extents.
        /// </summary>
        /// <param name="machineGroupID">ID of the machine group; 0 is the current machine group.</param>
        /// <returns>true if successful; false if the machine group has no toolpath.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool SetToNciExtents(int machineGroupID)
        {
            p_3d min, max;
            op_group* machineGroup = GetMachineGroup(machineGroupID);
            if (machineGroup == null || !Module1.nci_extents(machineGroup, &min, &max))
                return false;
            return SetToRectangularBoundingBox(new Point3D(&min), new Point3D(&max), machineGroupID);
        }


        /// <summary>
        /// Use 2 points to define a rectangular box that contains ALL entities.
        /// Lower left and Upper right.
        /// </summary>
        /// <param name="lowerLeft">XYZ of the lower left or lowest point.</param>
        /// <param name="upperRight">XYZ of the upper right ot highest point.</param>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SetToTwoPoints(Point3D lowerLeft, Point3D upperRight, int machineGroupID)
        {
            return SetToRectangularBoundingBox(lowerLeft, upperRight, machineGroupID);
        }

        /// <summary>
        /// Use 2 points to define a rectangular box that contains ALL entities.
        /// Lower left and Upper right.
        /// </summary>
        /// <param name="lowerLeft">XYZ of the lower left or lowest point.</param>
        /// <param name="upperRight">XYZ of the upper right ot highest point.</param>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SetToTwoPoints(Point3D lowerLeft, Point3D upperRight)
        {
            return SetToTwoPoints(lowerLeft, upperRight, 0);
        }

        /// <summary>
        /// Setup stock to be all solids.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SetToAllSolids(int machineGroupID)
        {
            return SetToAllEntitiesOfType(SOLID_MASK, machineGroupID);
        }

        /// <summary>
        /// Setup stock to be all solids.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SetToAllSolids()
        {
            return SetToAllSolids(0);
        }

        /// <summary>
        /// Setup stock to be all surfaces.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SetToAllSurfaces(int machineGroupID)
        {
            return SetToAllEntitiesOfType(SURFACE_MASK, machineGroupID);
        }

        /// <summary>
        /// Setup stock to be all surfaces.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SetToAllSurfaces()
        {
            return SetToAllSurfaces(0);
        }

        /// <summary>
        /// Setup stock to be all entities.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SetToAllEntities(int machineGroupID)
        {
            return SetToAllEntitiesOfType(ENTITY_MASK_STOCK, machineGroupID);
        }

        /// <summary>
        /// Setup stock to be all entities.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SetToAllEntities()
        {
            return SetToAllEntities(0);
        }

        /// <summary>
        /// Setup a rectangular stock around all entities of the types in a mask.
        /// </summary>
        /// <param name="entityMask">Entity type mask.</param>
        /// <param name="machineGroupID">ID of the machine group; 0 is the current machine group.</param>
        /// <returns>true if successful; false if there are no such entities.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        private static unsafe bool SetToAllEntitiesOfType(int entityMask, int machineGroupID)
        {
            p_3d min, max;
            if (!Module1.ent_extents(entityMask, &min, &max))
                return false;
            return SetToRectangularBoundingBox(new Point3D(&min), new Point3D(&max), machineGroupID);
        }

        /// <summary>
        /// Create a stock from an STL file for router machines. 
        /// </summary>
        /// <remarks>- No longer supports MCCOM server. Use .Net/NETDll or Macro module.<br></br> <br></br></remarks></remarks>
        /// <param name="filename">STL surface file to use for stock</param>
        /// <param name="machineGroupID">Machine group to set stock for.</param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool SetToStlFile(string filename, int machineGroupID)
        {
            // Fails at once when the machine group cannot be resolved.
            MillStockData stockData = null;
            op_group* machineGroup = GetMachineGroup(machineGroupID);
            bool success;
            if (machineGroup != null)
            {
                // The stock data is read and written back for the group given by machineGroupID.
                stockData = MillStock.GetStockData(machineGroupID);
                // A blank or whitespace name turns the stock back into a rectangle and clears the
                // file name.
                if (string.IsNullOrWhiteSpace(filename))
                {
                    stockData.StockShape = StockShapes.Rectangle;
                    stockData.StlFilename = string.Empty;
                } 
                else
                {
                    stockData.StockShape = StockShapes.StlFile;
                    stockData.StlFilename = filename;
                }
                success = SetStockData(stockData, machineGroupID);
            }
            else
            {
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Create a stock from an STL file for router machines. 
        /// </summary>
        /// <remarks>- No longer supports MCCOM server. Use .Net/NETDll or Macro module.<br></br> <br></br></remarks></remarks>
        /// <param name="filename">STL surface file to use for stock</param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SetToStlFile(string filename)
        {
            return SetToStlFile(filename, 0);
        }


        /// <summary>
        /// Set the stock as a rectangular box from two arbitrary points
        /// This can be used (and is required) by some applications to update a stock
        /// with the extent max on just 2 points.  (Eg. Mill Autocontour.)
        /// Lower left and Upper right.
        /// </summary>
        /// <param name="lowerLeft">XYZ of the lower left or lowest point.</param>
        /// <param name="upperRight">XYZ of the upper right ot highest point.</param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SetToRectangularBoundingBox(ValueType lowerLeft, ValueType upperRight)
        {
            // Takes ValueType arguments, so Point3D values are boxed when they are passed in.
            return SetToRectangularBoundingBox(lowerLeft, upperRight, 0);
        }

        /// <summary>
        /// Set the stock of a machine group as a rectangular box from two arbitrary points.
        /// The origin is placed on the box as StockOriginLocation says (corners on the top face).
        /// </summary>
        /// <param name="lowerLeft">Point3D of the lower left or lowest point.</param>
        /// <param name="upperRight">Point3D of the upper right or highest point.</param>
        /// <param name="machineGroupID">ID of the machine group; 0 is the current machine group.</param>
        /// <returns>true if successful</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SetToRectangularBoundingBox(ValueType lowerLeft, ValueType upperRight, int machineGroupID)
        {
            Point3D a = (Point3D)lowerLeft, b = (Point3D)upperRight;
            MillStockData data = GetStockData(machineGroupID);
            if (data == null)
                return false;
            Point3D min = new Point3D(System.Math.Min(a.X, b.X), System.Math.Min(a.Y, b.Y), System.Math.Min(a.Z, b.Z));
            Point3D max = new Point3D(System.Math.Max(a.X, b.X), System.Math.Max(a.Y, b.Y), System.Math.Max(a.Z, b.Z));
            data.StockShape = StockShapes.Rectangle;
            data.StockSize = new Point3D(max.X - min.X, max.Y - min.Y, max.Z - min.Z);
            switch (data.StockOriginLocation)
            {
                case StockOriginPosition.OriginLowerLeft: data.StockOrigin = new Point3D(min.X, min.Y, max.Z); break;
                case StockOriginPosition.OriginUpperLeft: data.StockOrigin = new Point3D(min.X, max.Y, max.Z); break;
                case StockOriginPosition.OriginLowerRight: data.StockOrigin = new Point3D(max.X, min.Y, max.Z); break;
                case StockOriginPosition.OriginUpperRight: data.StockOrigin = new Point3D(max.X, max.Y, max.Z); break;
                default: data.StockOrigin = new Point3D((min.X + max.X) / 2, (min.Y + max.Y) / 2, max.Z); break;
            }
            return SetStockData(data, machineGroupID);
        }

        /// <summary>
        /// Set the stock as a cylindrical bounding box from a point, a vector, and a radius and height.
        /// </summary>
        /// <param name="cylinderPoint">Point3D of a point on the cylinder center axis.</param>
        /// <param name="cylinderVector">Vector3D of the ccylinder center axis.</param>
        /// <param name="radiusAndHeight">Radius and height of the cylindrical bounding box.</param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SetToCylindricalBoundingBox(ValueType cylinderPoint, ValueType cylinderVector, ValueType radiusAndHeight)
        {
            return SetToCylindricalBoundingBox(cylinderPoint, cylinderVector, radiusAndHeight, 0);
        }

        /// <summary>
        /// Set the stock of a machine group as a cylinder: the origin is the point, the axis is the
        /// world axis nearest the vector.
        /// </summary>
        /// <param name="cylinderPoint">Point3D of a point on the cylinder center axis.</param>
        /// <param name="cylinderVector">Point3D vector of the cylinder center axis.</param>
        /// <param name="radiusAndHeight">Point2D of the radius (x) and height (y).</param>
        /// <param name="machineGroupID">ID of the machine group; 0 is the current machine group.</param>
        /// <returns>true if successful</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SetToCylindricalBoundingBox(ValueType cylinderPoint, ValueType cylinderVector, ValueType radiusAndHeight, int machineGroupID)
        {
            Point3D axis = (Point3D)cylinderVector;
            Point2D size = (Point2D)radiusAndHeight;
            MillStockData data = GetStockData(machineGroupID);
            if (data == null)
                return false;
            double x = System.Math.Abs(axis.X), y = System.Math.Abs(axis.Y), z = System.Math.Abs(axis.Z);
            data.StockShape = StockShapes.Cylinder;
            data.StockOrigin = (Point3D)cylinderPoint;
            data.CylinderAxis = (x >= y && x >= z) ? CylindricalAxis.X : (y >= z ? CylindricalAxis.Y : CylindricalAxis.Z);
            data.CylinderDiameter = 2 * size.x;
            data.CylinderHeight = size.y;
            return SetStockData(data, machineGroupID);
        }

        /// <summary>
        /// Unselects all stock by setting all values to 0, zero. Same as the macro language "sa_unselect" method. 
        /// </summary>
        /// <param name="machineGrouID">ID of the machine group who's stock will be unselected.</param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool UnselectAll(int machineGrouID)
        {
			MillStockData stockData = null;
            // The machine group must resolve before any data is read; otherwise the method returns
            // false.
            op_group* machineGroup = GetMachineGroup(machineGrouID);
            bool success;
            if (machineGroup != null)
            {

                // This reads and writes the stock data of the requested group.
                stockData = GetStockData(machineGrouID);
                // Origin, size and cylinder dimensions are zeroed. Shape, plane and display
                // settings are kept as they were.
				stockData.StockOrigin = new Point3D(0, 0, 0);
				stockData.StockSize = new Point3D(0, 0, 0);
				stockData.CylinderDiameter = 0;
				stockData.CylinderHeight = 0;
				success = SetStockData(stockData, machineGrouID);
            }
            else
            {
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Unselects all stock by setting all values to 0, zero. Same as the macro language "sa_unselect" method. 
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool UnselectAll()
        {
            return UnselectAll(0);
        }

        /// <summary>
        /// Resolves a machine group ID; 0 is the current machine group.
        /// </summary>
        /// <returns>The machine group node, or null if the ID is not a machine group.</returns>
        private static unsafe op_group* GetMachineGroup(int machineGroupID)
        {
            op_group* machineGroup = machineGroupID == 0 ? Module1.OMgetActiveMachineGroup(false) : GroupManager.GetGroupNode(machineGroupID);
            return (machineGroup != null && machineGroup->machine_group != 0) ? machineGroup : null;
        }
    }
}
