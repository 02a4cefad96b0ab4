/*
 * Loads managed add-in assemblies for a native host, keeps them in the shared
 * AssemblyInfo.LoadedAssemblies array, and forwards host calls to them by numeric ID.
 * ResolveNetAppAssembly checks a path's zone, loads the file and confirms it has an INetHook3App
 * type. LoadAssemblyByName loads a path once, applies the version gate and registers it, handing
 * back an ID that InvokeAssemblyFunction, RunAssembly, LoadAssemblyBitmap, GetAssemblyTooltip and
 * the unload routines then use. An ID is just the entry's array position, so removing an entry
 * renumbers those after it. Most entry points return small integer status codes and log exceptions
 * rather than throwing, and the rest of the file is pointer-level helpers over native COM, ATL and
 * C++ library layouts.
 */
using System;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text;
using Dorriria.IO.Types;
using Dorriria.NETHook3;

internal partial class Module1
{
	/// <summary>
	/// True once ResolveAssemblyFromDirectory is subscribed to AssemblyResolve.
	/// </summary>
	internal static bool assemblyResolverRegistered;

	/// <summary>
	/// The flag is checked first, so repeated calls, such as those from ResolveNetAppAssembly,
	/// don't subscribe the handler a second time.
	/// </summary>
	internal static void EnsureAssemblyResolver()
	{
		if (!assemblyResolverRegistered)
		{
			AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(ResolveAssemblyFromDirectory);
		}
		assemblyResolverRegistered = true;
	}

	/// <summary>
	/// Writes an exception to the event log as an error. It runs inside catch blocks, so it
	/// throws nothing.
	/// </summary>
	internal static void LogException(Exception ex)
	{
		LogException(ex, null);
	}

