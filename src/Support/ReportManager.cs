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
using Microsoft.Win32;

namespace Dorriria.Support
{
    /// <summary>
    /// Class used to retrieve information about the ReportSDK
    /// </summary>
    public sealed partial class ReportManager
    {
        /// <summary>
        /// Private constructor; the class is used only through its static members.
        /// </summary>
        private ReportManager()
        { }


        /// <summary>
        /// Runs Setup Sheet without a dialog, similar to currently running setup sheet from the toolbar.
        /// Setup sheet will not show any messages. However, errors can be accesssed twice using the 
        /// RetrieveLine method of the IO module. Short in a long file will cause an error. An empty
        /// list for an argument also cause an error. Other errors can also occur.
        /// At a minimum dlgItems, rpxFiles, and opViewMode(#3 needed).
        /// Only other setting for me used was useViewer (#6 bool)
        /// </summary>
        /// <param name="dlgItems">Each format string in the list is equal to one format, example : MCamFormat1. They are exactly as shown in the checkmark list box of the report tab of the setup sheet dialog</param>
        /// <param name="rpxFiles">Each format string is equal to a path to rpx specified file in quotes.</param>
        /// <param name="anyImages">A bool for if graphic window images should be included in the final setup sheet.</param>
        /// <param name="opImages">A bool for if operation image should be included in the final setup sheet.</param>
        /// <param name="colors">A bool for if operations should be listed based on the same order\number as in the color file(CAD\EMCAM\mc\ops\mc\01\color). This is not properly implemented in test9 dll.</param>
        /// <param name="opViewMode">
        /// <para>An int for how a graphic window image should be displayed in the final setup sheet.</para>
        /// <list type="bullet">
        /// <item><c>0</c><description>The image is whatever graphic window is currently open.</description></item>
        /// <item><c>1</c><description>The image uses machine group standard view.</description></item>
        /// <item><c>2</c><description>The image uses current operation orientation, uses orient parameters and overides the others.</description></item>
        /// <item><c>3</c><description>The image uses a standard view specified by the value of view_in. One of these options:</description></item>
        /// <list type="bullet">
        /// <item><c>0</c><description><b>ops_LEFT_VIEW</b> (bool view_PERSP* = false, view_FRONT*, view_LEFT*, view_TOP*, view_ISOM*, view_GENERAL* = false; wire_chaining_planes = false)</description></item>
        /// <item><c>1</c><description><b>ops_FRONT_VIEW</b> (front = true)</description></item>
        /// <item><c>2</c><description><b>ops_TOP_VIEW</b> (top = true)</description></item>
        /// <item><c>3</c><description><b>ops_RIGHT_VIEW</b> (right = true)</description></item>
        /// <item><c>4</c><description><b>ops_BACK_VIEW</b> (back = true)</description></item>
        /// <item><c>5</c><description><b>ops_BOTTOM_VIEW</b> (bottom = true)</description></item>
        /// <item><c>6</c><description><b>ops_ISOMETRIC_VIEW</b> (isom = true)</description></item>
        /// <item><c>7</c><description><b>ops_GENERAL_VIEW</b> (general = true)</description></item>
        /// </list>
        /// <item><c>4</c><description>The image is picture stored in memory</description></item>
        /// <item><c>5</c><description>The image is picture stored in memory but uses windowing to show as much as possible.</description></item>
        /// </list>
        /// </param>
        /// <param name="useViewer">A bool for if the file should be displayed in a secondary application after setup sheet has ran. True=Bitmap viewer (default program to display them), False=Word (most current version installed on computers)</param>
        /// <param name="writePDF">A bool for if a PDF should be writen after the setup sheet has ran.</param>
        /// <param name="xmlFiles">A list of XSLT files for transforming a NCI file to an HTML file.</param>
        /// <returns>bool based on if setup sheet ran correctly</returns>
        /// <remarks>Program should always return true. Final setup sheets are based on list of formats ran.</remarks>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool RunSetupSheetNoDialog(ref List<string> dlgItems, ref List<string> rpxFiles, [MarshalAs(UnmanagedType.U1)] bool anyImages, [MarshalAs(UnmanagedType.U1)] bool opImages, [MarshalAs(UnmanagedType.U1)] bool colors, int opViewMode, [MarshalAs(UnmanagedType.U1)] bool useViewer, [MarshalAs(UnmanagedType.U1)] bool writePDF, ref List<string> xmlFiles)
        {
            // Forwards every argument unchanged to the full overload and always adds a trailing
            // false. The lists are passed by ref, so that overload can replace the caller's lists.
            return RunSetupSheetNoDialog(ref dlgItems, ref rpxFiles, anyImages, opImages, colors, opViewMode, useViewer, writePDF, ref xmlFiles, false);
        }

        /// <summary>
        /// Runs the setup sheet without its dialog: hands the formats, templates, style sheets and
        /// options to Dorriria, which writes the setup-sheet files.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool RunSetupSheetNoDialog(ref List<string> dlgItems, ref List<string> rpxFiles, [MarshalAs(UnmanagedType.U1)] bool anyImages, [MarshalAs(UnmanagedType.U1)] bool opImages, [MarshalAs(UnmanagedType.U1)] bool colors, int opViewMode, [MarshalAs(UnmanagedType.U1)] bool useViewer, [MarshalAs(UnmanagedType.U1)] bool writePDF, ref List<string> xmlFiles, [MarshalAs(UnmanagedType.U1)] bool option)
        {
            char* formats = ConversionUtil.ToChar(string.Join("\n", dlgItems));
            char* templates = ConversionUtil.ToChar(string.Join("\n", rpxFiles));
            char* styleSheets = ConversionUtil.ToChar(string.Join("\n", xmlFiles));
            bool success = Module1.RunSetupSheetNoDialog(formats, templates, anyImages, opImages, colors, opViewMode, useViewer, writePDF, styleSheets, option);
            ConversionUtil.ReleaseNativeString(formats);
            ConversionUtil.ReleaseNativeString(templates);
            ConversionUtil.ReleaseNativeString(styleSheets);
            return success;
        }

    }
}
