/*
 * Confirms that the product package and this add-in's component can be loaded. Reading the static
 * fields runs the CurrentPackage and CurrentComponent static constructors, and any failure inside
 * them is caught here, reported to the user and turned into false.
 */
using Ac.Mui;
using Ac.Products;
using VelnoRex.LoggingUtility.ExceptionHandlingForms;
using System;
using System.Windows.Forms;

namespace VelnoRex.Revit.Documentation
{
    internal class CheckCurrentPackageAndSoftware
    {
        public static bool Check()
        {

            try
            {
                // Reading these fields runs the static constructors. An exception thrown there
                // arrives as a TypeInitializationException, and later reads throw it again.
                var pid = CurrentPackage.Package.Definition.Id;
                var ppid = CurrentPackage.InstalledPackage.Id;

                var cid = CurrentComponent.Component.Definition.Id;
                var cpid = CurrentComponent.InstalledComponent.Id;



                return true;
            }
            catch (Exception ex)
            {
                // The user first sees a short localized message, and then the detailed exception
                // view.
                System.Windows.Forms.MessageBox.Show(Localization.GetString("messageUnableLoadProduct"));
                ExceptionHandler.Show(ex);
                return false;
            }
        }
    }
}
