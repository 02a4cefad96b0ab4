using System;
using System.Diagnostics;
using System.Windows.Forms;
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

namespace Dorriria.Support.UI
{
    /// <summary>
    /// A class that implements the IWin32Window object.This class gives the 
    /// user a window handle that they can use to launch modal dialogs
    /// directly in the .NET or Windows forms mode. Do not use this
    /// class in native C# mode. A .NET extension of this class is required for
    /// non Windows developers to gain access to this functionality.
    /// </summary>
    public class DorririaWindow : IWin32Window
    {
        private IntPtr hwnd;

        /// <summary>
        /// This method returns the handle of the window for this application.
        /// This method should be called anytime we need to get a handle on
        /// the window so we can create DorririaWin objects for parenting
        /// modal dialogs.
        /// </summary>
        /// <returns></returns>
        public static DorririaWindow GetHandle()
        {
            // The handle is read fresh on every call, so it can be zero if the process has no main
            // window yet.
            Process process = Process.GetCurrentProcess();

            DorririaWindow win = new DorririaWindow(process.MainWindowHandle);
            process.Dispose();
            return win;
        }

        /// <summary>
        /// Wraps any handle without checking it, including IntPtr.Zero.
        /// </summary>
        public DorririaWindow(IntPtr handle)
        {
            hwnd = handle;
        }

        #region DorririaWin Members

        /// <summary>
        /// IWin32Window interface method
        /// </summary>
        public virtual IntPtr Handle
        {
            get { return hwnd; }
        }

        #endregion
    }
}
