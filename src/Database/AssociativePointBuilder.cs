/*
 * Declares an empty public builder class that has no members.
 */
namespace Dorriria.Database
{
    public class AssociativePointBuilder
    {
    }
}
