/*
 * Renames a Revit view to a prefix plus a name, optionally trying numbered variants when the
 * requested name does not take, and reports whether the view ends up with exactly the requested
 * name. Failures can be written to the assembly error log as model errors with a localized
 * warning.
 */
using VelnoRex.ElementUtils;
using VelnoRex.Revit.FramingExtensions4D.Forms.AssemblyErrorReport;
using VelnoRex.WorkshopDrawings.Assembly.Log;
using Autodesk.Revit.DB;
using System.Text;

namespace VelnoRex.Revit.FramingExtensions4D.Classes.WorkShop
{
    public class ViewConfigItem
    {
        /// <summary>
        /// Returns false when the final name differs or an exception reaches the outer catch; the
        /// retry loop's own catch swallows errors from individual attempts.
        /// </summary>
        public bool SetViewName(View view, string name, string viewNamePrefix = "", bool tryToSetOtherNameIfFailedToSetPassedOne = false, bool addErrorsToLog = true)
        {
            try
            {
                if (view != null && !string.IsNullOrWhiteSpace(viewNamePrefix + name))
                {
                    if (tryToSetOtherNameIfFailedToSetPassedOne)
                    {
                        string newName = name;
                        string baseName = newName;
                        // Trailing digits are stripped so numbering replaces them, e.g. "Section
                        // 12" gives the base "Section " and later tries "Section 1", "Section 2".
                        while (baseName.Length > 0 && char.IsDigit(baseName[baseName.Length - 1]))
                            baseName = baseName.Substring(0, baseName.Length - 1);
                        for (int i = 1; i <= 50; i++)
                        {
                            try
                            {
                                view.SetViewName(viewNamePrefix + newName);
                                // The loop stops at the first name that reads back exactly. On a
                                // mismatch a single space is appended to the base once, so "Plan"
                                // leads to "Plan 1", "Plan 2".
                                if (view.GetViewName() == viewNamePrefix + newName)
                                    break;
                                else
                                {
                                    //Add delimiter before artificial '_1', '_2', '_3' iterator
                                    if (baseName.Length == 0 || baseName[baseName.Length - 1] != ' ')
                                        baseName = baseName + " ";

                                    newName = baseName + i.ToString();
                                }
                            }
                            catch
                            {
                                // A thrown attempt uses the unstripped name with no space, e.g.
                                // "Plan" becomes "Plan1".
                                newName = name + i.ToString();
                            }
                        }
                    }
                    else
                        view.SetViewName(viewNamePrefix + name);

                    // Compared with the originally requested prefix plus name, not with any
                    // numbered variant set above.
                    if (view.GetViewName() != viewNamePrefix + name)
                    {
                        if (addErrorsToLog)
                        {
                            AssemblyErrorLoger.Log(ReportItemType.ModelError, view, string.Format(Resources.ML.SmartAssembliesML.GetString(Resources.ML.SmartAssemblies.warnSettingAssemblyViewNameFailed), viewNamePrefix + name));
                        }
                        return false;
                    }
                }
            }
            catch
            {
                if (addErrorsToLog)
                {
                    AssemblyErrorLoger.Log(ReportItemType.ModelError, view, string.Format(Resources.ML.SmartAssembliesML.GetString(Resources.ML.SmartAssemblies.warnSettingAssemblyViewNameFailed), viewNamePrefix + name));
                }
                return false;
            }
            // True is also returned for a null view or a blank name.
            return true;
        }
    }
}
