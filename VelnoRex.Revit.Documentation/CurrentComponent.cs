/*
 * Looks up this add-in's component, by the id in CurrentComponentId, in the package and in its
 * installed copy, both loaded by CurrentPackage. It caches both results in static fields.
 */
using Ac.Mui;
using Ac.Products;
using System;

namespace VelnoRex.Revit.Documentation
{
    internal class CurrentComponent
    {
        public static Component Component = null;
        public static InstalledComponent InstalledComponent = null;

        /// <summary>
        /// Runs once, on first access. Every failure path throws instead of leaving a field null,
        /// so code that reads Component or InstalledComponent after a successful load can use them
        /// without null checks.
        /// </summary>
        static CurrentComponent()
        {
            if (CurrentPackage.Package != null)
            {
                // The first access to CurrentPackage.Package runs that class's constructor. A
                // failure there surfaces here as its TypeInitializationException, not as the
                // messages below.
                Component = CurrentPackage.Package.Components.GetComponent(CurrentComponentId.Id);
                if (Component == null)
                {
                    throw new Exception(Localization.GetString("messageSoftware") + CurrentComponentId.Id + Localization.GetString("messageNotFoundInProduct") + CurrentPackage.Package.Definition.Id + "')");
                }
            }
            else
            {
                throw new Exception(Localization.GetString("messageUnableToLoadProductInformation") + CurrentComponentId.Id + "')");
            }

            if (CurrentPackage.InstalledPackage != null)
            {
                // The lookup is repeated against the installed package because the package
                // definition can contain the component while this installation lacks it.
                InstalledComponent = CurrentPackage.InstalledPackage.InstalledComponents.GetInstalledComponent(CurrentComponentId.Id);

                if (InstalledComponent == null)
                {
                    throw new Exception(Localization.GetString("messageInstalledSoftware") + CurrentComponentId.Id + Localization.GetString("messageNotFoundInProduct") + CurrentPackage.InstalledPackage.Id + "')");
                }
            }
            else
            {
                throw new Exception(Localization.GetString("messageUnableToLoadInstalledProduct") + CurrentComponentId.Id + "')");
            }
        }
    }
}
