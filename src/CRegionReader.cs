/*
 * Finds the region list for one ID in a pipe-delimited file, where each line starts with an ID
 * followed by region names.
 */
using System;
using System.IO;
using System.Text;
using Renlanex;
using System.Collections;

namespace Renlanex
{
	public class CRegionReader
	{
		public static System.Collections.ArrayList FileToArray(string iFileName, string iID)
		{
			string str = null;
			System.Collections.ArrayList ar = new ArrayList();

			System.IO.StreamReader objStreamReader = new StreamReader(iFileName, Encoding.Default); 

			try
			{
				while( (str = objStreamReader.ReadLine()) != null )
				{
					string[] szTemp = str.Split('|');

					// Only the first line whose ID matches exactly and case-sensitively is used.
					// Empty fields are skipped, so "DE|Bayern||Berlin|" yields Bayern and Berlin.
					// If no line matches, the method returns null.
					if (szTemp[0].Equals(iID))
					{
						for (int i = 1; i < szTemp.Length; ++i)
							if (szTemp[i].Length > 0)
								ar.Add(szTemp[i]);

						return ar;
					}
				}
				return null;
			}
			finally
			{
				objStreamReader.Close();
			}
		}
	}
}