	/// <summary>
	/// When details is non-empty it goes on a new line after ex.ToString(). A null Source is logged
	/// as an empty string.
	/// </summary>
	internal static void LogException(Exception ex, string details)
	{
		try
		{
			string message = ex.ToString();
			if (!string.IsNullOrEmpty(details))
			{
				message = message + Environment.NewLine + details;
			}
			Dorriria.IO.EventManager.LogEvent(MessageSeverityType.ErrorMessage, ex.Source ?? "", message);
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Stores CoInitialize's HRESULT in the first int of the InitializeCOM block, so
	/// UninitializeComApartment and GetComInitResult can read it later.
	/// </summary>
	internal static unsafe InitializeCOM* InitializeComApartment(InitializeCOM* self)
	{
		*(int*)self = CoInitialize(null);
		return self;
	}

	internal static unsafe void UninitializeComApartment(InitializeCOM* self)
	{
		// Only a non-negative HRESULT is balanced with CoUninitialize; a negative one means
		// initialization failed and must not be undone.
		if (*(int*)self >= 0)
		{
			CoUninitialize();
		}
	}

	internal static unsafe int GetComInitResult(InitializeCOM* self)
	{
		return *(int*)self;
	}

	/// <summary>
	/// Destruction is handed to the base layout by casting the same address.
	/// </summary>
	internal static unsafe void DestroyZoneIdentifierPtr(ATL.ZoneIdentifierPtr* self)
	{
		DestroyZoneIdentifierPtrBase((ATL.ZoneIdentifierPtrBase*)self);
	}

	/// <summary>
	/// Chains Im to Io to Ip destruction, each cast reinterpreting the same address as its base.
	/// </summary>
	internal static unsafe void DestroyAtlIm(ATL.AtlImHandle* self)
	{
		DestroyAtlIo((ATL.AtlIoHandle*)self);
	}

	internal static unsafe void DestroyAtlIo(ATL.AtlIoHandle* self)
	{
		DestroyAtlIp((ATL.AtlIpHandle*)self);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsValidAssemblyId(int AssemblyID)
	{
		// Valid IDs run from 0 to Length - 1. A null array makes every ID invalid.
		return global::Dorriria.NETHook3.AssemblyInfo.LoadedAssemblies != null && AssemblyID >= 0 && AssemblyID < global::Dorriria.NETHook3.AssemblyInfo.LoadedAssemblies.Length;
	}

	internal static int FindAssemblyIndex(string AssemblyName)
	{
		// Matches stored names without regard to case. Returns -1 when nothing is loaded or
		// nothing matches.
		int index = -1;
		if (AssemblyInfo.LoadedAssemblies == null)
		{
			return index;
		}
		// The index < 0 condition stops the loop at the first match, so with duplicate names the
		// lowest ID wins.
		for (int i = 0; i < AssemblyInfo.LoadedAssemblies.Length && index < 0; i++)
		{
			if (string.Compare(AssemblyInfo.LoadedAssemblies[i].AssemblyName, AssemblyName, true) == 0)
			{
				index = i;
			}
		}
		return index;
	}

	/// <summary>
	/// Copies the null-terminated native string before searching.
	/// </summary>
	internal static unsafe int FindAssemblyIndexByPointer(char* AssemblyName)
	{
		return FindAssemblyIndex(new string(AssemblyName));
	}

	/// <summary>
	/// Grows the array by exactly one and appends NewAssembly, so its ID is the old Length (0 when
	/// the array was null). Always returns 0, and callers read the new ID as Length - 1.
	/// </summary>
	internal static int RegisterAssembly(AssemblyInfo NewAssembly)
	{
		if (AssemblyInfo.LoadedAssemblies == null)
		{
			AssemblyInfo.LoadedAssemblies = new AssemblyInfo[1];
			AssemblyInfo.LoadedAssemblies[0] = NewAssembly;
		}
		else
		{
			int count = AssemblyInfo.LoadedAssemblies.Length;
			AssemblyInfo[] previous = (AssemblyInfo[])AssemblyInfo.LoadedAssemblies.Clone();
			AssemblyInfo.LoadedAssemblies = new AssemblyInfo[count + 1];
			previous.CopyTo(AssemblyInfo.LoadedAssemblies, 0);
			AssemblyInfo.LoadedAssemblies[count] = NewAssembly;
		}
		return 0;
	}

	/// <summary>
	/// Out-of-range IDs are ignored. Removing the only entry sets the array back to null, which the
	/// other routines treat as nothing loaded.
	/// </summary>
	internal static void RemoveAssemblyAt(int AssemblyID)
	{
		if (!IsValidAssemblyId(AssemblyID))
		{
			return;
		}
		int count = AssemblyInfo.LoadedAssemblies.Length;
		if (count == 1)
		{
			AssemblyInfo.LoadedAssemblies = null;
			return;
		}
		AssemblyInfo[] previous = (AssemblyInfo[])AssemblyInfo.LoadedAssemblies.Clone();
		AssemblyInfo.LoadedAssemblies = new AssemblyInfo[count - 1];
		int target = 0;
		// Copies every entry except AssemblyID, so later IDs shift down: removing ID 1 from three
		// entries turns old ID 2 into ID 1.
		for (int i = 0; i < count; i++)
		{
			if (i != AssemblyID)
			{
				AssemblyInfo.LoadedAssemblies[target] = previous[i];
				target++;
			}
		}
	}

	/// <summary>
	/// Returns 0 for an invalid ID as well as on success.
	/// </summary>
	internal static int UnloadAssembly(int AssemblyID)
	{
		int result = 0;
		if (!IsValidAssemblyId(AssemblyID))
		{
			return result;
		}
		try
		{
			// Close runs before removal. If it throws, RemoveAssemblyAt is skipped, the entry
			// stays registered and 10 is returned.
			AssemblyInfo.LoadedAssemblies[AssemblyID].CallClose(0);
			RemoveAssemblyAt(AssemblyID);
		}
		catch (Exception ex)
		{
			LogException(ex);
			result = 10;
		}
		finally
		{
			// Runs after every attempted unload of a valid ID, whether or not it succeeded.
			GC.Collect();
		}
		return result;
	}

	internal static void UnloadAllAssemblies()
	{
		if (AssemblyInfo.LoadedAssemblies == null)
		{
			return;
		}
		int count = AssemblyInfo.LoadedAssemblies.Length;
		// If any add-in's Close throws, the loop stops there and the array is not cleared, so
		// every entry stays registered.
		try
		{
			for (int i = 0; i < count; i++)
			{
				AssemblyInfo.LoadedAssemblies[i].CallClose(0);
			}
			AssemblyInfo.LoadedAssemblies = null;
		}
		catch (Exception ex)
		{
			LogException(ex);
		}
		finally
		{
			GC.Collect();
		}
	}

	internal static void NotifyAllAssemblies(int EventFlag)
	{
		if (AssemblyInfo.LoadedAssemblies == null)
		{
			return;
		}
		int count = AssemblyInfo.LoadedAssemblies.Length;
		// EventFlag is cast to MCamEvent without a range check. One add-in throwing ends the loop,
		// so the entries after it miss this event.
		try
		{
			for (int i = 0; i < count; i++)
			{
				AssemblyInfo.LoadedAssemblies[i].CallNotify((Dorriria.App.Types.MCamEvent)EventFlag);
			}
		}
		catch (Exception ex)
		{
			LogException(ex);
		}
	}

	internal static void NotifyMultiThreadOpStateAll(int opId, MultiThreadOpState opState)
	{
		if (AssemblyInfo.LoadedAssemblies == null)
		{
			return;
		}
		int count = AssemblyInfo.LoadedAssemblies.Length;
		// opState is cast to the add-in side enum. As with events, a throwing add-in stops
		// delivery to later entries.
		try
		{
			for (int i = 0; i < count; i++)
			{
				AssemblyInfo.LoadedAssemblies[i].CallMultiThreadOpStateNotify(opId, (Dorriria.App.Types.MCamMultiThreadOpState)opState);
			}
		}
		catch (Exception ex)
		{
			LogException(ex);
		}
	}

	/// <summary>
	/// Returns 1 when the file can't be loaded, 7 or 6 when the add-in's version is rejected, and 0
	/// otherwise. *AssemblyID stays -1 unless the assembly is registered, so a file with no
	/// INetHook3App type returns 0 with ID -1.
	/// </summary>
	internal static unsafe int LoadAssemblyFromPath(string AssemblyName, int* AssemblyID)
	{
		AssemblyInfo info = new AssemblyInfo();
		bool found = false;
		info.AssemblyName = AssemblyName;
		*AssemblyID = -1;
		try
		{
			info.Assembly = Assembly.LoadFrom(AssemblyName);
		}
		catch (Exception ex)
		{
			LogException(ex);
			return 1;
		}
		if (info.Assembly == null)
		{
			return 1;
		}
		// GetTypes is outside any try here, so a type-load failure propagates; LoadAssemblyByName
		// turns it into 10.
		Type[] types = info.Assembly.GetTypes();
		for (int i = 0; i < types.Length; i++)
		{
			// The interface is matched by name, and the first matching type becomes the entry
			// point.
			if (types[i].GetInterface("INetHook3App") != null)
			{
				info.InterfaceType = types[i];
				info.SetAssemblyInfo();
				try
				{
					// A failed instantiation is logged, and loading continues with the type still
					// counted as found.
					info.AppInstance = info.Assembly.CreateInstance(info.InterfaceType.FullName);
				}
				catch (Exception ex)
				{
					LogException(ex);
				}
				found = true;
				break;
			}
		}
		if (found)
		{
			// Only a result of exactly 2300 passes. For example, 2301 gives 7, and 2299 becomes 22
			// after integer division and gives 6.
			int version = info.CallVersion(2300);
			if (version > 2300)
			{
				return 7;
			}
			if (version / 100 < 23)
			{
				return 6;
			}
			// The entry is appended last, so its ID is Length - 1.
			RegisterAssembly(info);
			*AssemblyID = AssemblyInfo.LoadedAssemblies.Length - 1;
		}
		return 0;
	}

	/// <summary>
	/// An already registered name (case-insensitive) returns 0 with its existing ID and no reload.
	/// Otherwise the path is loaded, and any exception escaping the load gives 10.
	/// </summary>
	internal static unsafe int LoadAssemblyByName(char* AssemblyName, int* AssemblyID)
	{
		string name = new string(AssemblyName);
		*AssemblyID = FindAssemblyIndex(name);
		int result = 0;
		try
		{
			if (*AssemblyID < 0)
			{
				result = LoadAssemblyFromPath(name, AssemblyID);
			}
		}
		catch (Exception ex)
		{
			LogException(ex);
			return 10;
		}
		return result;
	}

	/// <summary>
	/// Calls a public method named FunctionName on the add-in's interface type with one int
	/// argument. Returns 10 for a bad ID or any exception, 3 when no such method exists, and 0
	/// otherwise. Once the ID is valid, *ReturnValue is zeroed and changes only when the call
	/// succeeds.
	/// </summary>
	internal static unsafe int InvokeAssemblyFunction(int AssemblyID, char* FunctionName, int Parameter, int* ReturnValue)
	{
		if (!IsValidAssemblyId(AssemblyID))
		{
			return 10;
		}
		string functionName = new string(FunctionName);
		*ReturnValue = 0;
		try
		{
			AssemblyInfo info = AssemblyInfo.LoadedAssemblies[AssemblyID];
			// Convert.ToInt32 maps a null or void result to 0. A result that can't be converted
			// throws and gives 10.
			MethodInfo method = info.InterfaceType.GetMethod(functionName);
			if (method == null)
			{
				return 3;
			}
			*ReturnValue = Convert.ToInt32(method.Invoke(info.AppInstance, new object[] { Parameter }));
		}
		catch (Exception ex)
		{
			LogException(ex);
			return 10;
		}
		return 0;
	}

	/// <summary>
	/// Looks up ResourceID in the named resource set of the add-in assembly for the thread's
	/// current culture and returns a GDI bitmap handle. Returns 4 when the resource or resource set
	/// is missing, and 10 for a bad ID or any other failure, including a resource that isn't a
	/// Bitmap.
	/// </summary>
	internal static unsafe int LoadAssemblyBitmap(int AssemblyID, char* ResourceName, char* ResourceID, HBITMAP__** BitmapInst)
	{
		if (!IsValidAssemblyId(AssemblyID))
		{
			return 10;
		}
		string resourceName = new string(ResourceName);
		string resourceId = new string(ResourceID);
		try
		{
			ResourceManager manager = new ResourceManager(resourceName, AssemblyInfo.LoadedAssemblies[AssemblyID].Assembly);
			System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			System.Drawing.Bitmap bitmap = (System.Drawing.Bitmap)manager.GetObject(resourceId, culture);
			if (bitmap == null)
			{
				return 4;
			}
			// The light gray 192,192,192 is the background colour GetHbitmap uses for transparent
			// pixels. The HBITMAP is a separate GDI object, so the managed bitmap can be disposed
			// at once while the handle goes to the caller.
			IntPtr handle = bitmap.GetHbitmap(System.Drawing.Color.FromArgb(192, 192, 192));
			bitmap.Dispose();
			*BitmapInst = (HBITMAP__*)handle.ToPointer();
		}
		catch (MissingManifestResourceException ex)
		{
			LogException(ex);
			return 4;
		}
		catch (Exception ex)
		{
			LogException(ex);
			return 10;
		}
		return 0;
	}

	/// <summary>
	/// Only DorririaException is caught and turned into 10; any other exception from the add-in's
	/// Run propagates to the caller. CallRun's result is cast to int.
	/// </summary>
	internal static unsafe int RunAssembly(int AssemblyID, int Parameter, int* ReturnValue)
	{
		if (!IsValidAssemblyId(AssemblyID))
		{
			return 10;
		}
		try
		{
			AssemblyInfo info = AssemblyInfo.LoadedAssemblies[AssemblyID];
			*ReturnValue = (int)info.CallRun(Parameter);
		}
		catch (Dorriria.App.Exceptions.DorririaException ex)
		{
			LogException(ex);
			return 10;
		}
		return 0;
	}

	/// <summary>
	/// Returns null when loading fails. For a ReflectionTypeLoadException, a warning with the path
	/// is logged only if some loader message mentions "NETHook2_0", and then only once; otherwise
	/// that exception goes unlogged.
	/// </summary>
	internal static Assembly LoadAssemblyFile(string assemblyFile)
	{
		Assembly assembly = null;
		try
		{
			assembly = Assembly.LoadFrom(assemblyFile);
		}
		catch (ReflectionTypeLoadException ex)
		{
			Exception[] loaderExceptions = ex.LoaderExceptions;
			for (int i = 0; i < loaderExceptions.Length; i++)
			{
				if (loaderExceptions[i].Message.Contains("NETHook2_0"))
				{
					string message = Dorriria.NETHook.ResourceStrings.ApplicationStrings.GetString("VersionCheckError3");
					Dorriria.IO.EventManager.LogEvent(MessageSeverityType.WarningMessage, "", string.Concat(message, assemblyFile));
					break;
				}
			}
		}
		catch (Exception ex)
		{
			LogException(ex);
		}
		return assembly;
	}

	/// <summary>
	/// Returns the first type implementing INetHook3App, or null when there is none, the assembly
	/// is null, or listing its types fails. For a ReflectionTypeLoadException, every loader message
	/// is added to the logged error, one per line.
	/// </summary>
	internal static Type FindHostAppType(Assembly assembly)
	{
		if (assembly != null)
		{
			try
			{
				Type[] types = assembly.GetTypes();
				for (int i = 0; i < types.Length; i++)
				{
					Type type = types[i];
					if (type.GetInterface("INetHook3App") != null)
					{
						return type;
					}
				}
			}
			catch (ReflectionTypeLoadException ex)
			{
				StringBuilder builder = new StringBuilder();
				Exception[] loaderExceptions = ex.LoaderExceptions;
				for (int i = 0; i < loaderExceptions.Length; i++)
				{
					builder.AppendLine(loaderExceptions[i].Message);
				}
				LogException(ex, builder.ToString());
			}
			catch (Exception ex)
			{
				LogException(ex);
			}
		}
		return null;
	}

	/// <summary>
	/// An already registered path returns its cached assembly with no zone check. Otherwise a file
	/// in zone 3 or 4 must have its zone marker removed first; if that fails, a message box tells
	/// the user and null is returned. The loaded assembly is returned only when it has an
	/// INetHook3App type, and it is not registered here.
	/// </summary>
	internal static unsafe Assembly ResolveNetAppAssembly(char* file)
	{
		EnsureAssemblyResolver();
		int index = FindAssemblyIndexByPointer(file);
		if (index >= 0)
		{
			return AssemblyInfo.LoadedAssemblies[index].Assembly;
		}
		bool allowed = true;
		try
		{
			int zone = GetZoneIdentifier(file);
			if (zone == 3 || zone == 4)
			{
				allowed = RemoveZoneIdentifier(file);
				string key = allowed ? "ClearedZoneId" : "UnableToClearZoneId";
				string status = Dorriria.NETHook.ResourceStrings.ApplicationStrings.GetString(key);
				Dorriria.IO.EventManager.LogEvent(MessageSeverityType.InformationalMessage, "", status);
				if (!allowed)
				{
					string firstLine = Dorriria.NETHook.ResourceStrings.ApplicationStrings.GetString("InvalidUserApplication1");
					string secondLine = Dorriria.NETHook.ResourceStrings.ApplicationStrings.GetString("InvalidUserApplication2");
					string caption = Dorriria.NETHook.ResourceStrings.ApplicationStrings.GetString("UserApplicationBlocked");
					System.Windows.Forms.MessageBox.Show(new string(file) + "\n\n" + firstLine + "\n" + secondLine, caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
				}
			}
		}
		catch (Exception ex)
		{
			// Any failure while checking or clearing the zone blocks loading.
			allowed = false;
			LogException(ex);
		}
		if (allowed)
		{
			Assembly assembly = LoadAssemblyFile(new string(file));
			if (assembly != null && FindHostAppType(assembly) != null)
			{
				return assembly;
			}
		}
		return null;
	}

	/// <summary>
	/// Calls a parameterless method named FunctionName and copies its string result into the
	/// caller's buffer of TooltipSize through CopyIntoLPCTSTR. Returns 3 for a missing method, 4
	/// for a null result, and 10 for a bad ID or a DorririaException; other exceptions propagate.
	/// </summary>
	internal static unsafe int GetAssemblyTooltip(int AssemblyID, char* FunctionName, char* TooltipArray, int TooltipSize)
	{
		if (!IsValidAssemblyId(AssemblyID))
		{
			return 10;
		}
		string functionName = new string(FunctionName);
		try
		{
			AssemblyInfo info = AssemblyInfo.LoadedAssemblies[AssemblyID];
			MethodInfo method = info.InterfaceType.GetMethod(functionName);
			if (method == null)
			{
				return 3;
			}
			string tooltip = Convert.ToString(method.Invoke(info.AppInstance, new object[0]));
			if (tooltip == null)
			{
				return 4;
			}
			Dorriria.ConversionUtil.CopyIntoLPCTSTR(tooltip, TooltipArray, TooltipSize);
		}
		catch (Dorriria.App.Exceptions.DorririaException ex)
		{
			LogException(ex);
			return 10;
		}
		return 0;
	}

	internal static unsafe int is_net_app(char* assembly_name)
	{
		// 1 when the path resolves to a loadable add-in assembly, otherwise 0.
		return ResolveNetAppAssembly(assembly_name) != null ? 1 : 0;
	}

	/// <summary>
	/// Calls CallInit(0) on each registered add-in in ID order with no exception handling, so a
	/// throw stops the loop and reaches the caller.
	/// </summary>
	internal static void run_all_net_apps_init()
	{
		if (AssemblyInfo.LoadedAssemblies == null)
		{
			return;
		}
		for (int i = 0; i < AssemblyInfo.LoadedAssemblies.Length; i++)
		{
			AssemblyInfo info = AssemblyInfo.LoadedAssemblies[i];
			info.CallInit(0);
		}
	}

	internal static unsafe int unload_net_app(char* assembly_name)
	{
		// 5 when no add-in with this name is registered.
		int index = FindAssemblyIndexByPointer(assembly_name);
		if (index < 0)
		{
			return 5;
		}
		// 10 when the add-in's Close throws; it then stays loaded.
		return UnloadAssembly(index);
	}

	/// <summary>
	/// Always reports 0, even when an add-in's Close threw and the entries stayed registered.
	/// </summary>
	internal static int unload_all_net_apps()
	{
		UnloadAllAssemblies();
		return 0;
	}

	internal static void notify_all_net_apps(int event_flag)
	{
		NotifyAllAssemblies(event_flag);
	}

	internal static void notify_multithread_op_state_all_net_apps(int opId, MultiThreadOpState opState)
	{
		NotifyMultiThreadOpStateAll(opId, opState);
	}

	/// <summary>
	/// Reads the pointer stored in the handle's first field.
	/// </summary>
	internal static unsafe ATL.AtlIqHandle* GetAtlIqFromIp(ATL.AtlIpHandle* self)
	{
		return *(ATL.AtlIqHandle**)self;
	}

	internal static unsafe ATL.ZoneIdentifierNoAddRef* GetZoneIdentifierNoAddRef(ATL.ZoneIdentifierPtrBase* self)
	{
		return *(ATL.ZoneIdentifierNoAddRef**)self;
	}

	internal static unsafe IZoneIdentifier* GetZoneIdentifierPointer(ATL.ZoneIdentifierPtrBase* self)
	{
		return *(IZoneIdentifier**)self;
	}

	internal static unsafe ATL.ZoneIdentifierPtr* ClearZoneIdentifierPtr(ATL.ZoneIdentifierPtr* self)
	{
		ClearZoneIdentifierPtrBase((ATL.ZoneIdentifierPtrBase*)self);
		return self;
	}

	internal static unsafe ATL.AtlIoHandle* ClearAtlIo(ATL.AtlIoHandle* self)
	{
		ClearAtlIp((ATL.AtlIpHandle*)self);
		return self;
	}

	/// <summary>
	/// Nulls the stored interface pointer without calling Release on it.
	/// </summary>
	internal static unsafe ATL.ZoneIdentifierPtrBase* ClearZoneIdentifierPtrBase(ATL.ZoneIdentifierPtrBase* self)
	{
		*(void**)self = null;
		return self;
	}

	internal static unsafe ATL.AtlIpHandle* ClearAtlIp(ATL.AtlIpHandle* self)
	{
		*(void**)self = null;
		return self;
	}

	/// <summary>
	/// _N counts 16-bit chars, so the byte count is _N * 2; for example, 5 chars copy 10 bytes.
	/// </summary>
	internal static unsafe char* wmemcpy(char* _S1, char* _S2, ulong _N)
	{
		return (char*)memcpy(_S1, _S2, _N * 2ul);
	}

	internal static unsafe void DestroyExceptionPtr(std.exception_ptr* self)
	{
		__ExceptionPtrDestroy(self);
	}

	internal static unsafe std.exception_ptr* AssignExceptionPtr(std.exception_ptr* self, std.exception_ptr* _Rhs)
	{
		__ExceptionPtrCopy(self, _Rhs);
		return self;
	}

	/// <summary>
	/// Copies exactly _Count bytes and returns the destination.
	/// </summary>
	internal static unsafe sbyte* CopyBytes(sbyte* _First1, sbyte* _First2, ulong _Count)
	{
		return (sbyte*)memcpy(_First1, _First2, _Count);
	}

	internal static unsafe void CopyByte(sbyte* _Left, sbyte* _Right)
	{
		*_Left = *_Right;
	}

	/// <summary>
	/// Clears self's proxy pointer; other is never read.
	/// </summary>
	internal static unsafe std._Container_base12* ResetContainerBase(std._Container_base12* self, std._Container_base12* other)
	{
		*(std._Container_proxy**)self = null;
		return self;
	}

	/// <summary>
	/// A null _Parent leaves self's proxy pointer unchanged.
	/// </summary>
	internal static unsafe void AttachIteratorToContainer(std._Iterator_base12* self, std._Container_base12* _Parent)
	{
		if (_Parent != null)
		{
			*(std._Container_proxy**)self = *(std._Container_proxy**)_Parent;
		}
	}

	internal static ulong ToUnsignedCount(ulong _Count)
	{
		return _Count;
	}

	internal static unsafe void DestroyRuntimeError(std.runtime_error* self)
	{
		DestroyStdException((std.exception*)self);
	}

	internal static unsafe void DestroyBadCast(std.bad_cast* self)
	{
		DestroyStdException((std.exception*)self);
	}

	internal static unsafe void DestroySystemErrorBase(std._System_error* self)
	{
		DestroyRuntimeError((std.runtime_error*)self);
	}

	internal static unsafe void DestroySystemError(std.system_error* self)
	{
		DestroySystemErrorBase((std._System_error*)self);
	}

	internal static unsafe void DestroyIosFailure(std.ios_base.failure* self)
	{
		DestroySystemError((std.system_error*)self);
	}

	internal static unsafe std.StdJwValue* AssignJwValue(std.StdJwValue* self, std.StdJwValue* other)
	{
		return self;
	}

	/// <summary>
	/// Values that are zero or negative when read as int pass through unchanged. A positive Win32
	/// code keeps its low 16 bits and gains facility 7 and the failure bit, so 5 becomes
	/// 0x80070005.
	/// </summary>
	internal static int HRESULT_FROM_WIN32(uint x)
	{
		uint result;
		if ((int)x <= 0)
		{
			result = x;
		}
		else
		{
			result = (x & 65535u) | 458752u | 2147483648u;
		}
		return (int)result;
	}

	/// <summary>
	/// Multiplies in 64 bits so overflow can be seen. For example, 65536 * 65536 = 4294967296
	/// exceeds the uint maximum, so the failure HRESULT is returned and *piResult is left
	/// untouched; otherwise the product is stored and 0 is returned.
	/// </summary>
	internal static unsafe int MultiplyUintChecked(uint* piResult, uint iLeft, uint iRight)
	{
		ulong product = (ulong)iLeft * (ulong)iRight;
		if (product > 4294967295ul)
		{
			return HRESULT_FROM_WIN32(534u);
		}
		*piResult = (uint)product;
		return 0;
	}

	internal static unsafe void RaiseSehException(uint dwExceptionCode, uint dwExceptionFlags)
	{
		RaiseException(dwExceptionCode, dwExceptionFlags, 0u, null);
	}

	/// <summary>
	/// Zeroes the 40 bytes starting at self.
	/// </summary>
	internal static unsafe ATL.CComCriticalSection* ZeroCriticalSection(ATL.CComCriticalSection* self)
	{
		memset(self, 0, 40ul);
		return self;
	}

	internal static unsafe void ReleaseCriticalSectionNoop(ATL.CComCriticalSection* self)
	{
	}

	/// <summary>
	/// Returns 0 on success. On failure, the thread's last Win32 error is converted to a failure
	/// HRESULT.
	/// </summary>
	internal static unsafe int InitializeCriticalSectionChecked(ATL.CComCriticalSection* self)
	{
		int hr = 0;
		if (InitializeCriticalSectionEx((_RTL_CRITICAL_SECTION*)self, 0u, 0u) == 0)
		{
			hr = HRESULT_FROM_WIN32(GetLastError());
		}
		return hr;
	}

	internal static unsafe int DeleteCriticalSectionChecked(ATL.CComCriticalSection* self)
	{
		DeleteCriticalSection((_RTL_CRITICAL_SECTION*)self);
		return 0;
	}

	internal static unsafe ATL.AtlJzHandle* AssignJzFromLp(ATL.AtlJzHandle* self, ATL.AtlJzHandle* lp)
	{
		ConstructAtlTc((ATL.AtlTcHandle*)self, *(long*)lp);
		return self;
	}

	internal static unsafe ATL.AtlKaHandle* AssignKaFromLp(ATL.AtlKaHandle* self, ATL.AtlKaHandle* lp)
	{
		ConstructAtlKb((ATL.AtlKbHandle*)self, *(long*)lp);
		return self;
	}

	internal static unsafe void DestroyKb(ATL.AtlKbHandle* self)
	{
		DestroyAtlTa((ATL.AtlTaHandle*)self);
	}

	/// <summary>
	/// Stores a fresh copy of src's string. If src had a string but the copy came back null, the
	/// failure HRESULT is thrown.
	/// </summary>
	internal static unsafe ATL.ComBstrWrapper* AssignComBstr(ATL.ComBstrWrapper* self, ATL.ComBstrWrapper* src)
	{
		*(char**)self = DuplicateComBstr(src);
		if (!IsComBstrEmpty(src) && IsComBstrEmpty(self))
		{
			ThrowForHResult(-2147024882);
		}
		return self;
	}

	/// <summary>
	/// Copies by byte length, so the copy holds exactly the source's bytes, embedded nulls
	/// included. An empty wrapper yields null.
	/// </summary>
	internal static unsafe char* DuplicateComBstr(ATL.ComBstrWrapper* self)
	{
		if (IsComBstrEmpty(self))
		{
			return null;
		}
		char* text = *(char**)self;
		uint length = SysStringByteLen(text);
		return SysAllocStringByteLen((sbyte*)text, length);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsComBstrEmpty(ATL.ComBstrWrapper* self)
	{
		return *(char**)self == null;
	}

	/// <summary>
	/// The variant's leading type tag is set to 0 (empty) before copying, so the copy starts from
	/// an empty variant.
	/// </summary>
	internal static unsafe ATL.CComVariant* AssignComVariant(ATL.CComVariant* self, ATL.CComVariant* varSrc)
	{
		*(short*)self = 0;
		CopyVariantInternal(self, (tagVARIANT*)varSrc);
		return self;
	}

	internal static unsafe int CopyVariantFrom(ATL.CComVariant* self, tagVARIANT* pSrc)
	{
		return VariantCopy((tagVARIANT*)self, pSrc);
	}

	internal static unsafe void InitNilStringData(ATL.CNilStringData* self, ATL.IAtlStringMgr* pMgr)
	{
		*(ATL.IAtlStringMgr**)self = pMgr;
	}

	internal static unsafe ATL.CFileTimeSpan* AssignFileTimeSpan(ATL.CFileTimeSpan* self, ATL.CFileTimeSpan* span)
	{
		*(long*)self = *(long*)span;
		return self;
	}

	internal static int _AfxInitManaged()
	{
		return 0;
	}

	internal static unsafe CObject* ReturnMfcObject(CObject* self)
	{
		return self;
	}

	internal static unsafe void ResetMfcObject(CObject* self)
	{
	}

	internal static unsafe void FreeRawMemory(void* p)
	{
		delete(p);
	}

	internal static unsafe void* AllocateRawMemory(ulong nSize)
	{
		return @new(nSize);
	}

	internal static unsafe void DestructMfcObject(CObject* self)
	{
	}

	internal static unsafe void DumpMfcObject(CObject* self, CDumpContext* dc)
	{
	}

	internal static unsafe CDumpContext* AssignDumpContext(CDumpContext* self, CDumpContext* dcSrc)
	{
		return self;
	}

	/// <summary>
	/// Moves ownership: h's handle is detached, leaving h null, and stored in self.
	/// </summary>
	internal static unsafe ATL.CHandle* AssignHandle(ATL.CHandle* self, ATL.CHandle* h)
	{
		*(void**)self = null;
		SetHandleValue(self, DetachHandle(h));
		return self;
	}

	internal static unsafe void SetHandleValue(ATL.CHandle* self, void* h)
	{
		*(void**)self = h;
	}

	/// <summary>
	/// Returns the handle and clears the field, so the caller now owns it.
	/// </summary>
	internal static unsafe void* DetachHandle(ATL.CHandle* self)
	{
		void* handle = *(void**)self;
		*(void**)self = null;
		return handle;
	}

	internal static unsafe ATL.CAtlReleaseManagedClassFactories* ReturnReleaseFactories(ATL.CAtlReleaseManagedClassFactories* self)
	{
		return self;
	}

	internal static unsafe ATL.IAtlStringMgr* GetStringManagerInterface(ATL.CAtlStringMgr* self)
	{
		return (ATL.IAtlStringMgr*)self;
	}

	internal static unsafe void ResetStringManager(ATL.CAtlStringMgr* self)
	{
	}

	internal static unsafe ATL.ATLImplementationDetails.CAtlStringMgrStaticInitializer* InitializeStringManagerStatics(ATL.ATLImplementationDetails.CAtlStringMgrStaticInitializer* self)
	{
		InitializeStaticStringManager();
		return self;
	}

	internal static unsafe LjValue* AssignLj(LjValue* self, LjValue* cp)
	{
		CopyRxValue((RxValue*)self, (RxValue*)cp);
		return self;
	}

	internal static unsafe void ReleaseIntSet(std.IntSet* self)
	{
		DestroyIntSet((std.ListTargetBase*)self);
	}

	internal static unsafe void DestroyStdLv(std.StdLvHandle* self)
	{
		DestroyStdCb((std.StdCbHandle*)self);
	}

	internal static unsafe void ResetPlaneDependent(Plane.Dependent* self)
	{
		DestroyPlaneId((PlaneID*)self);
	}

	/// <summary>
	/// Negative HRESULTs are failures and are raised through _com_issue_error; zero and positive
	/// values return silently.
	/// </summary>
	internal static void ThrowIfComFailed(int hr)
	{
		if (hr < 0)
		{
			_com_issue_error(hr);
		}
	}

	internal static unsafe _bstr_t* AssignBstrT(_bstr_t* self, _bstr_t* s)
	{
		*(long*)self = *(long*)s;
		ReleaseBstrT(self);
		return self;
	}

	internal static unsafe void ReleaseBstrT(_bstr_t* self)
	{
		if (*(long*)self != 0L)
		{
			AddRefBstrData(*(long*)self);
		}
	}

	/// <summary>
	/// VariantInit clears self first, so VariantCopy, which clears its destination before copying,
	/// doesn't treat leftover bytes as content to free. A failed copy is thrown through
	/// ThrowIfComFailed.
	/// </summary>
	internal static unsafe _variant_t* AssignVariantT(_variant_t* self, _variant_t* varSrc)
	{
		VariantInit((tagVARIANT*)self);
		ThrowIfComFailed(VariantCopy((tagVARIANT*)self, (tagVARIANT*)varSrc));
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasNodeValue(std.NodeBox* self)
	{
		return GetNodePointer(self) != null;
	}

	internal static unsafe std.Node* GetNodeValue(std.NodeBox* self)
	{
		return GetNodePointer(self);
	}

	/// <summary>
	/// Frees the node through the box's deleter only when the pointer is set. The pointer itself is
	/// not cleared here.
	/// </summary>
	internal static unsafe void ReleaseNode(std.NodeBox* self)
	{
		if (GetNodePointer(self) != null)
		{
			std.NodeDeleter* allocator = GetNodeAllocator((std.NodeBase*)self);
			std.Node* node = GetNodePointer(self);
			FreeNode(allocator, node);
		}
	}

	/// <summary>
	/// The node pointer a NodeBox holds at offset 0.
	/// </summary>
	internal static unsafe std.Node* GetNodePointer(std.NodeBox* self)
	{
		return *(std.Node**)self;
	}

	/// <summary>
	/// The box's deleter. It is an empty object stored at the box's own address.
	/// </summary>
	internal static unsafe std.NodeDeleter* GetNodeAllocator(std.NodeBase* self)
	{
		return (std.NodeDeleter*)self;
	}

	/// <summary>
	/// The allocator argument is not used; the node is deleted directly.
	/// </summary>
	internal static unsafe void FreeNode(std.NodeDeleter* allocator, std.Node* node)
	{
		delete(node);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasPlaneTypeValue(std.PlaneTypeBox* self)
	{
		// True when the box holds a non-null PlaneType pointer.
		return GetPlaneTypePointer(self) != null;
	}

	internal static unsafe PlaneType* GetPlaneTypeValue(std.PlaneTypeBox* self)
	{
		return GetPlaneTypePointer(self);
	}

	/// <summary>
	/// The plane type pointer a PlaneTypeBox holds at offset 0.
	/// </summary>
	internal static unsafe PlaneType* GetPlaneTypePointer(std.PlaneTypeBox* self)
	{
		return *(PlaneType**)self;
	}
}
