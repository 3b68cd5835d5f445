/*
 * Drives the auction search and the price comparison through the main form and checks what the
 * modal result lists show. Each filter is set in the form's controls, then SUCHEN is pressed.
 * Auktionssuche reads the item numbers while the list is open, because KlickenMitDialog closes it
 * right after. Taps on grid cells are checked through the URLs that Browser records. One test
 * checks that errors end in the message panel instead of a list.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Renlanex.Tests.Oberflaeche;

namespace Renlanex.Tests
{
	public class SucheTests
	{
		/// <summary>
		/// Presses SUCHEN and returns the item numbers that the auction list shows.
		/// </summary>
		private static string[] Auktionssuche(FormRenlaNex frm)
		{
			// Stays null if the list is never shown, but KlickenMitDialog then fails its own
			// Assert.True before the null is returned.
			string[] Nummern = null;
			KlickenMitDialog(frm, "btnSuchenAuktion", "frmAuktionsListe", liste =>
				Nummern = Feld<DataTable>(liste, "dtblAuktion").Rows.Cast<DataRow>().Select(r => r["ARTIKELNUMMER"].ToString()).ToArray());
			return Nummern;
		}

		[Fact]
		public void Auktionssuche_ListetPassendeArtikelMitDenFilternDerAnfrage()
		{
			MitHauptform(frm =>
			{
				Feld<TextBox>(frm, "txtbxSuchwort").Text = "notebook";
				KlickenMitDialog(frm, "btnSuchenAuktion", "frmAuktionsListe", liste =>
				{
					DataRow[] Zeilen = Feld<DataTable>(liste, "dtblAuktion").Rows.Cast<DataRow>().ToArray();
					// With only the word "notebook", two items match; the steps below narrow this
					// down.
					Assert.Equal(new[] { "1001", "1002" }, Zeilen.Select(r => r["ARTIKELNUMMER"].ToString()));
					Assert.Equal("Bild", Zeilen[0]["BILD"]);
					Assert.Equal("Notebook ThinkPad gebraucht", Zeilen[0]["BESCHREIBUNG"]);
					Assert.Equal("5", Zeilen[0]["GEBOTE"]);
					// This is the link as the table holds it; the tap test shows that the browser
					// gets it wrapped in a tracker URL.
					Assert.Equal("http://127.0.0.1:8719/haus/1/artikel?nr=1001&ansicht=pda", Zeilen[0]["LINK"]);
				});
				// A maximum price of 300 leaves out 1002.
				Feld<TextBox>(frm, "txtbxPreisBis").Text = "300";
				Assert.Equal(new[] { "1001" }, Auktionssuche(frm));
				// The price box is cleared first, so that only the buy type filters; index 2 is
				// "Nur Sofort-Kaufen", which leaves 1002.
				Feld<TextBox>(frm, "txtbxPreisBis").Text = "";
				Feld<ComboBox>(frm, "cmbxKaufart").SelectedIndex = 2;
				Assert.Equal(new[] { "1002" }, Auktionssuche(frm));
				// Once the list is closed, the search tabs are visible again.
				Assert.True(Feld<TabControl>(frm, "tbcntrlSuche").Visible);
			});
		}

		[Fact]
		public void Kategorie_AusDemBaumWirdMitDerNaechstenSucheGesendet_OhneAuswahlAlle()
		{
			MitHauptform(frm =>
			{
				// Closing the tree without a choice shows no message and keeps "Alle Kategorien".
				KlickenMitDialog(frm, "btnKategorie", "frmKategorie", dlg => { });
				Assert.False(Feld<Panel>(frm, "pnlMeldung").Visible);
				Assert.Equal("Alle Kategorien", Feld<Button>(frm, "btnKategorie").Text);
				KlickenMitDialog(frm, "btnKategorie", "frmKategorie", dlg =>
				{
					TreeView baum = Feld<TreeView>(dlg, "trvwKategorie");
					// Single searches only the direct children, so the path is walked one level at
					// a time; the button then shows the text of the last node.
					baum.SelectedNode = baum.Nodes.Cast<TreeNode>().Single(n => n.Text == "Computer");
					baum.SelectedNode = baum.SelectedNode.Nodes.Cast<TreeNode>().Single(n => n.Text == "Notebooks");
					baum.SelectedNode = baum.SelectedNode.Nodes.Cast<TreeNode>().Single(n => n.Text == "Gebraucht");
				});
				Assert.Equal("Gebraucht", Feld<Button>(frm, "btnKategorie").Text);
				Feld<TextBox>(frm, "txtbxSuchwort").Text = "notebook";
				// With "Gebraucht" sent, only 1001 is left of the two notebook hits.
				Assert.Equal(new[] { "1001" }, Auktionssuche(frm));
			});
		}

		[Fact]
		public void Antippen_VonBildUndBeschreibungOeffnetDieUrlImBrowser()
		{
			MitHauptform(frm =>
			{
				Feld<TextBox>(frm, "txtbxSuchwort").Text = "notebook";
				// Browser collects the URLs that are opened while the whole dialog runs, including
				// both taps.
				string[] Urls = Browser(() => KlickenMitDialog(frm, "btnSuchenAuktion", "frmAuktionsListe", liste =>
				{
					// Row 0, column 2 opens the small preview of 1001; row 1, column 1 opens the
					// tracker-wrapped link of 1002.
					Antippen(liste, 0, 2);
					Antippen(liste, 1, 1);
				}));
				Assert.Equal(new[] {
					"http://127.0.0.1:8719/vorschau?artikel=1001&groesse=klein",
					"http://127.0.0.1:8719/tracker?ziel=http://127.0.0.1:8719/haus/1/artikel?nr=1002&ansicht=pda" }, Urls);
			});
		}

		[Fact]
		public void Preisvergleich_FuelltListeDesLandesMitEuroPreisUndUmgeschriebenemLink()
		{
			MitHauptform(frm =>
			{
				Feld<TextBox>(frm, "txtbxSuchwort").Text = "notebook";
				// Switching to the price-comparison tab copies the search word into that tab's own
				// box.
				Feld<TabControl>(frm, "tbcntrlSuche").SelectedIndex = 1;
				Assert.Equal("notebook", Feld<TextBox>(frm, "txtbxPVSuchwort").Text);
				Feld<TextBox>(frm, "txtbxPVPreisMax").Text = "800";
				string[] Urls = Browser(() => KlickenMitDialog(frm, "btnPVSuchenPreisvergleich", "frmPreisvergleichsliste", liste =>
				{
					DataRow Zeile = Feld<DataTable>(liste, "dtblPreisvergleich").Rows.Cast<DataRow>().Single();
					Assert.Equal("Notebook Latitude 5440", Zeile["BESCHREIBUNG"]);
					// The price is shown with a comma before the cents and a euro sign.
					Assert.Equal("749,90 €", Zeile["PREIS"]);
					Antippen(liste, 0, 1);
				}));
				// Tapping the description opens a product URL built from the offer's ID, not a
				// stored link.
				Assert.Equal(new[] { "http://127.0.0.1:8719/showprodukt_pocketpc.asp?id=502" }, Urls);
				// Index 1 is "Österreich"; the same word then gives another single result.
				Feld<ComboBox>(frm, "cmbxPVLand").SelectedIndex = 1;
				KlickenMitDialog(frm, "btnPVSuchenPreisvergleich", "frmPreisvergleichsliste", liste =>
					Assert.Equal("Notebook IdeaPad 5", Feld<DataTable>(liste, "dtblPreisvergleich").Rows.Cast<DataRow>().Single()["BESCHREIBUNG"]));
			});
		}

		[Fact]
		public void Fehler_TextDesServersOderKeinServerEndenImFehlerfeld()
		{
			MitHauptform(frm =>
			{
				Feld<TextBox>(frm, "txtbxSuchwort").Text = "notebook";
				// A price that is not a whole number makes the search fail, and the error text,
				// which names the parameter, ends up in the message box.
				Feld<TextBox>(frm, "txtbxPreisMin").Text = "x";
				Klicken(frm, "btnSuchenAuktion");
				Assert.True(Feld<Panel>(frm, "pnlMeldung").Visible);
				Assert.Equal("Auktionssuche abgebrochen wegen Webabfrage nicht möglich (Preis ist keine ganze Zahl: prmin=x)", Feld<TextBox>(frm, "txtbxMeldung").Text);
				// btnMeldungEnde hides the message and brings back the tabs.
				Klicken(frm, "btnMeldungEnde");
				Assert.True(Feld<TabControl>(frm, "tbcntrlSuche").Visible);

				Feld<TextBox>(frm, "txtbxPreisMin").Text = "";
				// The current house's search URL is pointed where no server answers, so the
				// request itself fails; because Ende is not pressed, the tabs stay hidden.
				Feld<CRecAuktionsHaus>(frm, "AktAuktionsHaus").URLSuchanfrage = "http://127.0.0.1:1/suche?";
				Klicken(frm, "btnSuchenAuktion");
				Assert.StartsWith("Auktionssuche abgebrochen wegen Webabfrage nicht möglich (", Feld<TextBox>(frm, "txtbxMeldung").Text);
				Assert.False(Feld<TabControl>(frm, "tbcntrlSuche").Visible);
			});
		}

		[Fact]
		public void Suchregeln_GenauesWortGegenPraefix_UndRegionsIdAusDenKlammern()
		{
			MitHauptform(frm =>
			{
				Feld<TextBox>(frm, "txtbxSuchwort").Text = "rot auto";
				// By default "rot auto" matches 1005, but with exact-word search it matches
				// nothing.
				Assert.Equal(new[] { "1005" }, Auktionssuche(frm));
				Feld<CheckBox>(frm, "chckbxGenauesWortSuchen").Checked = true;
				Assert.Empty(Auktionssuche(frm));

				Feld<TextBox>(frm, "txtbxSuchwort").Text = "notebook";
				// Index 2 is "Ost [2]"; the ID in the brackets is sent, which leaves only 1002.
				Feld<ComboBox>(frm, "cmbxRegion").SelectedIndex = 2;
				Assert.Equal(new[] { "1002" }, Auktionssuche(frm));
			});
		}
	}
}
