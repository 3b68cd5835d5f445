/*
 * Reads key|value lines into a PPCStuff.StringList, either from a local file (ReadFromPPC) or over
 * HTTP with the configured timeout (ReadFromWAN). Neither method looks for an END marker. Every
 * line up to the end of the stream is stored, with field 0 as the key and field 1 as the value;
 * extra fields are ignored.
 */
using System;
using System.IO;
using System.Text;
using System.Net;
using Renlanex;

namespace Renlanex
{
	/// <summary>
	/// Summary description for CCategoryVersionReader.
	/// </summary>
	public class CCategoryVersionReader
	{
		public CCategoryVersionReader()
		{
		}

		/// <remarks>
		/// Hier wird eine bestimmte Konfigurationsdatei ausgelesen
		/// </remarks>
		public static PPCStuff.StringList ReadFromPPC(string iFileName) 
		{
			PPCStuff.StringList FSL = new PPCStuff.StringList();

			try
			{
				using(StreamReader objStreamReader = new StreamReader(iFileName, Encoding.Default))  
				{
					string str;

					while( (str = objStreamReader.ReadLine()) != null )
					{
						string[] szTemp = str.Split('|');
 
						FSL[szTemp[0]] = szTemp[1];
					}
				}
			}
			catch{}

			return FSL;
		}
		/// <remarks>
		/// Hier wird eine bestimmte Konfigurationsdatei ausgelesen
		/// </remarks>
		public static PPCStuff.StringList ReadFromWAN(string iFileName) 
		{
			PPCStuff.StringList FSL = new PPCStuff.StringList();

			Encoding encoding = Encoding.Default;

			HttpWebRequest webrequest = (HttpWebRequest) HttpWebRequest.Create(iFileName);
			webrequest.Timeout = CEinstellungen.TimeOutInternetRequest;
			webrequest.KeepAlive = false;

			// Unlike ReadFromPPC, request, timeout and parse failures here all reach the caller.
			WebResponse webresponse = webrequest.GetResponse();
			try
			{
				using (Stream stream = webresponse.GetResponseStream())
				{
					using(StreamReader objStreamReader = new StreamReader(stream, encoding))  
					{
						string str;

						while( (str = objStreamReader.ReadLine()) != null )
						{
							string[] szTemp = str.Split('|');
 
							FSL[szTemp[0]] = szTemp[1];
						}
					}
				}
			}
			finally
			{
				webresponse.Close ();
			}


			return FSL;
		}
	}
}
