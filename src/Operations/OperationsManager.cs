using System;
using System.CodeDom.Compiler;
using Dorriria;
using Dorriria.Database;
using Dorriria.Database.Types;
using Dorriria.Support;
using Dorriria.BasicGeometry;
using Dorriria.Math;
using System.Runtime.InteropServices;


namespace Dorriria.Operations
{
  /// <summary>
  /// The OperationsManager has static methods that are used to interface with the Operations Manager of Dorriria. 
  /// Currently, only static methods exist. However, methods may be static or instance-based in the future. 
  /// We recommend sticking to the static methods to ensure forward binary compatibility.
  /// </summary>
  public sealed partial class OperationsManager
  {
    #region Constructors

    /// <summary>
    /// Private constructor to ensure OperationsManger cannot be instantiated. If instantiated, NullReferenceExceptions
    /// are likely going to occur when you try to call an instance method on an instance of this object.
    /// </summary>
    private OperationsManager() { }

    #endregion

    #region Methods

    /// <summary>
    /// Initializes the Operations Manager tree.
    /// </summary>
    public static unsafe void InitOperationsManagerTree()
    {
      // The null pointers and zero count pass no extra data to tree_init. The true argument is
      // passed to GetOpMgrTreeCtrl when fetching the tree control.
      Module1.tree_init(Module1.GetOpMgrTreeCtrl(true), null, null, 0);
    }

    /// <summary>
    /// Refreshes the whole Operations Manager. This method is dependent upon matching the OpManagerRefreshEnabled Property.
    /// </summary>
    /// <param name="force">If false, and the refresh state of the Operations Manager is disabled, does not perform the refresh. Otherwise, the method will force a refresh no matter the state property.</param>
    public static void RefreshOperationsManager([MarshalAs(UnmanagedType.U1)] bool force)
    {
      // When force is false, the native call is expected to skip the refresh if refresh is
      // disabled, as the parameter text describes.
      Module1.OMrefreshOpManTree(force);
    }

    /// <summary>
    /// Refreshes the whole Operations Manager. This method is dependent upon matching the OpManagerRefreshEnabled Property.
    /// </summary>
    public static void RefreshOperationsManager()
    {
      // This overload does not force a refresh, so nothing happens while OpManagerRefreshEnabled
      // is false.
      RefreshOperationsManager(false);
    }

    /// <summary>
    /// Starts the in memory Setup Sheet to compute. You will need to call RefreshOperationsManager() after the setup sheet
    /// has computed so the operation manager will refresh with the correct information.
    /// </summary>
    public static void RunSetupSheet()
    {
      // This only starts the computation. Call RefreshOperationsManager afterwards so the manager
      // shows the new data.
      Module1.LaunchSetupSheet();
    }

    /// <summary>
    /// Sets state of all Operations in the Operations Manager to unselected.
    /// </summary>
    public static void UnSelectAllOperations()
    {
      SetAllOperationsSelectedState(false);
    }

    /// <summary>
    /// Turn off selection of Operations based on being passed an array of Operations to use.
    /// </summary>
    /// <param name="OpsToUnSelect">Array of Operations to become unselected.</param>
    /// <param name="MarkNestingChildOpsUnSelected">If true, will also mark all child Operations of the specified nesting Operation in OpsToUnSelect to be unselected. Otherwise child Operations of a nesting operation will be left untouched.</param>
    public static void UnSelectOperations(Operation[] OpsToUnSelect, [MarshalAs(UnmanagedType.U1)] bool MarkNestingChildOpsUnSelected)
    {
      // The false argument marks the operations as unselected. The same helper with true is used
      // for selecting.
      SetOperationsSelectedState(OpsToUnSelect, MarkNestingChildOpsUnSelected, false);
    }

