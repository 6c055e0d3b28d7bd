/*
 * Stores and reads string settings in data slots of the current AppDomain, so components loaded
 * into the same domain share product names, library paths, help URL, language and similar values
 * by key. SetValue and GetValue wrap AppDomain.SetData and GetData and swallow errors, and
 * GetValue falls back to the caller's default. Most other members are key-specific wrappers around
 * those two. InitAppDomain seeds the product and sub-product keys that ApplicationData reads to
 * build its folders, and the flag checks compare the sub-product key against fixed names.
 */
using System;

using VelnoRex.ProgressBar;
using VelnoRex.Utilities.WebUtils;

namespace VelnoRex.Utilities.AppDomainUtils
{
    public class ConfigAppDomain
    {
        /// <summary>
        /// These slot keys are public static fields, not constants, so a caller that reassigns one
        /// changes which slot the language and vendor accessors use.
        /// </summary>
        public static string DesiredLanguageDomainKey = "SmartDockDesiredLanguage";
        public static string SmartDockVendorPanelNameDomainKey = "SmartDockVendorPanelName";
        public static string SmartDockVendorDomainKey = "SmartDockVendorDomainValue";
        /// <summary>
        /// Reads the "LibraryPathFull" key, a different slot from the one SetComponentLibaryPath
        /// writes.
        /// </summary>
        public static string GetComponentLibaryPathToMetricOrImperial()
        {
            return GetValue("PelreLiaRevitBidExtentionsF29.LibraryPathFull", "");
        }

        public static void SetComponentLibaryPath(string path)
        {
            try
            {
                SetValue("PelreLiaRevitBidExtentionsF29.LibraryPath", path);
            }
            catch
            {
            }
        }

        public static string GetComponentLibaryPath()
        {
            return GetValue("PelreLiaRevitBidExtentionsF29.LibraryPath", "");
        }

        public static void SetComponentLibaryPathDomain(string path)
        {
            try
            {
                SetValue("VelnoRex.Domain.LibraryPath", path);
            }
            catch
            {
            }
        }

        public static string GetComponentLibaryPathDomain()
        {
            try
            {
                return GetValue("VelnoRex.Domain.LibraryPath", "");
            }
            catch
            {
            }

            return "";
        }

        public static string GetComponentDataFolderPathDomain()
        {
            try
            {
                return GetValue("Ac.Domain.DataFolderPath", "");
            }
            catch
            {
            }

            return "";
        }
        /// <summary>
        /// SetData stores the value in the current domain only; any exception is swallowed, so a
        /// failed store is silent.
        /// </summary>
        public static void SetValue(string code, string value)
        {
            try
            {
                AppDomain.CurrentDomain.SetData(code, value);
            }
            catch
            {
            }
        }

        /// <summary>
        /// A missing slot (null) or an exception yields defaulValue, and a stored non-string comes
        /// back through ToString(). An empty string stored in the slot is returned as is, not
        /// replaced by the default.
        /// </summary>
        public static string GetValue(string code, string defaulValue)
        {
            try
            {
                var result = AppDomain.CurrentDomain.GetData(code);
                if (result != null) return result.ToString();

                return defaulValue;
            }
            catch
            {
            }

            return defaulValue;
        }

