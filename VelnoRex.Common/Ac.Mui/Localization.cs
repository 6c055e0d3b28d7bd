using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Ac.Mui
{
    /// <summary>
    /// Localized text: each assembly embeds one string table (AssemblyName.Strings). A key missing from the
    /// table gives the default value, and a missing default gives the key itself.
    /// </summary>
    public static class Localization
    {
        private static readonly ConcurrentDictionary<Assembly, ResourceManager> Tables = new ConcurrentDictionary<Assembly, ResourceManager>();

        public static string Language { get; set; } = "en";

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetString(string key) => GetString(Assembly.GetCallingAssembly(), key, (string)null);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetString(string key, string defaultValue) => GetString(Assembly.GetCallingAssembly(), key, defaultValue);

        public static string GetString(Assembly assembly, string key, string defaultValue)
        {
            string text = null;
            try
            {
                text = Tables.GetOrAdd(assembly, a => new ResourceManager(a.GetName().Name + ".Strings", a))
                    .GetString(key, CultureInfo.InvariantCulture);
            }
            catch (MissingManifestResourceException)
            {
            }
            return text ?? (string.IsNullOrEmpty(defaultValue) ? key : defaultValue);
        }

        public static string GetString(Assembly assembly, string key, object[] arguments) =>
            string.Format(GetString(assembly, key, (string)null), arguments);

        /// <summary>Sets the text of the container and each control in it whose name is a key of the caller's table.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetControlsText(Control container) => SetControlsText(Assembly.GetCallingAssembly(), container);

        private static void SetControlsText(Assembly assembly, Control control)
        {
            if (!string.IsNullOrEmpty(control.Name)) control.Text = GetString(assembly, control.Name, control.Text);
            foreach (Control child in control.Controls) SetControlsText(assembly, child);
        }
    }
}
