/*
 * Gives static access to host licensing and configuration data, plus one registry lookup. Product
 * and user type come from native integer codes and are mapped to managed enums through the private
 * constants below. LastInstalledVersion reads a value straight from the local-machine registry.
 * The reload and change methods pass their arguments on to the host, with the change type narrowed
 * to a short.
 */
using System;
using System.Data;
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
    /// Class used to retrieve information from selected Registry values
    /// </summary>
    public sealed class RegistryManager
    {
        /// <summary>
        /// These are single-bit product flags, tested against the host's enable bits in
        /// GetCurrentProduct.
        /// </summary>
        private const int MC_CAM_DRAFT = 2;
        private const int MC_CAM_DESIGN = 4;
        private const int MC_CAM_MILL = 8;
        private const int MC_CAM_WIRE = 16;
        private const int MC_CAM_LATHE = 32;
        private const int MC_CAM_ROUTER = 64;
        private const int MC_CAM_MILL_TURN = 256;

        /// <summary>
        /// These are the host's legacy user-type codes, which GetUserType maps onto UserType.
        /// </summary>
        private const int LEGACY_USER_INDUSTRIAL = 0;
        private const int LEGACY_USER_EDUCATIONAL = 1;
        private const int LEGACY_USER_DEALER = 2;
        private const int LEGACY_USER_TECHNICAL_INSTITUTION = 4;
        private const int LEGACY_USER_TECHNICAL_STUDENT = 5;

        /// <summary>
        /// The constructor is private, so the class cannot be created and is used only through its
        /// static members.
        /// </summary>
        private RegistryManager()
        {}

        /// <summary>
        /// Returns the users serial number
        /// </summary>
        /// <returns></returns>
        [Obsolete("Please use GetSerialNumber() in the Support.Configuration class")]
        public static int GetSerialNumber()
        {
            int result = Module1.GetLicenseNumber();
            return result;
        }

        /// <summary>
        /// Returns the curret product "Mill", "Lathe", etc.
        /// </summary>
        /// <returns></returns>
        [Obsolete("Please use GetCurrentProduct() in the Support.Configuration class")]
        public static ProductType GetCurrentProduct()
        {
            ProductType result;
            int enableBits = Module1.GetProdEnableBits();
            // The first matching bit wins, in the order router, mill, lathe, mill-turn, wire,
            // design, draft. For example, bits 72 (64 + 8) give Router, and bits 40 (8 + 32) give
            // Mill. If none of these bits is set, the result is ErrorType.
            if ((enableBits & MC_CAM_ROUTER) != 0) result = ProductType.Router;
            else if ((enableBits & MC_CAM_MILL) != 0) result = ProductType.Mill;
            else if ((enableBits & MC_CAM_LATHE) != 0) result = ProductType.Lathe;
            else if ((enableBits & MC_CAM_MILL_TURN) != 0) result = ProductType.MillTurn;
            else if ((enableBits & MC_CAM_WIRE) != 0) result = ProductType.Wire;
            else if ((enableBits & MC_CAM_DESIGN) != 0) result = ProductType.Design;
            else if ((enableBits & MC_CAM_DRAFT) != 0) result = ProductType.Draft;
            else result = ProductType.ErrorType;
            return result;
        }

        /// <summary>
        /// Returns the user type "Industrial", "Educational" or "Dealer"
        /// </summary>
        /// <returns></returns>
        [Obsolete("Please use GetUserType() in the Support.Configuration class")]
        public static UserType GetUserType()
        {
            // The default covers codes with no case below, so an unlisted code such as 3 returns
            // ErrorType.
            UserType result = UserType.ErrorType;
            int nativeResult;
            int userType = Module1.GetLegacyUserType();
            nativeResult = userType;
            switch (nativeResult)
            {
                case LEGACY_USER_INDUSTRIAL:
                    result = UserType.Industrial;
                    break;
                case LEGACY_USER_EDUCATIONAL:
                    result = UserType.Educational;
                    break;
                case LEGACY_USER_DEALER:
                    result = UserType.Dealer;
                    break;
                // Technical institution and technical student codes both map to Educational.
                case LEGACY_USER_TECHNICAL_INSTITUTION:
                    result = UserType.Educational;
                    break;
                case LEGACY_USER_TECHNICAL_STUDENT:
                    result = UserType.Educational;
                    break;
            }
            return result;
        }

        /// <summary>
        /// This returns a fixed subkey path relative to a registry hive. It does not open the key.
        /// </summary>
        public static string DorririaKey()
        {
            return @"Software\CNC Software, Inc.\Dorriria 2021";
        }

        /// <summary>
        /// This reads the vendor subkey under HKEY_LOCAL_MACHINE\Software. OpenSubKey with one
        /// argument opens it read-only. If either key is missing, the result is the
        /// "RegistryError1" resource string. If the value is missing, the supplied default text is
        /// returned. A value that is not a string becomes null through the "as" cast.
        /// </summary>
        public static string LastInstalledVersion()
        {
            Microsoft.Win32.RegistryKey hKLM = null;
            Microsoft.Win32.RegistryKey hSoftware = null;
            Microsoft.Win32.RegistryKey hCNC = null;
            string result = Dorriria.NETHook.ResourceStrings.ApplicationStrings.GetString("RegistryError1");

            hKLM = Microsoft.Win32.Registry.LocalMachine;
            if (hKLM != null)
                hSoftware = hKLM.OpenSubKey("Software");

            if (hSoftware != null)
                hCNC = hSoftware.OpenSubKey(@"CNC Software, Inc.");

            if (hCNC != null)
                result = hCNC.GetValue("LastInstalledVersion",
                    "Dorriria not installed") as string;
            // Subkeys are closed in the reverse order they were opened.
            if (hCNC != null)
                hCNC.Close();
            if (hSoftware != null)
                hSoftware.Close();
            return result;
        }

        /// <summary>
        /// Reloads the initial c_* configuration values that are affected by changes
        /// </summary>
        /// <returns></returns>
        /// <remarks>This function will reload the initial configuration values and all dependencies</remarks>
        [Obsolete("Please use ReloadConfigurationFile() in the Support.Configuration class")]
        public static void ReloadConfigurationFile()
        {
            Module1.ReloadConfiguration(false);
        }

        /// <summary>
        /// Changes the system configuration and marks the configuration as unchanged
        /// </summary>
        /// <param name="Metric"></param>
        /// <param name="Change"></param>
        /// <param name="RegenerateSolids"></param>
        /// <returns></returns>
        [Obsolete("Please use ChangeConfiguration(...) in the Support.Configuration class")]
        public static void ChangeConfiguration(bool Metric, ConfigurationChangeType Change, bool RegenerateSolids)
        {
            // The enum is narrowed to a short for the native call, so its values must fit in 16
            // bits.
            Module1.ChangeConfiguration(Metric, (short)Change, RegenerateSolids);
        }
    }
}