    /// <summary>
    /// Turn off selection of Operations based on being passed an array of Operations to use. (Ignores child operations)
    /// </summary>
    /// <param name="OpsToUnSelect">Array of Operations to become unselected.</param>
    public static void UnSelectOperations(Operation[] OpsToUnSelect)
    {
      // Child operations of nesting operations are left as they are.
      UnSelectOperations(OpsToUnSelect, false);
    }

    /// <summary>
    /// Sets state of all Operations in the Operations Manager to selected.
    /// </summary>
    public static void SelectAllOperations()
    {
      SetAllOperationsSelectedState(true);
    }

    /// <summary>
    /// Turn on selection of Operations based on being passed an array of Operations to use.
    /// </summary>
    /// <param name="OpsToSelect">Array of Operations to become selected.</param>
    /// <param name="MarkNestingChildOpsSelected">If true, will also mark all child Operations of the specified nesting Operation in OpsToSelect to be selected. Otherwise child Operations of a nesting operation will be left untouched.</param>
    public static void SelectOperations(Operation[] OpsToSelect, [MarshalAs(UnmanagedType.U1)] bool MarkNestingChildOpsSelected)
    {
      // The true argument marks the operations as selected.
      SetOperationsSelectedState(OpsToSelect, MarkNestingChildOpsSelected, true);
    }

    /// <summary>
    /// Turn on selection of Operations based on being passed an array of Operations to use. (Ignores child operations)
    /// </summary>
    /// <param name="OpsToSelect">Array of Operations to become selected.</param>
    public static void SelectOperations(Operation[] OpsToSelect)
    {
      // Child operations of nesting operations are not selected.
      SelectOperations(OpsToSelect, false);
    }

    /// <summary>
    /// Selects or unselects every Operation in the Operations Manager.
    /// </summary>
    private static void SetAllOperationsSelectedState(bool Selected)
    {
      Module1.OMselectAllOperations(Selected);
    }

    /// <summary>
    /// Selects or unselects the given Operations, and with MarkNestingChildOps the child Operations of the nesting Operations among them.
    /// </summary>
    private static void SetOperationsSelectedState(Operation[] Ops, bool MarkNestingChildOps, bool Selected)
    {
      foreach (Operation Op in Ops)
      {
        if (Op.m_Valid)
          Module1.OMselectOperation(Op.m_OpID, Selected, MarkNestingChildOps && Op is NestingOperation);
      }
    }

    /// <summary>
    /// This function is equivalent to ops_post_flag(), which is the second half of ops_post(). 
    /// Be aware that post_operations() will just use the first operation of a group of joined operations.
    /// </summary>
    /// <param name="NCDestinationPath">
    /// If null, uses the default documented path for generating NC Files. Otherwise, please set this argument to
    /// the directory you'd like the NC file to be generated in. The NC Name will still come from the setting
    /// in the MachineDB file (See Dorriria Reference for more info on this).
    /// </param>
    /// <param name="EditNCAfterwords">
    /// If true, tells Dorriria to display the Edit NC Screen after posting. Otherwise, skips the
    /// Edit NC Screen.
    /// </param>
    /// <param name="AlsoCreateNCIFile">
    /// If true, tells Dorriria to also create an NCI File when posting. Otherwise, just creates an
    /// NC File.
    /// </param>
    /// <remarks>
    /// This function not only creates a text output file, if selected, but also generates and saves the
    /// ".NCI" and ".TO" files used for NC verification by the backplot function.
    /// </remarks>
    public static void PostAllOperations(String NCDestinationPath, [MarshalAs(UnmanagedType.U1)] bool EditNCAfterwords, [MarshalAs(UnmanagedType.U1)] bool AlsoCreateNCIFile)
    {
      // The trailing false fills the extra option in the five-argument overload.
      PostAllOperations(NCDestinationPath, EditNCAfterwords, AlsoCreateNCIFile, false);
    }

