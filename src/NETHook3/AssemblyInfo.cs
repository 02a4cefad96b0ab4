using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Dorriria.App.Types;

namespace Dorriria.NETHook3
{
	/// <summary>
	/// One loaded add-in: its file, its assembly, its INetHook3App class and the instance of that
	/// class, and the calls the loader makes on it.
	/// </summary>
	internal class AssemblyInfo
	{
		/// <summary>
		/// The loaded add-ins; an add-in's id is its index. Null while nothing is loaded.
		/// </summary>
		internal static AssemblyInfo[] LoadedAssemblies { get; set; }

		/// <summary>The path the add-in was loaded from.</summary>
		internal string AssemblyName;

		/// <summary>The add-in's assembly.</summary>
		internal Assembly Assembly;

		/// <summary>The add-in's class that implements INetHook3App.</summary>
		internal Type InterfaceType;

		/// <summary>The instance of InterfaceType that the calls go to.</summary>
		internal object AppInstance;

		/// <summary>The INetHook3App interface as InterfaceType implements it.</summary>
		private Type hookInterface;

		/// <summary>
		/// Takes the INetHook3App interface from InterfaceType. The interface is found by name, as
		/// the loader finds the class.
		/// </summary>
		internal void SetAssemblyInfo()
		{
			hookInterface = InterfaceType.GetInterface("INetHook3App");
		}

		/// <summary>
		/// Calls an INetHook3App method on AppInstance. What the add-in throws is thrown on as it is.
		/// </summary>
		private object Call(string method, params object[] args)
		{
			try
			{
				return hookInterface.GetMethod(method).Invoke(AppInstance, args);
			}
			catch (TargetInvocationException ex)
			{
				ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
				throw;
			}
		}

		internal void CallInit(int param)
		{
			Call("Init", param);
		}

		internal int CallRun(int param)
		{
			return (int)Call("Run", param);
		}

		internal void CallClose(int param)
		{
			Call("Close", param);
		}

		internal void CallNotify(MCamEvent Event)
		{
			Call("Notify", Event);
		}

		internal int CallVersion(int hookVersion)
		{
			return (int)Call("Version", hookVersion);
		}

		internal void CallMultiThreadOpStateNotify(int opId, MCamMultiThreadOpState state)
		{
			Call("MultiThreadOpStateNotify", opId, state);
		}
	}
}
