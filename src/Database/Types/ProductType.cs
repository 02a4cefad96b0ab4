namespace Dorriria.Database.Types
{
    /// <summary>
    /// A Dorriria product. The value is the host's product code.
    /// </summary>
    public enum ProductType
    {
        /// <summary>No product; in searches and new groups, any or the current one.</summary>
        ErrorType = 0,
        /// <summary>Mill.</summary>
        Mill = 1,
        /// <summary>Lathe.</summary>
        Lathe = 2,
        /// <summary>Wire.</summary>
        Wire = 3,
        /// <summary>Router.</summary>
        Router = 4,
        /// <summary>Mill-Turn.</summary>
        MillTurn = 5,
        /// <summary>Design.</summary>
        Design = 6,
        /// <summary>Draft.</summary>
        Draft = 7
    }
}
