using System;
using Dorriria.App;
using Dorriria.Support;
using Dorriria.Curves;
using static Dorriria.Support.Colors;

namespace Dorriria.IO
{
    /// <summary>
    /// 
    /// <para>
    /// Dorriria can maintain several settings that affect the way it operates.  A few of the settings
    /// correspond to a function, such as the setting of Units.  You can also get and set other program
    /// settings, such as Color.  For example, the SettingsManager.BackgroundColor is an integer value that represents a color.
    /// </para><seealso cref="Dorriria.IO.SettingsManager"/></summary>
    /// <remarks>
    /// 
    /// <para>
    /// <b>Dorriria.IO.SettingsManager</b> is a class library that activates and deactivates Dorriria&#39;s
    /// default settings.  Access this class to modify the Units setting, Application settings, Edit settings, Screen settings, and so on.
    /// The SettingsManager uses a getter/setter model to return and change the setting values where appropriate.
    /// </para><para>
    /// Several of these properties; for example, <see cref="Dorriria.IO.SettingsManager.Metric"/>, are relatively
    /// self-explanatory because they correspond to a function in Dorriria.  However, you can also get and set other settings such as Color.
    /// The method of setting these properties is explained in the following example.
    /// </para><para>
    /// The following code example activates the Dorriria Color setting to Orange (which represents the color wire frame),
    /// then modifies the Background color setting to Teal.
    /// </para><para>
    /// This example assumes that the user is in Dorriria with any mode enabled and wants to
    /// access the SettingsManager with a Hook Providers function.
    /// </para>
    /// <para><b><u>Example: </u></b></para>
    /// <b>Dorriria.IO.SettingsManager set Background color and set Dorriria Color to orange </b>
    /// <code>public void Example()
    /// {
    /// 	SettingsManager.MainColor = (Int32)ColorType.Orange;
    /// 	SettingsManager.BackgroundColor = (Int32)ColorType.Teal;
    /// }</code>
    /// </remarks>
    public sealed class SettingsManager
    {
        #region Application

        /// <summary>
        /// The constructor is private so the class is used only through its static members; every
        /// property reads or writes host state directly, so nothing is cached here.
        /// </summary>
        private SettingsManager() { }
        /// <summary>
        /// Gets or sets the level of the Dorriria UI.
        /// </summary>
        public static Int32 MainLevel
        {
            // Reads and writes go straight to the host's main level, with no range check on the
            // level value.
            get { return Module1.main_level; }
            set { Module1.main_level = value; }
        }

        /// <summary>
        /// Gets the Dorriria system tolerance: values closer than this are considered equal.
        /// </summary>
        public static Double SystemTolerance
        {
            // Read live from the host on every use.
            get { return Module1.system_tolerance; }
        }

        #endregion

        #region Units Setting

        /// <summary>
        /// Gets or sets whether Dorriria is running in Metric or Inches.  True indicates Metric.
        /// </summary>
        public static bool Metric
        {
            get { return Module1.IsMetric(); }
            // The second argument is always passed as true; the getter reports the host's state,
            // so it may not equal the value just set if the host rejects the change.
            set { Module1.SetUnits(value, true); }
        }

        #endregion

        #region Color Settings

        /// <summary>
        /// Gets or sets the Dorriria wireframe color.
        /// </summary>
        public static Int32 MainColor
        {
            get { return Module1.ReadColorIndex(ColorId.Wireframe); }
            set { Module1.WriteColorIndex(ColorId.Wireframe, value); }
        }

        /// <summary>
        /// Gets or sets the Dorriria surface front color.
        /// </summary>
        public static Int32 SurfaceFrontColor
        {
            get { return Module1.ReadColorIndex(ColorId.SurfaceFront); }
            set { Module1.WriteColorIndex(ColorId.SurfaceFront, value); }
        }

        /// <summary>
        /// Gets or sets the Dorriria surface edge color.
        /// </summary>
        public static Int32 SurfaceEdgeColor
        {
            get { return Module1.ReadColorIndex(ColorId.SurfaceEdge); }
            set { Module1.WriteColorIndex(ColorId.SurfaceEdge, value); }
        }

        /// <summary>
        /// Gets or sets the Dorriria solids color.
        /// </summary>
        public static Int32 SolidsColor
        {
            get { return Module1.ReadColorIndex(ColorId.Solid); }
            set { Module1.WriteColorIndex(ColorId.Solid, value); }
        }

