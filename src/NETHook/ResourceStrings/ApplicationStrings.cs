using System.Resources;
using System.Threading;
using System.Globalization;
using System.Reflection;

namespace Dorriria.NETHook.ResourceStrings
{
    /// <summary>
    /// ApplicationStrings contains all the strings that are exposed to the user
    /// </summary>
    public class ApplicationStrings
    {
        /*************************************
         * PRIVATE MEMBER 
         *************************************/
        private static ResourceManager resourceManager;
        /// <summary>
        /// While this is null, lookups follow the current thread's UI culture at the time of each
        /// lookup.
        /// </summary>
        private static CultureInfo resourceCulture;

        /*************************************
         * PUBLIC MEMBER 
         *************************************/

        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        public static ResourceManager ResourceManager
        {
            get
            {
                // Created lazily without a lock. Two threads can each build an instance, and the
                // last assignment wins. Both instances read the same resources.
                if (object.ReferenceEquals(resourceManager, null))
                {
                    // The base name must match the manifest name of the embedded .resources file.
                    // If it does not match, every lookup throws MissingManifestResourceException.
                    ResourceManager temp = new ResourceManager("NetHookAPI.ApplicationStrings", Assembly.GetExecutingAssembly());
                    resourceManager = temp;
                }
                return resourceManager;
            }
        }

        /// <summary>
        /// Overrides the current thread's CurrentUICulture property for all
        /// resource lookups using this strongly typed resource class.
        /// </summary>
        public static CultureInfo Culture
        {
            get
            {
                // Until a culture is set, each call answers the UI culture of the thread that asks,
                // so a language switch or another thread's culture takes effect at once.
                if (object.ReferenceEquals(resourceCulture, null))
                {
                    return Thread.CurrentThread.CurrentUICulture;
                }
                return resourceCulture;
            }
            // Assigning null makes lookups follow the calling thread's UI culture again.
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        /// This function will get the string from the resource manager
        /// </summary>
        /// <param name="resourceName">Name of the string in the resource</param>
        /// <returns>The string for the specified resource name</returns>
        public static string GetString(string resourceName)
        {
            string toReturn = null;

            // A missing key returns null from ResourceManager and does not throw.
            toReturn = ResourceManager.GetString(resourceName, Culture);

            // Null, empty and whitespace-only values all get the marker. For example, the key
            // "DorririaException3" becomes "?!?> DorririaException3<?!?", so a missing translation
            // shows up in the UI and never as blank text.
            if (string.IsNullOrWhiteSpace(toReturn))
            {
                toReturn = "?!?> " + resourceName + "<?!?";
            }
            return toReturn;
        }
    }
}
