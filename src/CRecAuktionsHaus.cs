/*
 * Holds one auction house entry as parsed by CAuktionshausReader: an ID, a version, a display name
 * and URL parts. Every setter trims its value, so spaces around fields in the source file never
 * reach the stored values.
 */
using System;

namespace Renlanex
{
	public class CRecAuktionsHaus
	{
		#region Variablen
		private	string _ID;
		private	string _Version;
		private	string _Bezeichnung;
		private string _URLSuchanfrage;
		private	string _URLTracker;
		private	string _URLVorschauPre;
		private	string _URLVorschauPost;
		#endregion

		#region Properties
		public string ID
		{
			get { return _ID; }
			// Trim is called on value, so passing null to this or any other setter throws
			// NullReferenceException.
			set { _ID		= value.Trim(); }
		}
		public string Version
		{
			get { return _Version; }
			set { _Version		= value.Trim(); }
		}
		public string Bezeichnung
		{
			get { return _Bezeichnung; }
			set { _Bezeichnung	= value.Trim(); }
		}
		public string URLSuchanfrage
		{
			get { return _URLSuchanfrage; }
			set { _URLSuchanfrage = value.Trim(); }
		}
		public string URLTracker
		{
			get { return _URLTracker; }
			set 
			{ 
				_URLTracker	= value.Trim();
				// The empty check runs after trimming, so a tracker field of only spaces also gets
				// the fixed default URL.
				if(_URLTracker.Length == 0)
					_URLTracker = "http://www.tracker.example/cgi-bin/e/tracker.pl?";
			}
		}
		public string URLVorschauPre
		{
			get { return _URLVorschauPre; }
			set { _URLVorschauPre = value.Trim(); }
		}
		public string URLVorschauPost
		{
			get { return _URLVorschauPost; }
			set { _URLVorschauPost = value.Trim(); }
		}
		#endregion

		/// <summary>
		/// Returning the display name lets list controls that show items through ToString list the
		/// auction house by name.
		/// </summary>
		public override string ToString()
		{
			return Bezeichnung;
		}

		#region Methoden
		#region Konstruktoren / Destruktoren
		#region		Overloaded Constructor C2				
		public CRecAuktionsHaus(string iID, string iVersion, string iBezeichnung, string iURLSuchanfrage, string iURLTracker, string iURLVorschauPre, string iURLVorschauPost)
		{
			ID					 = iID;
			Version				 = iVersion;
			Bezeichnung			 = iBezeichnung;
			URLSuchanfrage		 = iURLSuchanfrage;
			URLTracker			 = iURLTracker;
			URLVorschauPre		 = iURLVorschauPre;
			URLVorschauPost		 = iURLVorschauPost;
		}
		#endregion Overloaded Constructor C2
		#endregion Konstruktoren / Destruktoren
		#endregion Methoden

	}
}