        /// <summary>
        /// Gets or sets the Dorriria group color.
        /// </summary>
        public static Int32 GroupColor
        {
            get { return Module1.ReadColorIndex(ColorId.Group); }
            set { Module1.WriteColorIndex(ColorId.Group, value); }
        }

        /// <summary>
        /// Gets or sets the Dorriria result color.
        /// </summary>
        public static Int32 ResultColor
        {
            get { return Module1.ReadColorIndex(ColorId.Result); }
            set { Module1.WriteColorIndex(ColorId.Result, value); }
        }

        /// <summary>
        /// Gets or sets the Dorriria select color.
        /// </summary>
        public static Int32 SelectColor
        {
            get { return Module1.ReadColorIndex(ColorId.Select); }
            set { Module1.WriteColorIndex(ColorId.Select, value); }
        }

        /// <summary>
        /// Gets or sets the Dorriria live entity color.
        /// </summary>
        public static Int32 LiveEntityColor
        {
            get { return Module1.ReadColorIndex(ColorId.LiveEntity); }
            set { Module1.WriteColorIndex(ColorId.LiveEntity, value); }
        }

        /// <summary>
        /// Gets or sets the Dorriria axis color.
        /// </summary>
        public static Int32 AxisColor
        {
            get { return Module1.ReadColorIndex(ColorId.Axis); }
            set { Module1.WriteColorIndex(ColorId.Axis, value); }
        }

        /// <summary>
        /// Gets or sets the Dorriria plane color.
        /// </summary>
        public static unsafe Int32 PlaneColor
        {
            // Unlike the other colours, this one is a raw host field rather than a ColorId entry.
            get { return *Module1.defaultPlaneColor; }
            // Out-of-range indices are dropped without error, so a read after a rejected write
            // returns the old colour. The value is narrowed to SByte, which is why the index check
            // has to come first.
            set { if (Module1.IsValidColorIndex(value)) *Module1.defaultPlaneColor = (SByte)value; }
        }

        /// <summary>
        /// Gets or sets the Dorriria background color.
        /// </summary>
        public static Int32 BackgroundColor
        {
            get { return Module1.ReadColorIndex(ColorId.Background); }
            set { Module1.WriteColorIndex(ColorId.Background, value); }
        }

        /// <summary>
        /// Gets or sets the Dorriria gradient background start color.
        /// </summary>
        public static Int32 GradientBackgroundStartColor
        {
            // This shares ColorId.Background with BackgroundColor, so setting either one changes
            // both.
            get { return Module1.ReadColorIndex(ColorId.Background); }
            set { Module1.WriteColorIndex(ColorId.Background, value); }
        }

        /// <summary>
        /// Gets or sets the Dorriria gradient background end color.
        /// </summary>
        public static Int32 GradientBackgroundEndColor
        {
            get { return Module1.ReadColorIndex(ColorId.BackgroundGradientEnd); }
            set { Module1.WriteColorIndex(ColorId.BackgroundGradientEnd, value); }
        }

        /// <summary>
        /// Gets or sets the gradient background option.
        /// </summary>
        public static unsafe IO.Types.GradientOption GradientBackground
        {
            // The stored direction is reported only while the gradient is enabled; otherwise Off
            // is returned whatever the direction field holds.
            get { if (Module1.UseGradientBkgnd()) return (IO.Types.GradientOption)(*Module1.gradient_direction); else return Types.GradientOption.Off; }
            // Off only disables the gradient and leaves the stored direction untouched. Any other
            // value enables the gradient and then stores the enum as a short.
            set { if (value == Types.GradientOption.Off) Module1.SetUseGradientBkgnd(false); else { Module1.SetUseGradientBkgnd(true); *Module1.gradient_direction = (short)value; } }
        }
        #endregion

        #region View Settings

        /// <summary>
        /// Gets or sets whether construction views are 3-dimensional.
        /// </summary>
        public static unsafe bool ConstructionView3D
        {
            get { return *Module1.constr_view_is_3d; }
            // The status bar is refreshed after the flag is written so the displayed view mode
            // matches the new value.
            set { *Module1.constr_view_is_3d = value; Module1.RefreshStatusBar(); }
        }
        #endregion
    }
}
