/*
 * Checks the main form right after start: its fixed texts, and the entries that the combo boxes
 * were filled with from the installed data files. Texte turns a combo box's items into strings, so
 * that a whole list can be compared in one Assert.Equal.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Renlanex.Tests.Oberflaeche;

namespace Renlanex.Tests
{
	public class StartTests
	{
		[Fact]
		public void Start_ZeigtTexteHaeuserKaufartenRegionenUndLaender()
		{
			MitHauptform(frm =>
			{
				Assert.Equal("Renlanex", frm.Text);
				Assert.Equal("Suchbegriff", Feld<Label>(frm, "lblSuchwort").Text);
				Assert.Equal("Alle Kategorien", Feld<Button>(frm, "btnKategorie").Text);
				Assert.Equal("Preisvergleich", Feld<TabPage>(frm, "tbpgPreisvergleich").Text);
				Assert.True(Feld<TabControl>(frm, "tbcntrlSuche").Visible);
				Assert.Equal(new[] { "Auktionshaus Nord", "Marktplatz Süd" }, Texte(Feld<ComboBox>(frm, "cmbxMarktPlatz")));
				Assert.Equal(new[] { "Alle Angebote", "Nur Auktionen", "Nur Sofort-Kaufen" }, Texte(Feld<ComboBox>(frm, "cmbxKaufart")));
				// Each region entry shows its ID in brackets; "Alle Regionen" carries ID 0.
				Assert.Equal(new[] { "Alle Regionen [0]", "Nord [1]", "Ost [2]" }, Texte(Feld<ComboBox>(frm, "cmbxRegion")));
				Assert.Equal(new[] { "Deutschland", "Österreich" }, Texte(Feld<ComboBox>(frm, "cmbxPVLand")));
			});
		}

		internal static string[] Texte(ComboBox iListe)
		{
			// Cast is needed because ObjectCollection is only a non-generic IEnumerable; each item
			// is compared by its ToString.
			return iListe.Items.Cast<object>().Select(o => o.ToString()).ToArray();
		}
	}
}
