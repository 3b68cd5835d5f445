using System;
using System.IO;
using System.Net;
using System.Collections;

namespace Renlanex
{
	/// <summary>
	/// Updates the program and its data files, and the auction houses with their regions and
	/// category files, from the update server (setting "programmupdate").
	/// </summary>
	public class CVersion
	{
		#region Variablen
		private bool _NewVersion = false;
		private bool _Aktualisierung = false;
		#endregion

		#region Properties
		/// <summary>
		/// True when a new Renlanex.exe was loaded; the program must be restarted.
		/// </summary>
		public bool NewVersion
		{
			get { return _NewVersion; }
		}
		/// <summary>
		/// True when another file of the program was loaded; the data must be read again.
		/// </summary>
		public bool Aktualisierung
		{
			get { return _Aktualisierung; }
		}
		#endregion

		#region Methoden
		/// <summary>
		/// Loads each file of version.txt whose version on the server differs from the local one.
		/// </summary>
		public void ProgrammUpdate()
		{
			foreach (string sDatei in Abgleichen(CDateinamen.Version))
			{
				if (sDatei.Equals(CDateinamen.RenlaNex))
					_NewVersion = true;
				else
					_Aktualisierung = true;
			}
		}

		/// <summary>
		/// Loads the auction houses and their regions, then each category file of
		/// categoryversion.txt whose version differs. A bad house list throws before any local
		/// file changes.
		/// </summary>
		public void AuktionUpdate()
		{
			CAuktionshausReader.WebFileToArray(CEinstellungen.Programmupdate + CDateinamen.Auctionators);
			Herunterladen(CDateinamen.Regions);
			Herunterladen(CDateinamen.Auctionators);
			Abgleichen(CDateinamen.KategorieVersion);
		}

		/// <summary>
		/// Compares the server's "file|version" list with the local one, loads each file whose
		/// version differs and then the list itself. Returns the files loaded.
		/// </summary>
		private ArrayList Abgleichen(string iVersionsDatei)
		{
			ArrayList Geladen = new ArrayList();
			PPCStuff.StringList VersionWAN = CCategoryVersionReader.ReadFromWAN(CEinstellungen.Programmupdate + iVersionsDatei);
			PPCStuff.StringList VersionPPC = CCategoryVersionReader.ReadFromPPC(Path.Combine(PPCStuff.ExecutableDirectory, iVersionsDatei));

			foreach (string sDatei in VersionWAN.AllKeys)
			{
				if (VersionWAN[sDatei] != VersionPPC[sDatei])
				{
					Herunterladen(sDatei);
					Geladen.Add(sDatei);
				}
			}
			Herunterladen(iVersionsDatei);

			return Geladen;
		}

		/// <summary>
		/// Loads one file of the update server into the executable's directory. The old file is
		/// moved aside, not overwritten, so that a running Renlanex.exe survives until the restart.
		/// </summary>
		private void Herunterladen(string iDatei)
		{
			string sZiel = Path.Combine(PPCStuff.ExecutableDirectory, iDatei);

			HttpWebRequest webrequest = (HttpWebRequest) HttpWebRequest.Create(CEinstellungen.Programmupdate + iDatei);
			webrequest.Timeout = CEinstellungen.TimeOutInternetRequest;
			webrequest.KeepAlive = false;

			WebResponse webresponse = webrequest.GetResponse();
			try
			{
				Directory.CreateDirectory(Path.GetDirectoryName(sZiel));
				using (Stream stream = webresponse.GetResponseStream())
				{
					using (FileStream objFileStream = new FileStream(sZiel + ".neu", FileMode.Create))
					{
						stream.CopyTo(objFileStream);
					}
				}
			}
			finally
			{
				webresponse.Close();
			}

			if (File.Exists(sZiel + ".alt"))
				File.Delete(sZiel + ".alt");
			if (File.Exists(sZiel))
				File.Move(sZiel, sZiel + ".alt");
			File.Move(sZiel + ".neu", sZiel);
		}
		#endregion
	}
}
