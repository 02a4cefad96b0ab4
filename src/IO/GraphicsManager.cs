using System.Runtime.InteropServices;
using Dorriria.Database.Types;
using Dorriria.Math;
using Dorriria.App.Types;

namespace Dorriria.IO
{
    /// <summary>
    /// Dorriria MILL.NET API GraphicsManager class.
    /// </summary>
    public sealed partial class GraphicsManager
    {
        /// <summary>
        /// The private constructor prevents instances; every member is static.
        /// </summary>
        private GraphicsManager() { }

        #region Zoom
        // Overloaded Methods Fit

        /// <summary>
        /// Fits all visible geometry to the graphics view.
        /// </summary>
        /// <param Name="UpperLeft">screen upper left</param>
        /// <param Name="LowerRight">screen lower right</param>
        public static void FitScreen(Point2D UpperLeft, Point2D LowerRight)
        {
            // The points are split into coordinates and passed to the four-argument FitScreen
            // overload.
            FitScreen(UpperLeft.x, UpperLeft.y, LowerRight.x, LowerRight.y);
        }

        /// <summary>
        /// Fits the graphics view to the window between two corners.
        /// </summary>
        /// <param Name="UpperLeftX">screen upper left x</param>
        /// <param Name="UpperLeftY">screen upper left y</param>
        /// <param Name="LowerRightX">screen lower right x</param>
        /// <param Name="LowerRightY">screen lower right y</param>
        public static void FitScreen(double UpperLeftX, double UpperLeftY, double LowerRightX, double LowerRightY)
        {
            Module1.zoom_window(UpperLeftX, UpperLeftY, LowerRightX, LowerRightY);
        }

        /// <summary>
        /// Fits all visible geometry to the graphics view.
        /// </summary>
        public static void FitScreen()
        {
            // This fits to the whole view and takes no screen bounds.
            Module1.fit();
        }

        /// <summary>
        /// Unzooms the current view.
        /// </summary>
        public static void UnzoomScreen()
        {
            // The argument 0 is passed to the native unzoom with no meaning given here.
            Module1.OnScreenUnzoom(0);
        }

        /// <summary>
        /// Unzooms changes the extend of the current view to that of the previous view.
        /// </summary>
        public static void UnzoomScreenPrevious()
        {
            // The same fixed argument is passed as in UnzoomScreen.
            Module1.OnScreenUnzoomPrevious(0);
        }

        /// <summary>
        /// Fits all visible geometry to the graphics view in the given scale.
        /// Calls Unzoom as well.
        /// </summary>
        /// <param Name="scale">the scale factor</param>
        public static void ScreenFitUnzoom(double scale)
        {
            // The scale goes straight to the native call and is not range-checked.
            Module1.OnScreenFitUnzoom(scale);
        }

        /// <summary>
        /// Fits all visible geometry to the graphics view in a 0.8 scale.
        /// Calls Unzoom as well.
        /// </summary>
        public static void ScreenFitUnzoom()
        {
            // 0.8 is the default scale, so the fitted geometry fills 80 percent of the view.
            GraphicsManager.ScreenFitUnzoom(0.8);
        }

        /// <summary>
        /// Unzooms the current view by a specified amount.
        /// </summary>
        /// <param Name="scale">the scale factor</param>
        public static void ScreenUnzoomByScale(double scale)
        {
            Module1.ScreenUnzoomByScale(scale);
        }
        #endregion

        /// <summary>
        /// Repaints the screen.
        /// </summary>
        /// <param Name="FullyRegenerate">True will force a full regeneration of the Graphics View. False will repaint the screen.</param>
        public static void Repaint([MarshalAs(UnmanagedType.U1)]bool FullyRegenerate)
        {
            if (FullyRegenerate)
            {
                // A full rebuild regenerates the graphics and costs more than a repaint.
                Module1.rebuild_graphics();
            }
            else
            {
                Module1.repaint_graphics();
            }
        }

        /// <summary>
        /// Repaints the screen.
        /// </summary>
        public static void Repaint()
        {
            // The default is the cheaper repaint, without regeneration.
            GraphicsManager.Repaint(false);
        }

        #region Mouse
        /// <summary>
        /// Changes the cursor to the wait cursor.
        /// </summary>
        public static void SetWaitCursor()
        {
            // Pair this with RestoreCursor so the wait cursor does not stay on the screen.
            Module1.hourglass_cursor();
        }

        /// <summary>
        /// Reverts to the previous cursor.
        /// </summary>
        public static void RestoreCursor()
        {
            Module1.restore_cursor();
        }
        #endregion

        /// <summary>
        /// Restores focus to the Graphics View window if it was changed during a process.
        /// </summary>
        public static void SetFocusToGraphicsWindow()
        {
            Module1.SetFocusToGraphicsPane();
        }

        /// <summary>
        /// Clears selected entity colors in the graphics view. To refresh the Dorriria screen graphics use the repaint function.
        /// </summary>
        /// <param Name="mask">the mask for entityType to clear - use default mask to clear all entities</param>
        public static void ClearColors(GroupSelectionMask mask)
        {
            // Apart from the mask, every argument is a fixed value passed straight to the native
            // call.
            Module1.set_clr_sel_bits_all(0, mask.BitValue(), 0, Module1.SEL_ALIVE, 2039807, false, false);
            // Despite the summary, this method repaints the view itself after clearing the colors.
            Repaint();
        }

        /// <summary>
        /// Gets or sets whether to show view axes or not
        /// </summary>
        public static bool ViewAxesOn
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return Module1.vp_axes; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { Module1.vp_axes = value; }
        }

        /// <summary>
        /// Gets or sets whether to show Work Coordinate System axes or not
        /// </summary>
        public static bool WCSAxesOn
        {

            [return: MarshalAs(UnmanagedType.U1)]
            get { return Module1.wcs_axes; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { Module1.wcs_axes = value; }
        }



		/// <summary>
        /// Gets or sets whether to show toolpaths in the Graphics View or not
        /// </summary>
        public static bool ToolpathDisplayOn
        {

            [return: MarshalAs(UnmanagedType.U1)]
            get { return Module1.repaint_toolpath; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { Module1.repaint_toolpath = value; }
        }

        /// <summary>
        /// Not for developer use.
        /// </summary>
        internal static bool InHardcopy
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return Module1.in_hardcopy; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { Module1.in_hardcopy = value; }
        }

        /// <summary>
        /// Not for developer use.
        /// </summary>
        internal static bool InPrintPreview
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return Module1.in_print_preview; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { Module1.in_print_preview = value; }
        }


    }
}
