/*
 * Reads the package file beside this assembly into an id, a language, the folder and the
 * components with their parameters. Load gives null when the file is absent. The folder it records
 * is what InstalledPackageAnalizer compares an assembly's folder with.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Ac.Products
{
    /// <summary>
    /// The product's package definition, read from the PackageContents.xml that ships beside the assemblies.
    /// </summary>
    public class Package
    {
        public const string FileName = "PackageContents.xml";

        public Definition Definition { get; private set; }

        public string Language { get; private set; }

        public string Folder { get; private set; }

        public ComponentCollection Components { get; } = new ComponentCollection();

        /// <summary>
        /// The package beside this assembly; null when there is no package file.
        /// </summary>
        public static Package Load()
        {
            var folder = Path.GetDirectoryName(typeof(Package).Assembly.Location);
            var path = Path.Combine(folder, FileName);
            if (!File.Exists(path))
            {
                return null;
            }

            // A malformed file throws here, and Load does not catch it.
            var root = XElement.Load(path);
            // An absent id attribute gives a null Definition.Id, and an absent language falls back
            // to "en".
            var package = new Package
            {
                Definition = new Definition((string)root.Attribute("id")),
                Language = (string)root.Attribute("language") ?? "en",
                Folder = folder,
            };
            // Components keep file order, so with a duplicate id GetComponent finds the first one.
            foreach (var c in root.Elements("Component"))
            {
                // Absent attributes give nulls, and a component with no assembly is never counted
                // as installed.
                var component = new Component(new Definition((string)c.Attribute("id")), (string)c.Attribute("assembly"));
                component.Parameters.AddRange(c.Elements("Parameter").Select(p => new ComponentParameter((string)p.Attribute("key"), (string)p.Attribute("value"))));
                package.Components.Add(component);
            }

            return package;
        }
    }
}
