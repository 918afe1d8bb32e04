// Stand-in for the Arabic support package: the text in visual (reversed) order. Letter joining is
// left out, as no served package shapes Arabic and it would outgrow its caller.
using System.Linq;

namespace ArabicSupport
{
	public static class ArabicFixer
	{
		public static string Fix (string text) => new string (text.Reverse ().ToArray ());
	}
}
