/*
 * Names one component whose assembly file was found in the package folder.
 */
namespace Ac.Products
{
    public class InstalledComponent
    {
        public InstalledComponent(string id)
        {
            Id = id;
        }

        public string Id { get; }
    }
}
