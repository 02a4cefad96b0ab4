using System.Windows.Forms;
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

namespace Dorriria.Support.UI
{
    /// <summary>
    /// A form class for a modeless dialog that defines tabs to use with the CADCAM modeless rmanager
    /// </summary>
    public partial class ModelessDialog : Form
    {
        /// <summary>
        /// Constructor for the ModelessDialog that initiates the tab handling for the dialog
        /// </summary>
        public ModelessDialog()
        {
            // If the tab handler throws, the form is disposed before the exception leaves the
            // constructor, so no half-built form is left holding resources.
            bool constructorCompleted = false;
            try
            {
                // The handler is not stored anywhere; the dialog only keeps whatever the tab
                // object registers for itself.
                new ModelessDialogTabsHandler(this);
                constructorCompleted = true;
            }
            finally
            {
                if (!constructorCompleted)
                {
                    base.Dispose(true);
                }
            }
        }        

        /// <summary>
        /// Method for use a custom OK button for a modeless dialog in a ManagerRoutine callback
        /// </summary>
        /// <remarks>
        /// mmodelessDialogTabs is an internal object that manages the processing for forms that use the ModelessDialog class <br></br>
        /// </remarks>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool DialogResultOK()
        {
            // Posts the result to the modeless manager, not to this form instance.
            return PostDialogResult(DialogResult.OK);
        }

        /// <summary>
        /// Method for use a custom Cancel button for a modeless dialog in a ManagerRoutine callback
        /// </summary>
        /// <remarks>
        /// mmodelessDialogTabs is an internal object that manages the processing for forms that use the ModelessDialog class <br></br>
        /// </remarks>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool DialogResultCancel()
        {
            return PostDialogResult(DialogResult.Cancel);
        }

        /// <summary>
        /// Posts a dialog result to Dorriria's modeless manager.
        /// </summary>
        /// <returns>true if the manager took the result.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        private static bool PostDialogResult(DialogResult result)
        {
            return Module1.PostModelessResult((int)result);
        }
    }
}
