/*
 * Declares an empty public class in the same namespace, with no members.
 */
namespace VelnoRex.SmartBrowser.Mui
{
	using System.CodeDom.Compiler;


	using System.Runtime.CompilerServices;

	public class SmartBrowserMuiHack
	{
	}
}