        /// <summary>
        /// Uses an exact, case-sensitive compare and is true when either the sub-product key or the
        /// separate CLT key holds "DOCUMENTATION". A key that is not set reads as "" and fails both
        /// tests.
        /// </summary>
        public static bool IsSmartDocumentation() 
        {
            if (GetValue("ApplicationData_SubProductF29","") == "DOCUMENTATION")
            {
                return true;
            }
            if (GetValue("ApplicationData_SubProductF29CLT", "") == "DOCUMENTATION")
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// True only for sub-product "CLT" or "OAK", matched with exact case.
        /// </summary>
        public static bool IsWoodFramingClt()
        {
            if (GetValue("ApplicationData_SubProductF29", "") == "CLT" || GetValue("ApplicationData_SubProductF29", "") == "OAK")
            {
                return true;
            }            
            return false;
        }


        /// <summary>
        /// ApplicationData.GetFileName uses this to switch to the static-folder sub-product key.
        /// </summary>
        public static bool IsWoodFramingCltOrSmartDocumentation()
        {
            if (IsWoodFramingClt())
            {
                return true;
            }
            if (IsSmartDocumentation())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        ///     Set all needed for init programm
        /// </summary>
        /// <param name="LocalizationLanguage"></param>
        /// <param name="ApplicationData_ProductF29"></param>
        /// <param name="ApplicationData_SubProductF29"></param>
        /// <param name="HelpURL"></param>
        public static void InitAppDomain(string LocalizationLanguage, string ApplicationData_ProductF29, string ApplicationData_SubProductF29, string HelpURL)
        {
            // Writes the product and sub-product keys that ApplicationData reads. Calling this
            // before any path lookup makes those lookups use the passed names instead of the
            // resource defaults. It also hides the progress cancel button and then clears the
            // active function. An exception from HideCancelButton skips that reset silently.
            try
            {
                SetValue("PelreLiaRevitBidExtentionsF29.LocalizationLanguage", LocalizationLanguage);
                SetValue("PelreLiaRevitBidExtentionsF29.HelpURL", HelpURL);

                SetValue("ApplicationData_ProductF29", ApplicationData_ProductF29);
                SetValue("ApplicationData_SubProductF29", ApplicationData_SubProductF29);

                Progress.HideCancelButton();
                SetValue("PelreLiaRevitBidExtentionsF29.ActiveFunction", "");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs the four-argument setup first, then stores the display name.
        /// </summary>
        public static void InitAppDomain(string LocalizationLanguage, string ApplicationData_ProductF29, string ApplicationData_SubProductF29, string HelpURL, string ComponentDisplayName)
        {
            InitAppDomain(LocalizationLanguage, ApplicationData_ProductF29, ApplicationData_SubProductF29, HelpURL);
            SetComponentDisplayName(ComponentDisplayName);
        }

        public static void SetComponentDisplayName(string ComponentDisplayName)
        {
            SetValue("PelreLiaRevitBidExtentionsF29.ComponentDisplayName", ComponentDisplayName);
        }

        public static void SetComponentName(string componentName)
        {
            SetValue("PelreLiaRevitBidExtentionsF29.ComponentName", componentName);
        }

        public static string GetComponentDisplayName()
        {
            return GetValue("PelreLiaRevitBidExtentionsF29.ComponentDisplayName", "");
        }

        public static void SetActiveFunction(string value)
        {
            SetValue("PelreLiaRevitBidExtentionsF29.ActiveFunction", value);
        }

        public static string GetActiveFunction()
        {
            return GetValue("PelreLiaRevitBidExtentionsF29.ActiveFunction", "");
        }

        public static string GetComponentName()
        {
            // Falls back to "tools4revit" when no component name has been stored.
            return GetValue("PelreLiaRevitBidExtentionsF29.ComponentName", "tools4revit");
        }

        public static void SetDisplayVersion(string displayVersion)
        {
            SetValue("PelreLiaRevitBidExtentionsF29.DisplayVersion", displayVersion);
        }

        public static string GetDisplayVersion()
        {
            return GetValue("PelreLiaRevitBidExtentionsF29.DisplayVersion", "");
        }

        public static void SetComponentProgramDataForlder(string programDataForlder)
        {
            SetValue("PelreLiaRevitBidExtentionsF29.ProgramDataForlder", programDataForlder);
        }

        public static string GetComponentProgramDataForlder()
        {
            return GetValue("PelreLiaRevitBidExtentionsF29.ProgramDataForlder", "");
        }

        public static void ShowHelp()
        {
            try
            {
                var url = GetHelpUrl();
                // GetValue falls back to an empty string rather than null, so an empty URL opens
                // nothing.
                if (!string.IsNullOrEmpty(url)) HttpLinkLauncher.OpenLink(url);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        ///     Returns base url of help website or default value if not set
        /// </summary>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static string GetHelpUrl(string defaultValue = "")
        {
            return GetValue("PelreLiaRevitBidExtentionsF29.HelpURL", defaultValue);
        }

        public static void SetComponentLibraryUnitType(string unitType)
        {
            try
            {
                SetValue("Ac.RevitTRME.Extentions.LibraryUnitType", unitType);
            }
            catch
            {
            }
        }

        public static string GetComponentLibraryUnitType()
        {
            try
            {
                return GetValue("Ac.RevitTRME.Extentions.LibraryUnitType", "");
            }
            catch
            {
            }

            return "";
        }


        /// <summary>
        /// Finds the component's "AppGuid" parameter and reads the slot named by its value plus
        /// "HelpUrl"; for example, value "abc" reads key "abcHelpUrl". A missing or blank
        /// parameter, a blank URL or any exception gives an empty string.
        /// </summary>
        public static string GetHelpAdress(Ac.Products.Component component)
        {
            try
            {
                var guid = component.Parameters.Find(x => x.Key == "AppGuid");
                if (guid != null && !string.IsNullOrWhiteSpace(guid.Value))
                {
                    var url = GetValue(guid.Value + "HelpUrl", "");
                    if (!string.IsNullOrWhiteSpace(url))
                    {
                        return url;
                    }
                }
            }
            catch { }
            return string.Empty;
        }

        /// <summary>
        /// Blank or whitespace input is stored as "en", so this setter never stores an empty
        /// language.
        /// </summary>
        public static void SetDesiredLanguage(string twoLetterIsoLanguage)
        {
            if (string.IsNullOrWhiteSpace(twoLetterIsoLanguage))
            {
                twoLetterIsoLanguage = "en";
            }
            SetValue(DesiredLanguageDomainKey, twoLetterIsoLanguage);
        }

        public static string GetDesiredLanguage(string defaultValue = "en")
        {
            return GetValue(DesiredLanguageDomainKey, defaultValue);
        }

        public static string GetDockVendorDomainValue(string defaultValue)
        {
            return GetValue(SmartDockVendorDomainKey, defaultValue);
        }

        /// <summary>
        /// Falls back to "TOOLS 4 BIM" when no panel name is stored.
        /// </summary>
        public static string GetPanelNameBySmartDock()
        {
            return GetValue(SmartDockVendorPanelNameDomainKey, "TOOLS 4 BIM");

        }


    }
}
