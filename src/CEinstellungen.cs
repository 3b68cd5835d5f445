/*
 * Loads the program settings once, on first use of CEinstellungen, from einstellungen.txt beside
 * the executable. Selected entries are exposed as static properties. The nested reader parses
 * key|value lines up to the first line starting with END.
 */
using System;
using System.IO;
using System.Text;
using Renlanex;

namespace Renlanex
{
	public class CEinstellungen
	{
		#region		Variablen
		internal static PPCStuff.StringList Einstellungen;
		#endregion

		static CEinstellungen()
		{
			// If the file is missing or a line lacks a pipe, this static constructor throws. Every
			// later use of the class then fails with TypeInitializationException.
			Einstellungen = CEinstellungsReader.FileToArray(PPCStuff.ExecutableDirectory + @"\" + CDateinamen.Einstellungen);
		}

		public static string Programmupdate
		{ 
			get { return Einstellungen["programmupdate"]; }
		}

		public static string SuchanfrageOnline 
		{ 
			get { return Einstellungen["suchanfrage"]; }
		}

		/// <summary>
		/// A missing or non-numeric value gives 100000 ms, the web request's own default timeout.
		/// </summary>
		public static int TimeOutInternetRequest 
		{ 
			get 
			{ 
				try
				{
					return int.Parse(Einstellungen["timeoutinternetrequest"]); 
				}
				catch
				{
					return 100000; 
				}
			}
		}
		
		#region		DataReader
		#region 		CEinstellungsReader
		public class CEinstellungsReader
		{
			internal static PPCStuff.StringList FileToArray(string iFileName)
			{
				PPCStuff.StringList FSL = new PPCStuff.StringList();

				string str = null;

				System.IO.StreamReader objStreamReader = new System.IO.StreamReader(iFileName, Encoding.Default); 

				#region		try
				try
				{
					while( (str = objStreamReader.ReadLine()) != null )
					{
						if (str.StartsWith("END")) 
							break;

						string[] szTemp = str.Split('|');
 
						// Field 0 is the key the properties look up; for example,
						// "timeoutinternetrequest|30000" feeds TimeOutInternetRequest.
						FSL[szTemp[0]] = szTemp[1];
					}
				}
				#endregion		try
				finally
				{
					objStreamReader.Close();
				}

				return FSL;
			}
		}
		#endregion	 	CEinstellungsReader
		#endregion	DataReader
	}
}
