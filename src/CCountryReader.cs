/*
 * Loads country records from a pipe-delimited file. Reading stops at the first blank or
 * whitespace-only line, or at a line starting with END.
 */
using System;
using System.IO;
using System.Text;
using Renlanex;
using System.Collections;

namespace Renlanex
{
	public class CCountryReader
	{
		public static System.Collections.ArrayList FileToArray(string iFileName)
		{
			string str = null;
			System.Collections.ArrayList ar = new ArrayList();

			System.IO.StreamReader objStreamReader = new StreamReader(iFileName, Encoding.Default);  

			try
			{
				while( (str = objStreamReader.ReadLine()) != null )
				{
					if (str.Trim().Length == 0 || str.StartsWith("END")) 
						break;

					string[] szTemp = str.Split('|');
 
					// Field 0 is skipped, so "x|Germany|DE" gives a record named Germany with ID
					// DE.
					ar.Add(new CRecCountry(szTemp[1], szTemp[2]));
				}
			}
			finally
			{
				objStreamReader.Close();
			}

			return ar;
		}
	}
}
