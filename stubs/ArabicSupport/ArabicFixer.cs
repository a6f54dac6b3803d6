// Stand-in for the ArabicSupport plugin's ArabicFixer (reshapes Arabic text for display): there is no display to
// shape for here, so the text comes back as given.
namespace ArabicSupport
{
	public static class ArabicFixer
	{
		public static string Fix(string str) => str;
	}
}
