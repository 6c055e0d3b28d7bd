using System;
using System.IO;

namespace Ac.Products
{
    public static class InstalledPackageAnalizer
    {
        /// <summary>
        /// The package is installed for an assembly that sits in the package's folder; its installed components are
        /// those whose assembly file is there. Null when the assembly lies elsewhere.
        /// </summary>
        public static InstalledPackageBase GetInstalledPackage(Package package, string assemblyLocation)
        {
            var folder = Path.GetFullPath(Path.GetDirectoryName(assemblyLocation));
            if (!string.Equals(folder, Path.GetFullPath(package.Folder), StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            var installed = new InstalledPackageBase(package.Definition.Id, package.Language);
            foreach (var component in package.Components)
            {
                if (component.Assembly != null && File.Exists(Path.Combine(folder, component.Assembly)))
                {
                    installed.InstalledComponents.Add(new InstalledComponent(component.Definition.Id));
                }
            }

            return installed;
        }
    }
}
