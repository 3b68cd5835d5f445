using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.IO;
using Microsoft.Win32;

namespace Renlanex
{
	/// <summary>
	/// Zusammenfassung für Kategorie.
	/// </summary>
	public class FormKategorie : System.Windows.Forms.Form
	{
		private const int FieldCountKnoten = 3;

		private System.Windows.Forms.Button btnEnde;
		internal System.Windows.Forms.TreeView trvwKategorie;

		private CRecAuktionsHaus _AktAuktionsHaus;

		// Under Mono the tree forgets its SelectedNode when the dialog closes, so the node chosen
		// last is kept here.
		private TreeNode _AuswahlKnoten;

		public FormKategorie()
		{

			//
			// WICHTIG MIT CF!!!!!!!!!!!!!!!!!!!!!
			//
			InitializeComponent();

            // Sprachen zuordnen
            Sprachen();
        }

        private void Sprachen()
        {
            // Sprachen zuordnen -> Fehlermeldung bei Sprachzuordnung?!
            // btnEnde
            btnEnde.Text = CLangTexte.GetString("lblEnde");
            // Form-Text
            this.Text = CLangTexte.GetString("lblKategorieauswahl");
        }

        /// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.trvwKategorie = new System.Windows.Forms.TreeView();
			this.btnEnde = new System.Windows.Forms.Button();
			this.trvwKategorie.ImageIndex = -1;
			this.trvwKategorie.SelectedImageIndex = -1;
			this.trvwKategorie.Size = new System.Drawing.Size(240, 272);
			this.trvwKategorie.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvwKategorie_AfterSelect);
			// 
			// btnEnde
			// 
			this.btnEnde.Location = new System.Drawing.Point(162, 274);
			this.btnEnde.Click += new System.EventHandler(this.btnEnde_Click);
			// 
			// Kategorie
			// 
			this.ClientSize = new System.Drawing.Size(234, 295);
			this.Controls.Add(this.btnEnde);
			this.Controls.Add(this.trvwKategorie);
			
