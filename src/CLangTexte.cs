/*
 * Provides UI texts by name from langtexte.txt beside the executable. The texts are loaded once,
 * by the static constructor, before the first GetString call.
 */
namespace Renlanex
{
	/// <summary>
	/// Summary description for CLangTexte.
	/// </summary>
	///
	public class CLangTexte
	{
		#region Variablen
		private static PPCStuff.StringList FSL;
		#endregion
		static CLangTexte()
		{
			FSL = new PPCStuff.StringList();
			FSL.LoadFromFile(PPCStuff.ExecutableDirectory + @"\" + CDateinamen.Langtexte);
		}

		public static string GetString(string iName)
		{
			return FSL[iName];
		}
	}
}
