/*
 * Presses the two update buttons on the third tab and checks that the downloaded files change what
 * the form offers. Each test runs inside a DatenSicherung. It deletes the downloaded files and the
 * .alt and .neu files and writes back the original .txt files, so the other tests still see the
 * start data.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Renlanex.Tests.Oberflaeche;
using static Renlanex.Tests.StartTests;

namespace Renlanex.Tests
{
	public class UpdateTests
	{
		[Fact]
		public void Programmupdate_LaedtGeaenderteDatenUndMeldetDannKeinUpdate()
		{
			using (new DatenSicherung())
			{
				MitHauptform(frm =>
				{
					Feld<TabControl>(frm, "tbcntrlSuche").SelectedIndex = 2;
					// The first press loads the changed files and rereads the data without a
					// message, which adds "Schweiz".
					Klicken(frm, "btnProgrammversion");
					Assert.False(Feld<Panel>(frm, "pnlMeldung").Visible);
					Assert.Equal(new[] { "Deutschland", "Österreich", "Schweiz" }, Texte(Feld<ComboBox>(frm, "cmbxPVLand")));

					// The version list was loaded as well, so this time no version differs.
					Klicken(frm, "btnProgrammversion");
					Assert.True(Feld<Panel>(frm, "pnlMeldung").Visible);
					Assert.Equal("Kein Update vorhanden. ", Feld<TextBox>(frm, "txtbxMeldung").Text);
				});
			}
		}

		[Fact]
		public void AuktionshausUpdate_BringtNeuesHausMitRegionenUndKategorien()
		{
			using (new DatenSicherung())
			{
				MitHauptform(frm =>
				{
					Feld<TabControl>(frm, "tbcntrlSuche").SelectedIndex = 2;
					Klicken(frm, "btnAuktionhausversion");
					ComboBox cmbxMarktPlatz = Feld<ComboBox>(frm, "cmbxMarktPlatz");
					Assert.Equal(new[] { "Auktionshaus Nord", "Marktplatz Süd", "Börse West" }, Texte(cmbxMarktPlatz));
					// Choosing the new house fills the regions and categories from its newly
					// loaded files.
					cmbxMarktPlatz.SelectedIndex = 2;
					Feld<TabControl>(frm, "tbcntrlSuche").SelectedIndex = 0;
					Assert.Equal(new[] { "Alle Regionen [0]", "Küste [5]", "Berge [6]" }, Texte(Feld<ComboBox>(frm, "cmbxRegion")));
					KlickenMitDialog(frm, "btnKategorie", "frmKategorie", dlg =>
					{
						TreeView baum = Feld<TreeView>(dlg, "trvwKategorie");
						baum.SelectedNode = baum.Nodes[1];
						Assert.Equal("Sammeln", baum.Nodes[1].Text);
						Assert.Equal(new[] { "Briefmarken", "Münzen" }, baum.Nodes[1].Nodes.Cast<TreeNode>().Select(n => n.Text));
					});
				});
			}
		}

		[Fact]
		public void Updates_OhneServer_ZeigenFehlermeldungUndEndeKehrtZuruek()
		{
			using (new DatenSicherung())
			{
				MitHauptform(frm =>
				{
					Feld<TabControl>(frm, "tbcntrlSuche").SelectedIndex = 2;
					string sServer = CEinstellungen.Programmupdate;
					// The setting is changed through the private static list. The finally block
					// puts it back, because otherwise it would stay changed for later tests.
					Feld<PPCStuff.StringList>(typeof(CEinstellungen), "Einstellungen")["programmupdate"] = "http://127.0.0.1:1/update/";
					try
					{
						foreach (string[] Fall in new[] { new[] { "btnProgrammversion", "Programmupdate" }, new[] { "btnAuktionhausversion", "Update der Auktionshäuser" } })
						{
							Klicken(frm, Fall[0]);
							Assert.True(Feld<Panel>(frm, "pnlMeldung").Visible);
							// Each failure message begins with the name of the update, followed by
							// the error in brackets.
							Assert.StartsWith(Fall[1] + " (", Feld<TextBox>(frm, "txtbxMeldung").Text);
							Klicken(frm, "btnMeldungEnde");
							Assert.True(Feld<TabControl>(frm, "tbcntrlSuche").Visible);
						}
					}
					finally
					{
						Feld<PPCStuff.StringList>(typeof(CEinstellungen), "Einstellungen")["programmupdate"] = sServer;
					}
				});
			}
		}
	}
}
