/*
 * Loads the product package and finds its installed copy once, on first access, and stores both
 * for CurrentComponent and the startup check.
 */
using Ac.Products;
using System;
using System.Reflection;

namespace VelnoRex.Revit.Documentation
{
    internal class CurrentPackage
    {
        public static Package Package;
        public static InstalledPackageBase InstalledPackage;

        static CurrentPackage()
        {
            // A null result is turned into an exception so that the fields are never left null
            // after a successful initialization.
            Package = Package.Load();
            if (Package == null)
            {
                throw new Exception("Failed to load product information for software '" + CurrentComponentId.Id + "')");
            }

            // The installed package is found from the location of the running assembly, so it
            // follows wherever this add-in was loaded from.
            InstalledPackage = InstalledPackageAnalizer.GetInstalledPackage(Package, Assembly.GetExecutingAssembly().Location);
            if (InstalledPackage == null)
            {
                throw new Exception("Failed to load installed product information for software '" + CurrentComponentId.Id + "')");
            }
        }
    }
}
