using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Dorriria.Database.Internal.Types;
using Dorriria.Database.Internal;
using Dorriria.Database.Interop;
using Dorriria.Database;
using Dorriria.Database.Types;
using Dorriria.Support.UI;
using Dorriria.Support.Types;
using Dorriria.Support.Events;
using Dorriria.Support;
using Dorriria.Math;
using Dorriria.Math.Graphics;
using Dorriria.Math.Utility;
using Dorriria.GeometryUtility;
using Dorriria.GeometryUtility.IO;
using Dorriria.IO.Types;
using Dorriria.IO;
using Dorriria.IO.Internal;
using Dorriria.BasicGeometry;
using Dorriria.BasicGeometry.Gcode;
using Dorriria.MachineGroupUI;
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
            var data = GetStockData(0);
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
            bool successful = SetStockData(data, 0);
            return successful;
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

            bool success;
            if (geometryType > 0)
            {
                // An entity ID of zero or less counts as unsaved geometry, and the method fails
                // without calling the native setup.
                int geometryID = geometry.GetEntityID();
                if (geometryID > 0)
                {
                    success = SetToEntity(geometryID, geometryType, machineGroupID);
                    return success;
                }
            }

            success = false;
            return success;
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
            bool success = SetToEntity(geometry, 0);
            return success;
        }

        /// <summary>
        /// Setup a rectangular stock from the NCI extents.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SetToNciExtents()
        {
            bool success = SetToNciExtents(0);
            return success;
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
            bool success = SetToRectangularBoundingBox(lowerLeft, upperRight, machineGroupID);
            return success;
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
            bool success = SetToTwoPoints(lowerLeft, upperRight, 0);
            return success;
        }

        /// <summary>
        /// Setup stock to be all solids.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SetToAllSolids(int machineGroupID)
        {
            bool success = SetToAllEntitiesOfType(SOLID_MASK, machineGroupID);
            return success;
        }

        /// <summary>
        /// Setup stock to be all solids.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SetToAllSolids()
        {
            bool success = SetToAllSolids(0);
            return success;
        }

        /// <summary>
        /// Setup stock to be all surfaces.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SetToAllSurfaces(int machineGroupID)
        {
            bool success = SetToAllEntitiesOfType(SURFACE_MASK, machineGroupID);
            return success;
        }

        /// <summary>
        /// Setup stock to be all surfaces.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SetToAllSurfaces()
        {
            bool success = SetToAllSurfaces(0);
            return success;
        }

        /// <summary>
        /// Setup stock to be all entities.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SetToAllEntities(int machineGroupID)
        {
            bool success = SetToAllEntitiesOfType(ENTITY_MASK_STOCK, machineGroupID);
            return success;
        }

        /// <summary>
        /// Setup stock to be all entities.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SetToAllEntities()
        {
            bool success = SetToAllEntities(0);
            return success;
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
                // The stock data is read and written back through the overloads that use the
                // current group, not machineGroupID, so a non-zero ID only gates the null check.
                stockData = MillStock.GetStockData();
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
                success = SetStockData(stockData);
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
            bool success = SetToStlFile(filename, 0);
            return success;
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
            bool success = SetToRectangularBoundingBox(lowerLeft, upperRight, 0);
            return success;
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
            bool success = SetToCylindricalBoundingBox(cylinderPoint, cylinderVector, radiusAndHeight, 0);
            return success;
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

                // Unlike SetToStlFile, this reads the stock data of the requested group. It writes
                // the data back through the current-group overload, though.
                stockData = GetStockData(machineGrouID);
                // Origin, size and cylinder dimensions are zeroed. Shape, plane and display
                // settings are kept as they were.
                Point3D stockOrigin = new Point3D(0, 0, 0);
				stockData.StockOrigin = stockOrigin;
                Point3D stockSize = new Point3D(0, 0, 0);
				stockData.StockSize = stockSize;
				stockData.CylinderDiameter = 0;
				stockData.CylinderHeight = 0;
				success = SetStockData(stockData);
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
            bool success = UnselectAll(0);
            return success;
        }
    }
}