    /// <summary>
    /// Posts every Operation in the Operations Manager (ops_post_flag()).
    /// </summary>
    /// <param name="NCDestinationPath">Directory of the NC file; null uses the default NC path.</param>
    /// <param name="EditNCAfterwords">If true, Dorriria displays the Edit NC Screen after posting.</param>
    /// <param name="AlsoCreateNCIFile">If true, an NCI File is created as well.</param>
    /// <param name="Option">The extra posting option, handed to Dorriria's post.</param>
    public static unsafe void PostAllOperations(String NCDestinationPath, [MarshalAs(UnmanagedType.U1)] bool EditNCAfterwords, [MarshalAs(UnmanagedType.U1)] bool AlsoCreateNCIFile, [MarshalAs(UnmanagedType.U1)] bool Option)
    {
      char* path = NCDestinationPath == null ? null : ConversionUtil.ToChar(NCDestinationPath);
      Module1.ops_post_flag(path, EditNCAfterwords, AlsoCreateNCIFile, Option);
      ConversionUtil.ReleaseNativeString(path);
    }

    /// <summary>
    /// This function is equivalent to ops_post_flag(), which is the second half of ops_post(). 
    /// Be aware that post_operations() will just use the first operation of a group of joined operations.
    /// </summary>
    /// <param name="NCDestinationPath">
    /// If null, uses the default documented path for generating NC Files. Otherwise, please set this argument to
    /// the directory you'd like the NC file to be generated in. The NC Name will still come from the setting
    /// in the MachineDB file (See Dorriria Reference for more info on this).
    /// </param>
    /// <param name="EditNCAfterwords">
    /// If true, tells Dorriria to display the Edit NC Screen after posting. Otherwise, skips the
    /// Edit NC Screen.
    /// </param>
    /// <remarks>
    /// This function not only creates a text output file, if selected, but also generates and saves the
    /// ".NCI" and ".TO" files used for NC verification by the backplot function.
    /// </remarks>
    public static void PostAllOperations(String NCDestinationPath, [MarshalAs(UnmanagedType.U1)] bool EditNCAfterwords)
    {
      // No NCI file is created.
      PostAllOperations(NCDestinationPath, EditNCAfterwords, false);
    }

    /// <summary>
    /// This function is equivalent to ops_post_flag(), which is the second half of ops_post(). 
    /// Be aware that post_operations() will just use the first operation of a group of joined operations.
    /// </summary>
    /// <param name="NCDestinationPath">
    /// If null, uses the default documented path for generating NC Files. Otherwise, please set this argument to
    /// the directory you'd like the NC file to be generated in. The NC Name will still come from the setting
    /// in the MachineDB file (See Dorriria Reference for more info on this).
    /// </param>
    /// <remarks>
    /// This function not only creates a text output file, if selected, but also generates and saves the
    /// ".NCI" and ".TO" files used for NC verification by the backplot function.
    /// </remarks>
    public static void PostAllOperations(String NCDestinationPath)
    {
      // The Edit NC screen is skipped after posting.
      PostAllOperations(NCDestinationPath, false);
    }

    /// <summary>
    /// This function is equivalent to ops_post_flag(), which is the second half of ops_post(). This method will use
    /// the default path.
    /// 
    /// Be aware that post_operations() will just use the first operation of a group of joined operations.
    /// </summary>
    /// <remarks>
    /// This function not only creates a text output file, if selected, but also generates and saves the
    /// ".NCI" and ".TO" files used for NC verification by the backplot function.
    /// </remarks>
    public static void PostAllOperations()
    {
      // A null path makes the post use the default NC output directory.
      PostAllOperations(null);
    }

