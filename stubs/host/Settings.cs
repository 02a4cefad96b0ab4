// Stand-in for the CAD host's settings: units, system tolerance, the attributes new geometry gets
// (line width, line style, pen style, point style), the plane colour, the gradient background,
// the 3D construction flag, and the requests to refresh the status bar, which are counted here
// instead of being shown. The main level is the level table's (Levels.cs), the colours the colour
// table's (Colours.cs). Not the host itself: see README.
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>True while the host works in millimetres.</summary>
	internal static bool units_metric;

	/// <summary>The system tolerance, in the current units.</summary>
	internal static double system_tolerance = 0.00005;

	/// <summary>The attributes new geometry gets.</summary>
	internal static double main_line_width = 1.0;
	internal static int main_line_style;
	internal static short main_pen_style;
	internal static int main_point_style;

	/// <summary>The plane colour, the gradient direction and the 3D construction flag, in host memory.</summary>
	internal static unsafe sbyte* defaultPlaneColor = NewSetting<sbyte>();
	internal static unsafe short* gradient_direction = NewSetting<short>();
	internal static unsafe bool* constr_view_is_3d = NewSetting<bool>();

	/// <summary>Host memory for one setting, cleared.</summary>
	private static unsafe T* NewSetting<T>() where T : unmanaged
	{
		T* setting = (T*)Marshal.AllocHGlobal(sizeof(T));
		*setting = default(T);
		return setting;
	}

	/// <summary>True while the background is drawn as a gradient.</summary>
	internal static bool use_gradient_bkgnd;

	/// <summary>How often the status bar was asked to refresh.</summary>
	internal static int status_bar_refreshes;

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsMetric()
	{
		return units_metric;
	}

	/// <summary>Switches the units; with convert, the tolerance is converted to the new units.</summary>
	internal static void SetUnits([MarshalAs(UnmanagedType.U1)] bool metric, [MarshalAs(UnmanagedType.U1)] bool convert)
	{
		if (convert && metric != units_metric)
			system_tolerance = metric ? system_tolerance * 25.4 : system_tolerance / 25.4;
		units_metric = metric;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool UseGradientBkgnd()
	{
		return use_gradient_bkgnd;
	}

	internal static void SetUseGradientBkgnd([MarshalAs(UnmanagedType.U1)] bool use)
	{
		use_gradient_bkgnd = use;
	}

	internal static void RefreshStatusBar()
	{
		status_bar_refreshes++;
	}

	/// <summary>Sets every setting here back to its start value.</summary>
	internal static unsafe void ResetSettings()
	{
		units_metric = false;
		system_tolerance = 0.00005;
		main_line_width = 1.0;
		main_line_style = 0;
		main_pen_style = 0;
		main_point_style = 0;
		*defaultPlaneColor = 0;
		*gradient_direction = 0;
		*constr_view_is_3d = false;
		use_gradient_bkgnd = false;
		status_bar_refreshes = 0;
	}
}
