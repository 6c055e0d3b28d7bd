/*
 * Forwards string lookups and control-text setting to Ac.Mui.Localization, passing an assembly
 * along with the lookup key for each string lookup.
 */
using System.Text;

namespace VelnoRex.SmartBrowser.Mui
{
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Text;

	public static class SmartBrowserMui
	{
		/// <summary>
		/// Passes the assembly containing this class, whichever assembly calls it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)] public static string GetString(string mlCode, string defaultValue = "")
			=> Ac.Mui.Localization.GetString(Assembly.GetExecutingAssembly(), mlCode, defaultValue);

		/// <summary>
		/// Passes the caller's assembly instead; NoInlining stops inlining from changing which
		/// assembly GetCallingAssembly reports.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)] public static string GetString(string name, object[] arguments)
			=> Ac.Mui.Localization.GetString(Assembly.GetCallingAssembly(), name, arguments);

		public static void SetControlsText(System.Windows.Forms.Control container) => Ac.Mui.Localization.SetControlsText(container);
	}
}
