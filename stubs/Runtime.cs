// Stand-ins for the two runtime helpers that the scripts import from Boo.Lang and UnityScript.Lang, which
// no registry serves: only the members that the scripts call.
using System;
using System.Globalization;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string left, object right)
		{
			return left + Convert.ToString(right, CultureInfo.InvariantCulture);
		}
	}
}

namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		// '.' is the decimal point whatever the machine's culture.
		public static float parseFloat(string text)
		{
			return float.Parse(text, CultureInfo.InvariantCulture);
		}
	}
}
