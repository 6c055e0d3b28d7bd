/*
 * Loads XAML resource dictionaries from this assembly through pack URIs and merges them into a
 * TreeConfigMainWindow. Templates defined in them then resolve by key inside that window.
 * SetTemplateDictionaries adds the general set of ten dictionaries.
 * SetTrussNumberingTemplateDictionaries adds one more for truss member marks and can be called as
 * well. Each call builds new dictionary instances and appends them, so calling a method twice
 * merges the same content twice. WPF searches merged dictionaries from the last added to the
 * first, so a key defined in more than one dictionary resolves to the one merged latest.
 */
using System;
using System.Windows;
using VelnoRex.CommonControls.UI.TreeConfiguration;
using VelnoRex.Wpf.Extensions.Controls;

namespace VelnoRex.Revit.FramingExtensions4D.Forms.TreeConfig
{
    public static class TreeConfigWindowHelper
    {
        /// <summary>
        /// Both methods need the window instance before its templates are looked up. Any template
        /// used in the window must be merged by then, or key lookups fail when the window resolves
        /// them.
        /// </summary>
        public static void SetTemplateDictionaries(TreeConfigMainWindow window)
        {
            #region ResourceDictionaries

            // Setting Source loads and parses the XAML at once. A missing resource or invalid XAML
            // throws inside this region, before any of the Add calls below run, so a failure
            // leaves the window without any of these ten dictionaries.
            var comboBoxDictionary = new ResourceDictionary
                                     {
                                         Source = new Uri(
                                             "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Dictionaries\\ComboBox.xaml",
                                             UriKind.RelativeOrAbsolute)
                                     };
            var headerTemplates = new ResourceDictionary
                                  {
                                      Source = new Uri(
                                          "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\Dictionaries\\HeaderTemplates.xaml",
                                          UriKind.RelativeOrAbsolute)
                                  };

            var smartAssembliesTemplates = new ResourceDictionary
                                           {
                                               Source = new Uri(
                                                   "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\SmartAssemblies\\Templates.xaml",
                                                   UriKind.RelativeOrAbsolute),
                                           };

            var smartAssembliesConfigTemplates = new ResourceDictionary
                                                 {
                                                     Source = new Uri(
                                                         "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\SmartAssemblies\\ConfigTemplates.xaml",
                                                         UriKind.RelativeOrAbsolute),
                                                 };


            var configTemplates = new ResourceDictionary
                                  {
                                      Source = new Uri(
                                          "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\View\\TabTemplates.xaml",
                                          UriKind.RelativeOrAbsolute)
                                  };

            var customJoins = new ResourceDictionary
                              {
                                  Source = new Uri(
                                      "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Classes\\Joins\\CustomFramingJoins\\ViewModel\\CustomJoinVmTabTemplates.xaml",
                                      UriKind.RelativeOrAbsolute)
                              };

            var roofTemplate = new ResourceDictionary
                               {
                                   Source =
                                       new Uri(
                                           "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Classes\\Roof\\HipValley\\HipValleyConfigVmTabTemplates.xaml",
                                           UriKind.RelativeOrAbsolute)
                               };
            var framingDimensionsTemplate = new ResourceDictionary()
                                            {
                                                Source =
                                                    new Uri(
                                                        "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Forms\\FramingDimensioning\\UI\\Resources\\TemplateResources\\TabTemplates.xaml",
                                                        UriKind.RelativeOrAbsolute),
                                            };

            var markingConfigTemplates = new ResourceDictionary()
                                         {
                                             Source = new Uri(
                                                 "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Classes\\CNC\\MarkingConfig\\Templates.xaml",
                                                 UriKind.RelativeOrAbsolute),
                                         };

            var numberingConfigTemplates = new ResourceDictionary()
                                           {
                                               Source = new Uri(
                                                   "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\Classes\\Mark\\NumberingSetup\\View\\NumberingSetupTabTemplates.xaml",
                                                   UriKind.RelativeOrAbsolute),
                                           };

            #endregion

            // The order of these Add calls decides precedence. For a key defined in several files,
            // numberingConfigTemplates, added last, wins, and comboBoxDictionary, added first,
            // loses to all the others.
            window.Resources.MergedDictionaries.Add(comboBoxDictionary);
            window.Resources.MergedDictionaries.Add(headerTemplates);
            window.Resources.MergedDictionaries.Add(smartAssembliesTemplates);
            window.Resources.MergedDictionaries.Add(smartAssembliesConfigTemplates);
            window.Resources.MergedDictionaries.Add(configTemplates);
            window.Resources.MergedDictionaries.Add(customJoins);
            window.Resources.MergedDictionaries.Add(roofTemplate);
            window.Resources.MergedDictionaries.Add(framingDimensionsTemplate);
            window.Resources.MergedDictionaries.Add(markingConfigTemplates);
            window.Resources.MergedDictionaries.Add(numberingConfigTemplates);
        }

        /// <summary>
        /// Adds only the truss member mark templates and does not merge the general set. Callers
        /// that need both call both methods.
        /// </summary>
        public static void SetTrussNumberingTemplateDictionaries(TreeConfigMainWindow window)
        {
            var trussMarkingConfigTemplates = new ResourceDictionary()
                                              {
                                                  Source = new Uri(
                                                      "pack://application:,,,/VelnoRex.Revit.FramingExtensions4D;component\\TrussRT\\TrussMemberMark\\View\\TrussMemberMarkTabTemplates.xaml",
                                                      UriKind.RelativeOrAbsolute)
                                              };


            // Appended after anything already merged, so if the general set was added first, keys
            // defined here override matching keys from it.
            window.Resources.MergedDictionaries.Add(trussMarkingConfigTemplates);
        }
    }
}
