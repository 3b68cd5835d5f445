/*
 * A country's name and ID as built by CCountryReader. ToString returns the name, so list controls
 * display it.
 */
namespace Renlanex
{
	public class CRecCountry
	{
		public string Bezeichnung;
		public string ID;

		public override string ToString()
		{
			return Bezeichnung;
		}

		public CRecCountry(string iBezeichnung, string iID)
		{
			Bezeichnung	= iBezeichnung;
			ID			= iID;
		}
	}
}
