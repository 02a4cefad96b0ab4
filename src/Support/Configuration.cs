using Dorriria.Database;
using Dorriria.Database.Types;
using Dorriria.Support.Types;

namespace Dorriria.Support
{
    /// <summary>
    /// Configuration-specific functions for Dorriria add-on users.
    /// </summary>
    /// <remarks>
    /// This class gives users the ability to reload a configuration or see what license is running on Dorriria.
    /// </remarks> 
    public class Configuration : System.IDisposable
    {
        /// <summary>
        /// These are single-bit masks tested against the value from GetProdEnableBits. The value
        /// 128 is not listed.
        /// </summary>
        private const int ProductBitDraft = 2;
        private const int ProductBitDesign = 4;
        private const int ProductBitMill = 8;
        private const int ProductBitWire = 16;
        private const int ProductBitLathe = 32;
        private const int ProductBitRouter = 64;
        private const int ProductBitMillTurn = 256;

        #region Methods

        /// <summary>
        /// Object initialization.
        /// </summary>
        public Configuration()
        {
        }

        private void Cleanup()
        {
        }

        #endregion

        #region Configuration-Related
        /// <summary>
        /// Reloads the current configuration.
        /// </summary>
        public static void ReloadConfiguration()
        {
            Module1.ReloadConfiguration(false);
        }

        /// <summary>
        /// Changes the configuration of Dorriria.
        /// </summary>
        public static void ChangeConfiguration(bool metric, ConfigurationChangeType changeType, bool regenerateSolids)
        {
            // The enum is narrowed to short for the call, so its values must fit in a short.
            Module1.ChangeConfiguration(metric, (short)changeType, regenerateSolids);
        }
        #endregion

        #region License Functions

        /// <summary>
        /// Returns the serial number of the dongle.
        /// </summary>
        /// <returns>Dongle serial number.</returns>
        public static int GetSerialNumber()
        {
            // The license number is cast to int; a value outside the int range is not checked
            // here.
            return (int)Module1.GetLicenseNumber();
        }


        /// <summary>
        /// Returns the currently running license type.
        /// </summary>
        /// <returns>A <see cref="Dorriria.Database.Types.ProductType"/> specifying the currently running license.</returns>
        public static ProductType GetCurrentProduct()
        {
            ProductType currentProduct;
            int systemBits = Module1.GetProdEnableBits();

            // When several product bits are set, the first match in this order wins: Router, Mill,
            // Lathe, MillTurn, Wire, Design, Draft. For example, bits 8 and 64 together (value 72)
            // report Router. Reordering these branches changes the result for licenses that
            // combine products.
            if ((systemBits & ProductBitRouter) != 0)
            {
                currentProduct = ProductType.Router;
            }
            else if ((systemBits & ProductBitMill) != 0)
            {
                currentProduct = ProductType.Mill;
            }
            else if ((systemBits & ProductBitLathe) != 0)
            {
                currentProduct = ProductType.Lathe;
            }
            else if ((systemBits & ProductBitMillTurn) != 0)
            {
                currentProduct = ProductType.MillTurn;
            }
            else if ((systemBits & ProductBitWire) != 0)
            {
                currentProduct = ProductType.Wire;
            }
            else if ((systemBits & ProductBitDesign) != 0)
            {
                currentProduct = ProductType.Design;
            }
            else if ((systemBits & ProductBitDraft) != 0)
            {
                currentProduct = ProductType.Draft;
            }
            else
            {
                // When none of the listed bits is set, including when the value is 0, ErrorType is
                // returned instead of an exception.
                currentProduct = ProductType.ErrorType;
            }

            return currentProduct;
        }

        /// <summary>
        /// Returns the User Type of the Current Dorriria System
        /// </summary>
        /// <returns>User type.</returns>
        public static UserType GetUserType()
        {
            UserType userType = UserType.ErrorType;
            LicenseUserType type = Module1.GetUserType();

            // Training licenses are reported as Educational. Any other license type leaves the
            // ErrorType default set above.
            switch (type)
            {
                case LicenseUserType.L_INDUSTRIAL:
                    userType = UserType.Industrial;
                    break;

                case LicenseUserType.L_EDUCATIONAL:
                case LicenseUserType.L_TRAINING:
                    userType = UserType.Educational;
                    break;

                case LicenseUserType.L_DEALER:
                    userType = UserType.Dealer;
                    break;
            }
            return userType;
        }

        /// <summary>
        /// Returns true if the evaluation license is running, false if it is a valid license.
        /// </summary>
        /// <remarks>
        /// The evaluation license is a temporary 60-day license that gets invoked when Dorriria is run without an appropriate license dongle attached.
        /// This function tells you whether or not the currently running license is the evaluation license.
        /// </remarks>
        public static bool EvaluationLicense()
        {
            return Module1.IsEvaluationLicense();
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        #endregion


        /// <summary>
        /// Cleanup is empty and the class holds no fields, so disposing only suppresses
        /// finalization. Derived classes can override this to release their own resources.
        /// </summary>
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.Cleanup();
            }
        }
    }
}
