// Stand-in for the CAD host's configuration: reloading the configuration file and changing to the
// other units' configuration (the units are the settings' in Settings.cs), and the stored
// "registry variables". Not the host itself: see README.
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Dorriria.Database.Types;

internal partial class Module1
{
	/// <summary>How many times the configuration was reloaded.</summary>
	internal static int ConfigurationReloads;

	/// <summary>The host's stored variables, by name.</summary>
	internal static readonly Dictionary<string, string> RegistryVariables = new Dictionary<string, string>();

	internal static void ReloadConfiguration([MarshalAs(UnmanagedType.U1)] bool prompt)
	{
		ConfigurationReloads++;
	}

	/// <summary>Changes to the metric or inch configuration; ConvertValues converts the values.</summary>
	internal static void ChangeConfiguration([MarshalAs(UnmanagedType.U1)] bool metric, short changeType, [MarshalAs(UnmanagedType.U1)] bool regenerateSolids)
	{
		SetUnits(metric, changeType == (short)ConfigurationChangeType.ConvertValues);
	}

	internal static void FreeVariableRegistry()
	{
		RegistryVariables.Clear();
	}
}
