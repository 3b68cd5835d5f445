/*
 * Turns a pipe-delimited list of auction house records into an ArrayList of CRecAuktionsHaus, read
 * either from a local file or over HTTP. Both methods parse the same way. They read line by line
 * in the system's default ANSI encoding and stop at the first line starting with "END" or at the
 * end of the stream. Each line's first seven fields go to the constructor in order.
 */
using System;
using System.IO;
using System.Text;
using System.Net;
using System.Collections;

namespace Renlanex
{
	/// <summary>
	/// Summary description for CAuktionshausReader.
	/// </summary>
	public class CAuktionshausReader
	{
		public static System.Collections.ArrayList FileToArray(string iFileName)
		{
			System.Collections.ArrayList ar = new ArrayList();

			string str = null;

			System.IO.StreamReader objStreamReader = new StreamReader(iFileName, Encoding.Default);  

			try
			{
				while( (str = objStreamReader.ReadLine()) != null )
				{
					// This is a case-sensitive prefix test, so a line such as "ENDE" also ends the
					// list.
					if (str.StartsWith("END")) 
						break;

					string[] szTemp = str.Split('|');
 
					// Fields past the seventh are ignored. A line with fewer than seven fields
					// throws IndexOutOfRangeException, after the finally block has closed the
					// reader.
					ar.Add(new CRecAuktionsHaus(szTemp[0], szTemp[1], szTemp[2], szTemp[3], szTemp[4], szTemp[5], szTemp[6]));
				}
			}
			finally
			{
				objStreamReader.Close();
			}

			return ar;
		}
		public static System.Collections.ArrayList WebFileToArray(string iFileName)
		{
			System.Collections.ArrayList ar = new ArrayList();

			Encoding encoding = Encoding.Default;

			HttpWebRequest webrequest = (HttpWebRequest) HttpWebRequest.Create(iFileName);
			webrequest.Timeout = CEinstellungen.TimeOutInternetRequest;
			webrequest.KeepAlive = false;
			

			// GetResponse sits outside the try, so if it throws there is no response to close and
			// the exception goes straight to the caller.
			WebResponse webresponse = webrequest.GetResponse();
			try
			{
				using (Stream stream = webresponse.GetResponseStream())
				{
					using(StreamReader objStreamReader = new StreamReader(stream, encoding))  
					{
						string str = null;

						while( (str = objStreamReader.ReadLine()) != null )
						{
							if (str.StartsWith("END")) 
								break;

							string[] szTemp = str.Split('|');

							ar.Add(new CRecAuktionsHaus(szTemp[0], szTemp[1], szTemp[2], szTemp[3], szTemp[4], szTemp[5], szTemp[6]));
						}
					}
				}
			}
			finally
			{
				webresponse.Close ();
			}


			return ar;
		}
	}
}
