using System.Runtime.InteropServices;
using Dorriria.IO;

namespace Dorriria.Database
{
    /// <summary>
    /// Functions on chains.
    /// </summary>
    public sealed class ChainManager
    {
        private ChainManager()
        {
        }

        /// <summary>
        /// Tests that each chain is 2D: all its curve end points lie at one Z, within the system tolerance.
        /// </summary>
        /// <param name="Chains">The chains to test.</param>
        /// <returns>True if every chain is 2D.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsChainArray2D(Chain[] Chains)
        {
            foreach (Chain chain in Chains)
            {
                CurveGeometry[] curves = chain.Curves;
                for (int i = 0; i < curves.Length; i++)
                {
                    if (System.Math.Abs(curves[i].EndPoint1.Z - curves[0].EndPoint1.Z) >= SettingsManager.SystemTolerance ||
                        System.Math.Abs(curves[i].EndPoint2.Z - curves[0].EndPoint1.Z) >= SettingsManager.SystemTolerance)
                        return false;
                }
            }
            return true;
        }
    }
}
