using System;
using System.Text;
using Dorriria.Database;
using Dorriria.Support;
using Dorriria.Math;
using Dorriria.IO;
using Dorriria.Tools;
using Dorriria.Nesting.Types;
using Dorriria.Database.Types;
using Dorriria.NETHook.ResourceStrings;

namespace Dorriria.Operations
{
    /// <summary>
    ///  Holds the custom parameters of a drilling cycle.
    /// </summary>
    public class DrillCustomParameters
    {
        private double[] m_CustomParameters;

        /// <summary>
        ///  Constructs a set of custom parameters, all set to zero.
        /// </summary>
        public DrillCustomParameters()
        {
            // There are exactly 10 slots; the indexer guards indices 0 through 9.
            m_CustomParameters = new double[10];

            // The array is already zero-filled on creation; this loop only states that explicitly.
            for (int i = 0; i < 10; ++i)
            {
                m_CustomParameters[i] = 0.0;
            }

        }

        /// <summary>
        /// Gets and sets the custom parameter at the specified index.
        /// </summary>
        /// <param name="index">The index of the custom parameter.</param>
        /// <returns>The contents of element at the specified index.</returns>
        public double this[int index]
        {

            get
            {
                // Out-of-range indices throw instead of being clamped, so callers see a bad index
                // right away.
                if (index < 0 || index > 9)
                {
                    throw new System.ArgumentOutOfRangeException(
                        ApplicationStrings.GetString("DrillCustomParameters1"));
                }

                return m_CustomParameters[index];
            }

            set
            {
                // Same bounds rule as the getter: only indices 0 through 9 are accepted.
                if (index < 0 || index > 9)
                {
                    throw new System.ArgumentOutOfRangeException(
                        ApplicationStrings.GetString("DrillCustomParameters1"));
                }

                m_CustomParameters[index] = value;
            }
        }
    }
}
