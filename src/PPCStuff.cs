using System;
using System.IO;
using System.Diagnostics;

namespace Renlanex
{
	/// <summary>
	/// Helpers for the device: key/value lists, the executable's directory and the web browser.
	/// </summary>
	public class PPCStuff
	{
		/// <summary>
		/// The browser program that OpenExplorer starts, looked up on the PATH.
		/// </summary>
		private const string Browser = "iexplore.exe";

		/// <summary>
		/// The directory that holds Renlanex.exe; every data file is looked up there.
		/// </summary>
		public static string ExecutableDirectory
		{
			get { return Path.GetDirectoryName(typeof(PPCStuff).Assembly.Location); }
		}

		/// <summary>
		/// Opens the URL in the web browser.
		/// </summary>
		public static void OpenExplorer(string iURL)
		{
			Process.Start(Browser, iURL);
		}

		#region		StringList
		/// <summary>
		/// Key/value list. A key that is not there reads as null, and setting a key replaces its
		/// value.
		/// </summary>
		public class StringList : System.Collections.Specialized.NameValueCollection
		{
			public StringList() : base(StringComparer.Ordinal)
			{
			}

			/// <summary>
			/// Reads "key|value" lines, as the settings are read.
			/// </summary>
			public void LoadFromFile(string iFileName)
			{
				Add(CEinstellungen.CEinstellungsReader.FileToArray(iFileName));
			}
		}
		#endregion	StringList
	}
}