			this.MinimizeBox = false;
			this.Text = "Kategorieauswahl";
			this.GotFocus += new System.EventHandler(this.FormKategorie_GotFocus);

		}

		private void trvwKategorie_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			try
			{	// Gibts irgendwelche Unterknoten?
				TreeNode aktTreeNode = trvwKategorie.SelectedNode;
				_AuswahlKnoten = aktTreeNode;
				// A node that already has children is not read again, so each branch is loaded
				// from file at most once.
				if (aktTreeNode.Nodes.Count == 0)
				{	// Gibts irgendeinen Tag?
					string strTag = aktTreeNode.Tag.ToString();
					// Only tags without '|' get expanded. The root "|" and tags marked with a
					// trailing '|' count as leaves.
					if (strTag.Split( '|').Length == 1)
					{
						// Kategoriebaum parsen
						trvwKategorie.BeginUpdate();
						try
						{
							TreeNode aktKnoten = aktTreeNode;
							string strKategorieDatei = PPCStuff.ExecutableDirectory + "\\" + AktAuktionsHaus.ID + "\\" + aktKnoten.Tag + ".txt";
							// Kategorien fehlen in der Datei?
							while (!File.Exists(strKategorieDatei) && (aktKnoten.Parent != null))
							// Den nächsthöheren Knoten durchsuchen!
							{
								aktKnoten = aktKnoten.Parent;
								strKategorieDatei = PPCStuff.ExecutableDirectory + "\\" + AktAuktionsHaus.ID + "\\" + aktKnoten.Tag + ".txt";
							}

							if (File.Exists(strKategorieDatei))
							{
								// Übergeordnete Textdatei existiert --> durchlaufen
								StreamReader txtflKategorieDatei = new StreamReader(strKategorieDatei, Encoding.Default);
								try
								{
									string txtLine;
									while ((txtLine = txtflKategorieDatei.ReadLine()) != null)
									{
										string[] txtflds =  txtLine.Split('|');
										// Lines with three fields hold name, tag and parent tag.
										// Longer lines carry one leading field first, so every
										// index shifts by one. For "a|b|c" the name is field 0;
										// for "x|a|b|c" it is field 1.
										int offset = ((txtflds.Length == FieldCountKnoten) ? 0 : 1);
										// Erste Textzeile durchlaufen
										// Den aktuellen Knoten als Parent finden?
										if (strTag.Equals(txtflds[2 + offset]))
										// Diese Zeile gehört beim aktuellen Knoten unter TreeNode
										{
											TreeNode aktNewNode;
											aktTreeNode.Nodes.Add(aktNewNode = new TreeNode(txtflds[offset]));
											// Nodes from the longer line format get a trailing '|'
											// on their tag. The split check in AfterSelect then
											// sees two parts and never expands them.
											if (offset == 1) aktNewNode.Tag = txtflds[offset + 1] + '|';
											else             aktNewNode.Tag = txtflds[offset + 1];
										}
	                        
									}
								}
								finally
								{
									txtflKategorieDatei.Close();
								}
							}
							// Aktualisierte Knoten werden angezeigt.
							aktTreeNode.Expand();
						}
						finally
						{
							trvwKategorie.EndUpdate();
						}
					}
				}
			}
			catch ( Exception ex )
			{
				FormRenlaNex.FehlerMeldungAbbruch( CLangTexte.GetString( "vrgngKategorieNavigation" ), "", ex );
			}
		}

		public string AuswahlKategorie()
		{
			// Abfrage, ob Auktionshaus besetzt, ansonsten wird keine Kategorie geliefert
			if ( AktAuktionsHaus == null )
				throw new Exception();

			// 1. Aufruf, wenn noch kein Eintrag vorhanden.
			if (trvwKategorie.Nodes.Count == 0)
			{
				TreeNode aktTreeNode;
				trvwKategorie.Nodes.Add(aktTreeNode = new TreeNode(CLangTexte.GetString("btnAlleKategorien")));
				// The "all categories" node gets the tag "|". That makes AktKategorie return an
				// empty string and stops AfterSelect from loading children for it.
				aktTreeNode.Tag = "|";
		
				// Einträge für Root-Node aus Root-Datei entnehmen!!!
				StreamReader txtflInfo = new StreamReader(PPCStuff.ExecutableDirectory + "\\" + AktAuktionsHaus.ID + "\\root.txt", Encoding.Default);
				try
				{
					string txtLine;
					while ((txtLine = txtflInfo.ReadLine()) != null)
					{
						string[] txtflds =  txtLine.Split('|');
						// Jede Zeile der Root-Datei ergibt einen Knoten: Text und Tag
						trvwKategorie.Nodes.Add(aktTreeNode = new TreeNode(txtflds[0]));
						// Each root.txt line must have at least two '|' separated fields, name and
						// tag. A shorter line throws, and the half-built tree stays in place.
						aktTreeNode.Tag = txtflds[1];
					}
				}
				finally
				{
					txtflInfo.Close();
				}        
				trvwKategorie.Nodes[0].Expand();
			}
			// The text of the selected node is returned after the dialog closes. If nothing was
			// selected, the text of "all categories" is returned, as AktKategorie then gives "".
			this.ShowDialog();
	
			// Den Text im selektierten Knoten zurückliefern!
	
			return (AuswahlKnoten == null? CLangTexte.GetString("btnAlleKategorien") : AuswahlKnoten.Text);
		}

		private void FormKategorie_GotFocus(object sender, System.EventArgs e)
		{
			this.trvwKategorie.Focus();
		}

		// Property
		// AktAuktionsHaus: Liste der Kategorien ist abhängig vom aktuell gewählten Auktionshaus.
		internal CRecAuktionsHaus AktAuktionsHaus
		{
			get
			{	return this._AktAuktionsHaus;
			}
			set
			{	// Kategoriebaum ist nur zu löschen, wenn das angegebene Auktionshaus nicht dem schon aktuellen entspricht.
				// The tree is cleared only when the house ID changes, so the categories already
				// loaded are kept while the same house stays selected.
				if ((this._AktAuktionsHaus == null) || (!this._AktAuktionsHaus.ID.Equals(value.ID)))	
				{	// Kategory-Tree löschen
					trvwKategorie.Nodes.Clear();
					// neue Selektion übernehmen
					this._AktAuktionsHaus = value;
				}
			}
		}

		/// <summary>
		/// The node chosen last, or null when nothing is chosen or the tree was cleared since.
		/// </summary>
		private TreeNode AuswahlKnoten
		{
			get { return ((_AuswahlKnoten == null || _AuswahlKnoten.TreeView == null)? null : _AuswahlKnoten); }
		}

		public string AktKategorie
		{
			get
			{
				// Only the part of the tag before the first '|' is returned. With no selection the
				// result is an empty string.
				return (AuswahlKnoten == null? "" : AuswahlKnoten.Tag.ToString().Split( '|')[0]);
			}
		}

		private void btnEnde_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
