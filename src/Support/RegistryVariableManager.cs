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

namespace Dorriria.Support
{
    /// <summary>
    /// Class used to update CADCAM variables stored in the registry
    /// Currently there are only methods to erase all variable values in the
    /// registry.
    /// </summary>
    public sealed class RegistryVariableManager
    {
        /// <summary>
        /// Private constructor; the class is used only through its static members.
        /// </summary>
        private RegistryVariableManager()
        {
        }

        /// <summary>
        /// Frees all the stored lathe/mill registry variables.
        /// </summary>
        /// <remarks>
        /// No longer supports MCCOM server. Use .Net/NETDll or Macro module.<br></br> <br></br>
        /// </remarks>
        public static void FreeVariableRegistry()
        {
            // Clears the stored variables in one native call, with no argument and no return value
            // to check.
            Module1.FreeVariableRegistry();
        }

    }
}
