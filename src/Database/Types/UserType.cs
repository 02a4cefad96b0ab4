namespace Dorriria.Database.Types
{
    /// <summary>
    /// The kind of user a Dorriria licence is issued to.
    /// </summary>
    public enum UserType
    {
        /// <summary>No known user type.</summary>
        ErrorType = 0,
        /// <summary>Industrial.</summary>
        Industrial = 1,
        /// <summary>Educational.</summary>
        Educational = 2,
        /// <summary>Dealer.</summary>
        Dealer = 3
    }
}
