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
    /// A class that handles the tab processing for a modeless dialog
    /// </summary>
    public class ModelessDialogTabsHandler
    {
        private ModelessDialogTabs.ModelessDialogTabs modelessDialogTabs;
        /// <summary>
        /// Constructor to initiate the tab search on the dialog fields
        /// </summary>
        /// <param name="dialog">A dialog box to find tab and control objects in</param>
        public ModelessDialogTabsHandler(Control dialog)
        {
            // Any exception from the tab setup is caught and written to debug output. The handler
            // is still built, with no tab object behind it.
            string className = "ModelessDialogTabsHandler";
            try
            {
                modelessDialogTabs = new ModelessDialogTabs.ModelessDialogTabs(dialog);
            }
            catch (Exception error)
            {
                Debug.WriteLine(error.Message, className);
            }
        }
    }
}
