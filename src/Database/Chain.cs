namespace Dorriria.Database
{
    /// <summary>
    /// A chain: curves of the geometry database joined end to end, in order.
    /// </summary>
    public class Chain
    {
        private CurveGeometry[] m_Curves;

        /// <summary>
        /// Constructs a chain of the given curves, in order.
        /// </summary>
        /// <param name="Curves">The curves of the chain.</param>
        public Chain(CurveGeometry[] Curves)
        {
            m_Curves = Curves;
        }

        /// <summary>
        /// The curves of the chain.
        /// </summary>
        internal CurveGeometry[] Curves
        {
            get { return m_Curves; }
        }

        /// <summary>
        /// The database entity IDs of the curves, in order.
        /// </summary>
        internal int[] GetEntityIDs()
        {
            int[] ids = new int[m_Curves.Length];
            for (int i = 0; i < ids.Length; i++)
                ids[i] = m_Curves[i].GetEntityID();
            return ids;
        }
    }
}
