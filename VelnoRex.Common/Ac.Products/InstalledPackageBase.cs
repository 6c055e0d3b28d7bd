namespace Ac.Products
{
    /// <summary>
    /// The installation record of a package: its id, language and the components whose assemblies are installed.
    /// </summary>
    public class InstalledPackageBase
    {
        public InstalledPackageBase(string id, string language)
        {
            Id = id;
            Language = language;
        }

        public string Id { get; }

        public string Language { get; }

        public InstalledComponentCollection InstalledComponents { get; } = new InstalledComponentCollection();
    }
}
