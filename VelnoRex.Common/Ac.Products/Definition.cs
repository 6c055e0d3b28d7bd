/*
 * Carries a package or component id; an absent id attribute leaves it null.
 */
namespace Ac.Products
{
    public class Definition
    {
        public Definition(string id)
        {
            Id = id;
        }

        public string Id { get; }
    }
}
