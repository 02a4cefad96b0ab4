// Stand-in for the CAD host's prompt area and graphics window: the prompt text and the number of
// decimal places it shows, the view window (the rectangle of the graphics view's plane that is on
// screen) with the stack of previous windows, the repaint, rebuild, cursor and focus requests
// (counted here instead of drawn), and the display flags. Not the host itself: see README.
using System.Collections.Generic;
using System.Globalization;

internal partial class Module1
{
	#region Prompt area
	/// <summary>The text the prompt area shows.</summary>
	internal static string prompt_text = "";

	/// <summary>The number of decimal places the host shows numbers with.</summary>
	internal static short n_places_an = 4;

	internal static void cleartextall()
	{
		prompt_text = "";
	}

	internal static unsafe void write_str(char* text)
	{
		prompt_text = new string(text);
	}

	internal static void write_int(short value, int width)
	{
		prompt_text = value.ToString(CultureInfo.InvariantCulture).PadLeft(width);
	}

	internal static void write_real(double value, short places)
	{
		prompt_text = value.ToString("F" + places, CultureInfo.InvariantCulture);
	}
	#endregion

	#region View window
	/// <summary>A rectangle of the graphics view's plane: lower left and upper right corners.</summary>
	internal struct ViewWindow
	{
		internal double x1, y1, x2, y2;
	}

	/// <summary>The window on screen.</summary>
	internal static ViewWindow view_window = new ViewWindow { x1 = -50, y1 = -50, x2 = 50, y2 = 50 };

	/// <summary>The windows shown before, the last one on top.</summary>
	internal static Stack<ViewWindow> previous_windows = new Stack<ViewWindow>();

	private static void SetViewWindow(double x1, double y1, double x2, double y2)
	{
		previous_windows.Push(view_window);
		view_window = new ViewWindow { x1 = System.Math.Min(x1, x2), y1 = System.Math.Min(y1, y2), x2 = System.Math.Max(x1, x2), y2 = System.Math.Max(y1, y2) };
	}

	/// <summary>Shows the given rectangle.</summary>
	internal static void zoom_window(double x1, double y1, double x2, double y2)
	{
		SetViewWindow(x1, y1, x2, y2);
	}

	/// <summary>Shows the extents of the visible geometry; with none, the window stays.</summary>
	internal static void fit()
	{
		double x1, y1, x2, y2;
		if (VisibleGeometryExtents(out x1, out y1, out x2, out y2))
			SetViewWindow(x1, y1, x2, y2);
	}

	/// <summary>The X/Y box (seen from the top) of the visible points, arcs, solids and meshes; false when there are none.</summary>
	private static unsafe bool VisibleGeometryExtents(out double x1, out double y1, out double x2, out double y2)
	{
		x1 = y1 = double.MaxValue;
		x2 = y2 = double.MinValue;
		foreach (System.IntPtr stored in entities.Values)
		{
			ent* e = (ent*)stored;
			if (!IsEntityVisible(e))
				continue;
			if (e->id_type == P_ID)
				AddToBox(e->u.pt.p[0], e->u.pt.p[1], 0, ref x1, ref y1, ref x2, ref y2);
			else if (e->id_type == A_ID)
				AddToBox(e->u.arc.c.p[0], e->u.arc.c.p[1], e->u.arc.r, ref x1, ref y1, ref x2, ref y2);
			else if (e->id_type == SOLID_ID)
				AddToBox(e->u.solid.base_pt.p[0], e->u.solid.base_pt.p[1], 0, ref x1, ref y1, ref x2, ref y2);
			else if (e->id_type == MESH_ID)
			{
				AddToBox(e->u.mesh.min_pt.p[0], e->u.mesh.min_pt.p[1], 0, ref x1, ref y1, ref x2, ref y2);
				AddToBox(e->u.mesh.max_pt.p[0], e->u.mesh.max_pt.p[1], 0, ref x1, ref y1, ref x2, ref y2);
			}
		}
		return x1 <= x2;
	}

	private static void AddToBox(double x, double y, double r, ref double x1, ref double y1, ref double x2, ref double y2)
	{
		x1 = System.Math.Min(x1, x - r);
		y1 = System.Math.Min(y1, y - r);
		x2 = System.Math.Max(x2, x + r);
		y2 = System.Math.Max(y2, y + r);
	}

	/// <summary>Scales the window about its centre so that what was shown takes the given part of it.</summary>
	internal static void ScreenUnzoomByScale(double scale)
	{
		double cx = (view_window.x1 + view_window.x2) / 2, cy = (view_window.y1 + view_window.y2) / 2;
		double hx = (view_window.x2 - view_window.x1) / 2 / scale, hy = (view_window.y2 - view_window.y1) / 2 / scale;
		SetViewWindow(cx - hx, cy - hy, cx + hx, cy + hy);
	}

	/// <summary>Zooms out to twice the window.</summary>
	internal static void OnScreenUnzoom(int unused)
	{
		ScreenUnzoomByScale(0.5);
	}

	/// <summary>Goes back to the window shown before the last change.</summary>
	internal static void OnScreenUnzoomPrevious(int unused)
	{
		if (previous_windows.Count > 0)
			view_window = previous_windows.Pop();
	}

	/// <summary>Fits the visible geometry, then unzooms so it takes the given part of the window.</summary>
	internal static void OnScreenFitUnzoom(double scale)
	{
		fit();
		ScreenUnzoomByScale(scale);
	}
	#endregion

	#region Redraw, cursor, focus and display flags
	/// <summary>How often the graphics were repainted and rebuilt.</summary>
	internal static int repaint_count, rebuild_count;

	/// <summary>The cursors set before the current one; the wait cursor is on while this is not empty.</summary>
	internal static int wait_cursor_depth;

	/// <summary>How often the focus was given to the graphics window.</summary>
	internal static int graphics_focus_count;

	internal static bool vp_axes, wcs_axes, repaint_toolpath = true, in_hardcopy, in_print_preview;

	internal static void repaint_graphics()
	{
		repaint_count++;
	}

	internal static void rebuild_graphics()
	{
		rebuild_count++;
	}

	internal static void hourglass_cursor()
	{
		wait_cursor_depth++;
	}

	internal static void restore_cursor()
	{
		if (wait_cursor_depth > 0)
			wait_cursor_depth--;
	}

	internal static void SetFocusToGraphicsPane()
	{
		graphics_focus_count++;
	}

	/// <summary>Sets the graphics state back to its start values.</summary>
	internal static void ResetGraphics()
	{
		prompt_text = "";
		n_places_an = 4;
		view_window = new ViewWindow { x1 = -50, y1 = -50, x2 = 50, y2 = 50 };
		previous_windows.Clear();
		repaint_count = rebuild_count = wait_cursor_depth = graphics_focus_count = 0;
		vp_axes = wcs_axes = in_hardcopy = in_print_preview = false;
		repaint_toolpath = true;
	}
	#endregion
}