    /// <summary>
    /// This function is equivalent to ops_post_flag(), which is the second half of ops_post().
    /// 
    /// Be aware that post_operations() will just use the first operation of a group of joined operations.
    /// </summary>
    /// <param name="OpsToPost">All Operations in this array will be posted.</param>
    /// <param name="NCDestinationPath">
    /// If null, uses the default documented path for generating NC Files. Otherwise, please set this argument to
    /// the directory you'd like the NC file to be generated in. The NC Name will still come from the setting
    /// in the MachineDB file (See Dorriria Reference for more info on this).
    /// </param>
    /// <param name="EditNCAfterwords">
    /// If true, tells Dorriria to display the Edit NC Screen after posting. Otherwise, skips the
    /// Edit NC Screen.
    /// </param>
    /// <param name="AlsoCreateNCIFile">
    /// If true, tells Dorriria to also create an NCI File when posting. Otherwise, just creates an
    /// NC File.
    /// </param>
    /// <remarks>
    /// This function not only creates a text output file, if selected, but also generates and saves the
    /// ".NCI" and ".TO" files used for NC verification by the backplot function.
    /// </remarks>
    public static void PostOperations(Operation[] OpsToPost, String NCDestinationPath, [MarshalAs(UnmanagedType.U1)] bool EditNCAfterwords, [MarshalAs(UnmanagedType.U1)] bool AlsoCreateNCIFile)
    {
      // The trailing false fills the fifth option of the full overload.
      PostOperations(OpsToPost, NCDestinationPath, EditNCAfterwords, AlsoCreateNCIFile, false);
    }

    /// <summary>
    /// Posts the given Operations (post_operations()).
    /// </summary>
    /// <param name="OpsToPost">All Operations in this array will be posted.</param>
    /// <param name="NCDestinationPath">Directory of the NC file; null uses the default NC path.</param>
    /// <param name="EditNCAfterwords">If true, Dorriria displays the Edit NC Screen after posting.</param>
    /// <param name="AlsoCreateNCIFile">If true, an NCI File is created as well.</param>
    /// <param name="Option">The extra posting option, handed to Dorriria's post.</param>
    public static unsafe void PostOperations(Operation[] OpsToPost, String NCDestinationPath, [MarshalAs(UnmanagedType.U1)] bool EditNCAfterwords, [MarshalAs(UnmanagedType.U1)] bool AlsoCreateNCIFile, [MarshalAs(UnmanagedType.U1)] bool Option)
    {
      int[] ids = new int[OpsToPost.Length];
      for (int i = 0; i < ids.Length; i++)
        ids[i] = OpsToPost[i].m_OpID;
      char* path = NCDestinationPath == null ? null : ConversionUtil.ToChar(NCDestinationPath);
      fixed (int* pIDs = ids)
      {
        Module1.post_operations(pIDs, ids.Length, path, EditNCAfterwords, AlsoCreateNCIFile, Option);
      }
      ConversionUtil.ReleaseNativeString(path);
    }

    /// <summary>
    /// This function is equivalent to ops_post_flag(), which is the second half of ops_post().
    /// 
    /// Be aware that post_operations() will just use the first operation of a group of joined operations.
    /// </summary>
    /// <param name="OpsToPost">All Operations in this array will be posted.</param>
    /// <param name="NCDestinationPath">
    /// If null, uses the default documented path for generating NC Files. Otherwise, please set this argument to
    /// the directory you'd like the NC file to be generated in. The NC Name will still come from the setting
    /// in the MachineDB file (See Dorriria Reference for more info on this).
    /// </param>
    /// <param name="EditNCAfterwords">
    /// If true, tells Dorriria to display the Edit NC Screen after posting. Otherwise, skips the
    /// Edit NC Screen.
    /// </param>
    /// <remarks>
    /// This function not only creates a text output file, if selected, but also generates and saves the
    /// ".NCI" and ".TO" files used for NC verification by the backplot function.
    /// </remarks>
    public static void PostOperations(Operation[] OpsToPost, String NCDestinationPath, [MarshalAs(UnmanagedType.U1)] bool EditNCAfterwords)
    {
      // No NCI file is created and the last option is left false.
      PostOperations(OpsToPost, NCDestinationPath, EditNCAfterwords, false, false);
    }

    /// <summary>
    /// This function is equivalent to ops_post_flag(), which is the second half of ops_post().
    /// 
    /// Be aware that post_operations() will just use the first operation of a group of joined operations.
    /// </summary>
    /// <param name="OpsToPost">All Operations in this array will be posted.</param>
    /// <param name="NCDestinationPath">
    /// If null, uses the default documented path for generating NC Files. Otherwise, please set this argument to
    /// the directory you'd like the NC file to be generated in. The NC Name will still come from the setting
    /// in the MachineDB file (See Dorriria Reference for more info on this).
    /// </param>
    /// <remarks>
    /// This function not only creates a text output file, if selected, but also generates and saves the
    /// ".NCI" and ".TO" files used for NC verification by the backplot function.
    /// </remarks>
    public static void PostOperations(Operation[] OpsToPost, String NCDestinationPath)
    {
      // The Edit NC screen is skipped, no NCI file is created, and the last option is false.
      PostOperations(OpsToPost, NCDestinationPath, false, false, false);
    }

    /// <summary>
    /// This function is equivalent to ops_post_flag(), which is the second half of ops_post().
    /// 
    /// Be aware that post_operations() will just use the first operation of a group of joined operations.
    /// </summary>
    /// <param name="OpsToPost">All Operations in this array will be posted.</param>
    /// <remarks>
    /// This function not only creates a text output file, if selected, but also generates and saves the
    /// ".NCI" and ".TO" files used for NC verification by the backplot function.
    /// </remarks>
    public static void PostOperations(Operation[] OpsToPost)
    {
      // A null path uses the default NC directory, and every other option is left false.
      PostOperations(OpsToPost, null, false, false, false);
    }

    /// <summary>
    /// This method can be used within the OperationChangingTool event. If this Method returns True, then the OperationChangingTool event may take action (such as the method UpdateToolLinkParameters)
    /// </summary>
    /// <remarks>There is no reason to use this method unless an OperationChangingTool event was received, and subsequently the Active operation has been changed by a user from M to X (geometry incompatibility) and a yes/no dialog to continue was accepted by the user</remarks>
    /// <returns>True unless operation is not the kind of operation that has Tool Links</returns>
    [Obsolete("Please do not use this method in your code, as it should not be needed.")]
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool UpdateAllOperationsFromTool(Tool ToolToUpdateFrom)
    {
      Operation[] Ops = null;
      Ops = SearchManager.GetOperations(ToolToUpdateFrom);
      // If no operations were found, the result is true because no update failed.
      if (Ops == null) return true;
      bool RetVal = true;
      foreach (Operation Op in Ops)
      {
        // The &= still calls UpdateToolSettings on every operation even after one fails, so the
        // result is true only when every update succeeds.
        RetVal &= Op.UpdateToolSettings();
      }
      return RetVal;
    }

    /// <summary>
    /// This function will void the operation cache and will usually require the system
    /// (cam or nc) to re-compute the affected operations. Use this function after operations
    /// have changed radically, such as a change in machine definitiion.
    /// </summary>
    public static void ClearBufferedOps()
    {
      // The argument 2 is passed through unchanged to select which cached operations are deleted.
      Module1.OMdeleteBufferedOperations(2);
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets the name of the material in controlled editing in the Operations Manager.
    /// </summary>
    public static unsafe string JobSetupMaterial
    {
      get
      { 
        // Zero selects which group's material name is read. The native character buffer is copied
        // into a managed string.
        return new string(Module1.OMgetGrpMaterialName(0));  
      }
    }
  
    /// <summary>
    /// Gets the State of the Operations Manager.
    /// </summary>
    public static bool OpManagerRefreshEnabled
    {
      get
      {
        //The Refresh method doesn't return the actual state of refresh directly, so
        //we set the state, get back the previous state, and restore it.
        bool PreviousState;
        // Enabling refresh returns the state it had before the call. That previous value is the
        // one reported.
        PreviousState = Module1.OMenableRefresh(true);
        // Restoring the previous state keeps this getter from enabling refresh as a side effect.
        Module1.OMenableRefresh(PreviousState);
        return PreviousState;
      }
      set
      {
        Module1.OMenableRefresh(value);    
      }
    }

    /// <summary>
    /// Sets the name of the active machine in Dorriria. 
    /// Supported Values are returned by MchDataBaseUsage::GetDefinedMachines(), or by 
    /// "Custom" (normally this is "Custom Machine Job Modules", or "MillDefault" (normally this is "Milling Job Modules").
    /// This also sets the Machine Directory Path.
    /// <note type="caution">Unlike the path name, the name of the machine is Case Sensitive (that is "Custom" is not the same as "CUSTOM")</note>
    /// </summary>
    public static unsafe string ActiveMachine
    {
      set
      {
        // The native string must be freed after SetActiveMachine returns, so keep the free step
        // right after the call.
        char* machine = ConversionUtil.ToLPCTSTR(value);
        Module1.SetActiveMachine(machine);
        ConversionUtil.FreeString(machine);
      }
    }

    /// <summary>
    /// Gets or Sets the name of the tool library file. When setting or getting the name of the tool
    /// library file, IncludesTools must be true for proper operations.
    /// </summary>
    /// <note type="caution">
    /// Setting this property to a tool library file only sets it so that Dorriria knows where to look for
    /// library tools. This should NOT be used to load a tool library into the operations manager! Please
    /// see the OperationManagerUsage object for appropriate methods and properties for that task.
    /// This is because the tool library when set using this method is used BEFORE backplot, regenerating toolpaths,
    /// or the Operations Manager. So, setting the tool library with this method doesn't immediately force a straight
    /// load.
    /// </note>
    public static unsafe String ToolLibraryName
    {
      get
      {
        // The zero arguments to ToolLibraryStr select the name query, and the result is copied
        // into a managed string.
        return new string(Module1.ToolLibraryStr(0, 0, 0, 0));
      }
      set
      {
        // The native copy is released after SetToolLibrary, so the call must not keep the pointer
        // past that point.
        char* filename = ConversionUtil.ToChar(value);
        Module1.SetToolLibrary(filename, 0, true);
        ConversionUtil.ReleaseNativeString(filename);
      }
    }

    /// <summary>
    /// Gets or Sets the name of the Post Processor with Dorriria. If you are using NCI Owner, this must be a
    /// complete file path to the post processor. If you are posting with Dorriria, you can just use the filename. If PostName is not defined, by default Dorriria
    /// assumes you are using NCI Owner. In the case of NCI Owner, NCI Owner may ignore what NCName your software has told it to use, and post to whatever you had
    /// set up NCI Owner to post as. 
    /// </summary>
    /// <note type="caution">
    /// You must have the Level II option for this property to be usefull in NCI Owner.
    /// </note>
    public static unsafe String PostName
    {
      get
      {
        // Bit 1 of the product enable bits takes priority. When it is set, a fixed demo post name
        // is returned whatever file is configured.
        if ((Module1.GetProdEnableBits() & 1) != 0)
          return "DEMOPOST.PST";
        else if ((Module1.GetProdEnableBits() & 376) != 0)
          return new string(Module1.PostProcFileStr(0, 0, 0, 0));
        else
          return null;
      }
      set
      {
        // The native filename string is released right after SetPostProcFile uses it.
        char* FileName = ConversionUtil.ToChar(value);
        Module1.SetPostProcFile(FileName, 0);
        ConversionUtil.ReleaseNativeString(FileName);
      }
    }
    #endregion

    /// <summary>
    /// This class only holds import settings and performs no checks. The constructors set every
    /// default except ImportOperationGroups, which is left false.
    /// </summary>
    public class ImportOptions
    {
      #region Properties

      /// <summary>
      /// Gets or Sets the Path to the Dorriria part file (.MCX-#) that contains the Operation to import.
      /// </summary>
      public string FilePath
      {
        get
        {
          return m_filepath;
        }
        set
        {
          m_filepath = value;
        }
      }

      /// <summary>
      /// Gets or Sets the Name of the Operation to copy from the Operations Manager in the specified part file (.MCX-#).
      /// If using this property, the Operation Name must be spelled exactly (case insensitive compare) and must
      /// be the only Operation in the specified .MCX-# file with that name. This can override the value of the OperationID property
      /// if the Operation Name is found, but the Operation ID is not.
      /// </summary>
      public string OperationName
      {
        get
        {
          return m_OpName;
        }
        set
        {
          m_OpName = value;
        }
      }

      /// <summary>
      /// Gets or Sets the Operation ID of the Operation in the Operations Manager. This id MUST be unique or only
      /// the first operation with this ID found by the API will be imported. This can override the value of the OperationName
      /// property if the Operation name is found, but the Operation ID is not.
      /// </summary>
      public int OperationID
      {
        get
        {
          return m_OpsID;
        }
        set
        {
          m_OpsID = value;
        }
      }

      /// <summary>
      /// Gets or Sets whether or not to copy OpView attributes from the file being imported into the current Operations Manager.
      /// </summary>
      public bool SetOpViewsToCurrentSystemViews
      {
        get
        {
          return m_SysV2OpV;
        }
        set
        {
          m_SysV2OpV = value;
        }
      }

      /// <summary>
      /// Gets or Sets whether or not to import the Geometry used by the specified Operation if it does not already exist in the target Operaitons Manager.
      /// </summary>
      public bool ImportOperationGeometry
      {
        get
        {
          return m_bImportOpsGeom;
        }
        set
        {
          m_bImportOpsGeom = value;
        }
      }

      /// <summary>
      /// Gets or Sets whether or not to preserve operation groups when importing an operation from a different operations manager.
      /// </summary>
      public bool ImportOperationGroups
      {
        get
        {
          return m_bImportOpsGroup;
        }
        set
        {
          m_bImportOpsGroup = value;
        }
      }

      /// <summary>
      /// Gets or Sets whether or not to disable duplicate tool checks when importing an operation from a different operations manager.
      /// </summary>
      public bool DisableDuplicateToolCheck
      {
        get
        {
          return m_bDisableDupToolCheck;
        }
        set
        {
          m_bDisableDupToolCheck = value;
        }
      }
      /// <summary>
      /// Gets or Sets whether speeds and feeds should be calculated when importing an operation from a different operation manager.
      /// Only used for Lathe Operations.
      /// </summary>
      public bool CalcFeedsAndSpeed
      {
        get
        {
          return m_bCalcFeedandSpeed;
        }
        set
        {
          m_bCalcFeedandSpeed = value;
        }
      }

      /// <summary>
      /// Gets or Sets whether or not a Case Sensitive match is necessary when the OperationName Property is used to find
      /// an operation.
      /// </summary>
      public bool CaseSensitiveNameMatch
      {
        get
        {
          return m_bCaseSensitiveNameMatch;
        }
        set
        {
          m_bCaseSensitiveNameMatch = value;
        }
      }

      #endregion

      #region Constructors 

      /// <summary>
      /// Import Options Class Constructor. This constructor will specify to look for the Operation by ID, and will not import Geometry.
      /// </summary>
      /// <param name="FilePath">Path to the Part File that contains the operation you would like to import.</param>
      /// <param name="OperationID">The Operation ID of the Operation you would like to import.</param>
      public ImportOptions(String FilePath, int OperationID)
        : this()
      {
        // The chained constructor sets the defaults first, so this assignment overrides its empty
        // FilePath.
        this.FilePath = FilePath;
        this.OperationID = OperationID;
      }

      /// <summary>
      /// Import Options Class Constructor. This constructor will specify to look for the Operation by Name, and will not import Geometry.
      /// </summary>
      /// <param name="FilePath">Path to the Part File that contains the operation you would like to import.</param>
      /// <param name="OperationName">The Operation name of the Operation you would like to import.</param>
      public ImportOptions(String FilePath, String OperationName)
        : this()
      {
        // OperationID keeps the default 0 from the chained constructor, so only the name
        // identifies the operation.
        this.FilePath = FilePath;
        this.OperationName = OperationName;
      }

      /// <summary>
      /// Import Options Class Constructor. Sets the FilePath and OperationName properties to empty strings and the 
      /// OperationID property to 0.
      /// </summary>
      public ImportOptions()
      {
        // Empty strings instead of null keep the getters from returning null before a caller sets
        // them.
        this.FilePath = string.Empty;
        this.OperationName = string.Empty;
        this.OperationID = 0;
        this.SetOpViewsToCurrentSystemViews = false;
        this.ImportOperationGeometry = false;
        this.DisableDuplicateToolCheck = false;
        this.CalcFeedsAndSpeed = false;
        // Name matching is case insensitive by default, as OperationName says. Set this to true
        // to require a case-sensitive name match.
        this.CaseSensitiveNameMatch = false;
      }

      #endregion
      #region Member Variables

      private string m_filepath;
      private string m_OpName;
      private int m_OpsID;
      private bool m_SysV2OpV;
      private bool m_bImportOpsGeom;
      private bool m_bImportOpsGroup;
      private bool m_bCalcFeedandSpeed;
      private bool m_bDisableDupToolCheck;
      private bool m_bCaseSensitiveNameMatch;

      #endregion
    }

    /// <summary>
    /// These are options used when drag and drop copying operations.
    /// </summary>
    public enum CopyLocation
    {
      /// <summary>
      /// Copies the operation before where it was dropped.
      /// </summary>
      Before = 3,

      /// <summary>
      /// Copies the operation after where it was dropped.
      /// </summary>
      After = 1
    }

    /// <summary>
    /// These are options used for drag and drop copying operations.
    /// </summary>
    public enum CopyWhatData
    {
      /// <summary>
      /// Copies everything.
      /// </summary>
      All = 1,

      /// <summary>
      /// Copies just the parameters.
      /// </summary>
      Parameters = 2,
      /// <summary>
      /// Copies just the tools.
      /// </summary>
      Tool = 3,
      /// <summary>
      /// Copies just the geometry.
      /// </summary>
      Geometry = 4,

      /// <summary>
      /// Copies just the operation.
      /// </summary>
      Operation = 5,
      
      /// <summary>
      /// Copies just the drive surfaces.
      /// </summary>
      DriveSurfaces = 6,

      /// <summary>
      /// Copies just the check surfaces.
      /// </summary>
      CheckSurfaces = 7,

      /// <summary>
      /// Copies just the containment boundaries.
      /// </summary>
      ContainmentBoundaries = 8,

      /// <summary>
      /// Copies just the points.
      /// </summary>
      Points = 9,

      /// <summary>
      /// Copies just the CAD files.
      /// </summary>
      CadFiles = 10,

      /// <summary>
      /// Copies just the flow lines.
      /// <note type="caution">This value is only valid for Dynamic Milling and Trim Operations.</note>
      /// </summary>
      FlowLines = 11,

      /// <summary>
      /// Copies just the component surfaces.
      /// </summary>
      CompSurfaces = 12
    }

    /// <summary>
    /// These are options used when cutting operations.
    /// </summary>
    public enum MoveLocation
    {
      /// <summary>
      /// Moves the operation before where it was pasted.
      /// </summary>
      Before = 4,

      /// <summary>
      /// Moves the operation after where it was pasted.
      /// </summary>
      After = 2
    }
  }
}
