/*
 * Shows a list of auctions in a DataGrid bound to a nine-column string DataTable named "AUKTION",
 * which is built in code and keyed by the hidden UI column. The constructor creates the controls,
 * then the table and grid style, then applies the language texts. The form adds no rows itself:
 * dtblAuktion is internal, so other code in the assembly fills it. A tap on a picture or
 * description cell opens a URL, built from AuktionsHaus and the row's hidden fields, through
 * PPCStuff.OpenExplorer. Clicks and focus changes re-highlight the current row.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Data;

namespace Renlanex
{
	/// <summary>
	/// Zusammenfassung für FormAuktionsliste.
	/// </summary>
	public class FormAuktionsliste : System.Windows.Forms.Form
	{
		private System.Windows.Forms.DataGrid dtgrdAuktionsliste;
		private System.Windows.Forms.Button btnEnd;

        private System.Windows.Forms.DataGridTableStyle dtgrdstylAuktionsliste;
        private System.Data.DataSet dtstAuktion;
        /// <summary>
        /// Internal, so other classes can add rows; it is also the grid's DataSource, and MouseDown
        /// indexes its Rows with the grid's hit-test row number.
        /// </summary>
        internal System.Data.DataTable dtblAuktion;
        private System.Data.DataColumn dtclmnUI;
        private System.Data.DataColumn dtclmnLink;
        private System.Data.DataColumn dtclmnPreis;
        private System.Data.DataColumn dtclmnBeschreibung;
        private System.Data.DataColumn dtclmnBild;
        private System.Data.DataColumn dtclmnSofortkauf;
        private System.Data.DataColumn dtclmnArtikelnummer;
        private System.Data.DataColumn dtclmnGebote;
        private System.Data.DataColumn dtclmnRestzeit;
        private System.Windows.Forms.DataGridTextBoxColumn dtgrdtxbxclmnUI;
        private System.Windows.Forms.DataGridTextBoxColumn dtgrdtxbxclmnLink;
        private System.Windows.Forms.DataGridTextBoxColumn dtgrdtxbxclmnPreis;
        private System.Windows.Forms.DataGridTextBoxColumn dtgrdtxbxclmnBeschreibung;
        private System.Windows.Forms.DataGridTextBoxColumn dtgrdtxbxclmnBild;
        private System.Windows.Forms.DataGridTextBoxColumn dtgrdtxbxclmnSofortKauf;
        private System.Windows.Forms.DataGridTextBoxColumn dtgrdtxbxclmnArtikelnummer;
        private System.Windows.Forms.DataGridTextBoxColumn dtgrdtxbxclmnGebote;
        private System.Windows.Forms.DataGridTextBoxColumn dtgrdtxbxclmnRestzeit;

        /// <summary>
        /// Supplies the URL prefixes and suffixes read in dtgrdAuktionsliste_MouseDown, so it must
        /// be set before the user taps a picture or description cell.
        /// </summary>
        internal CRecAuktionsHaus AuktionsHaus;

		public FormAuktionsliste()
		{
			// WICHTIG bei CF!!!!!!!!!!!!!!!!!!!!!!!!!
			InitializeComponent();
            // Must run after InitializeComponent, because it adds a table style to
            // dtgrdAuktionsliste and sets its DataSource, and that grid is only created there.
            InitializeComponentsCE();
            // Sprachen zuordnen
            Sprachen();
		}

        // Zu Erledigendes bei Formclose
		protected override void Dispose( bool disposing )
		{
			// Only the base class cleanup runs; the table and styles built in code have no extra
			// release here.
			base.Dispose( disposing );
		}

        /// <summary>
        /// Builds the table schema and a matching grid table style by hand, then binds the grid to
        /// the table.
        /// </summary>
        private void InitializeComponentsCE()
        {
            dtgrdstylAuktionsliste = new System.Windows.Forms.DataGridTableStyle();

            dtblAuktion = new System.Data.DataTable("AUKTION");
            // UI is the primary key and cannot be null. Its default is "", so a second row added
            // without a UI would clash with the first on the key.
            dtclmnUI = new System.Data.DataColumn();
            // 
            // dtclmnUI
            // 
            this.dtclmnUI.AllowDBNull = false;
            this.dtclmnUI.Caption = "";
            this.dtclmnUI.ColumnName = "UI";
            this.dtclmnUI.DataType = typeof(string);
            // Like every column here, ReadOnly means a value can be set while building a row, but
            // changing it after the row is in the table throws.
            this.dtclmnUI.ReadOnly = true;
            this.dtclmnUI.DefaultValue = "";
            
            dtclmnPreis = new System.Data.DataColumn();
            // 
            // dtclmnPREIS
            // 
            this.dtclmnPreis.AllowDBNull = true;
            // The column caption and the grid header further down read the same language key, so
            // both show the same text.
            this.dtclmnPreis.Caption = CLangTexte.GetString("clPreis");
            this.dtclmnPreis.ColumnName = "PREIS";
            this.dtclmnPreis.DataType = typeof(string);
            this.dtclmnPreis.ReadOnly = true;
            this.dtclmnPreis.DefaultValue = "";

            dtclmnLink = new System.Data.DataColumn();
            // 
            // dtclmnLINK
            // 
            this.dtclmnLink.AllowDBNull = true;
            this.dtclmnLink.Caption = "";
            this.dtclmnLink.ColumnName = "LINK";
            this.dtclmnLink.DataType = typeof(string);
            this.dtclmnLink.ReadOnly = true;
            this.dtclmnLink.DefaultValue = "";

            dtclmnBeschreibung = new System.Data.DataColumn();
            // 
            // dtclmnBESCHREIBUNG
            // 
            this.dtclmnBeschreibung.AllowDBNull = true;
            this.dtclmnBeschreibung.Caption = CLangTexte.GetString("clBeschreibung");
            this.dtclmnBeschreibung.ColumnName = "BESCHREIBUNG";
            this.dtclmnBeschreibung.DataType = typeof(string);
            this.dtclmnBeschreibung.ReadOnly = true;
            this.dtclmnBeschreibung.DefaultValue = "";

            dtclmnBild = new System.Data.DataColumn();
            // 
            // dtclmnBILD
            // 
            this.dtclmnBild.AllowDBNull = true;
            this.dtclmnBild.Caption = CLangTexte.GetString("clBild");
            this.dtclmnBild.ColumnName = "BILD";
            this.dtclmnBild.DataType = typeof(string);
            this.dtclmnBild.ReadOnly = true;
            this.dtclmnBild.DefaultValue = "";

            dtclmnSofortkauf = new System.Data.DataColumn();
            // 
            // dtclmnSOFORTKAUF
            // 
            this.dtclmnSofortkauf.AllowDBNull = true;
            this.dtclmnSofortkauf.Caption = CLangTexte.GetString("clSofortKauf");
            this.dtclmnSofortkauf.ColumnName = "SOFORTKAUF";
            this.dtclmnSofortkauf.DataType = typeof(string);
            this.dtclmnSofortkauf.ReadOnly = true;
            this.dtclmnSofortkauf.DefaultValue = "";

            dtclmnArtikelnummer = new System.Data.DataColumn();
            // 
            // dtclmnARTIKELNUMMER
            // 
            this.dtclmnArtikelnummer.AllowDBNull = true;
            this.dtclmnArtikelnummer.Caption = CLangTexte.GetString("clArtikelNr");
            this.dtclmnArtikelnummer.ColumnName = "ARTIKELNUMMER";
            this.dtclmnArtikelnummer.DataType = typeof(string);
            this.dtclmnArtikelnummer.ReadOnly = true;
            this.dtclmnArtikelnummer.DefaultValue = "";

            dtclmnGebote = new System.Data.DataColumn();
            // 
            // dtclmnGEBOTE
            // 
            this.dtclmnGebote.AllowDBNull = true;
            this.dtclmnGebote.Caption = CLangTexte.GetString("clGebote");
            this.dtclmnGebote.ColumnName = "GEBOTE";
            this.dtclmnGebote.DataType = typeof(string);
            this.dtclmnGebote.ReadOnly = true;
            this.dtclmnGebote.DefaultValue = "";

            dtclmnRestzeit = new System.Data.DataColumn();
            this.dtclmnRestzeit.AllowDBNull = true;
            this.dtclmnRestzeit.Caption = CLangTexte.GetString("clRestzeit");
            this.dtclmnRestzeit.ColumnName = "RESTZEIT";
            this.dtclmnRestzeit.DataType = typeof(string);
            this.dtclmnRestzeit.ReadOnly = true;
            this.dtclmnRestzeit.DefaultValue = "";

            // This order only fixes the table's column positions; what the grid shows, and in what
            // order, comes from the GridColumnStyles added below.
            dtblAuktion.Columns.AddRange(new System.Data.DataColumn[9] { this.dtclmnUI, this.dtclmnLink, this.dtclmnPreis, this.dtclmnBeschreibung, this.dtclmnBild, this.dtclmnSofortkauf, this.dtclmnArtikelnummer, this.dtclmnGebote, this.dtclmnRestzeit});
            // With UI as the key, rows can be looked up by UI, and adding a row whose UI is
            // already present is rejected.
            this.dtblAuktion.PrimaryKey = new System.Data.DataColumn[] { this.dtclmnUI };
            
            
            dtgrdstylAuktionsliste.MappingName = "AUKTION";

            dtgrdtxbxclmnUI = new System.Windows.Forms.DataGridTextBoxColumn();
            // 
            // dtgrdtxbxclmnUI
            // 
            this.dtgrdtxbxclmnUI.HeaderText = "UI";
            this.dtgrdtxbxclmnUI.MappingName = "UI";
            this.dtgrdtxbxclmnUI.Width = 0;

            dtgrdtxbxclmnLink = new System.Windows.Forms.DataGridTextBoxColumn();
            // 
            // dtgrdtxbxclmnLink
            // 
            this.dtgrdtxbxclmnLink.HeaderText = "LINK";
            this.dtgrdtxbxclmnLink.MappingName = "LINK";
            this.dtgrdtxbxclmnLink.Width = 0;
            
            
            dtgrdtxbxclmnPreis = new System.Windows.Forms.DataGridTextBoxColumn();
            // 
            // dtgrdtxbxclmnPreis
            // 
            this.dtgrdtxbxclmnPreis.HeaderText = CLangTexte.GetString("clPreis");
            this.dtgrdtxbxclmnPreis.MappingName = "PREIS";
            this.dtgrdtxbxclmnPreis.Width = 50;

            dtgrdtxbxclmnBeschreibung = new System.Windows.Forms.DataGridTextBoxColumn();
            // 
            // dtgrdtxbxclmnBeschreibung
            // 
            this.dtgrdtxbxclmnBeschreibung.HeaderText = CLangTexte.GetString("clBeschreibung");
            this.dtgrdtxbxclmnBeschreibung.MappingName = "BESCHREIBUNG";
            this.dtgrdtxbxclmnBeschreibung.Width = 70;

            dtgrdtxbxclmnBild = new System.Windows.Forms.DataGridTextBoxColumn();
            // 
            // dtgrdtxbxclmnBild
            // 
            this.dtgrdtxbxclmnBild.HeaderText = CLangTexte.GetString("clBild");
            this.dtgrdtxbxclmnBild.MappingName = "BILD";
            this.dtgrdtxbxclmnBild.Width = 50;

            dtgrdtxbxclmnSofortKauf = new System.Windows.Forms.DataGridTextBoxColumn();
            // 
            // dtgrdtxbxclmnSofortKauf
            // 
            this.dtgrdtxbxclmnSofortKauf.HeaderText = CLangTexte.GetString("clSofortKauf");
            this.dtgrdtxbxclmnSofortKauf.MappingName = "SOFORTKAUF";
            this.dtgrdtxbxclmnSofortKauf.Width = 50;

            dtgrdtxbxclmnArtikelnummer = new System.Windows.Forms.DataGridTextBoxColumn();
            // 
            // dtgrdtxbxclmnArtikelnummer
            // 
            this.dtgrdtxbxclmnArtikelnummer.HeaderText = CLangTexte.GetString("clArtikelNr");
            this.dtgrdtxbxclmnArtikelnummer.MappingName = "ARTIKELNUMMER";
            this.dtgrdtxbxclmnArtikelnummer.Width = 50;

            dtgrdtxbxclmnGebote = new System.Windows.Forms.DataGridTextBoxColumn();
            // 
            // dtgrdtxbxclmnGebote
            // 
            this.dtgrdtxbxclmnGebote.HeaderText = CLangTexte.GetString("clGebote");
            this.dtgrdtxbxclmnGebote.MappingName = "GEBOTE";
            this.dtgrdtxbxclmnGebote.Width = 50;

            dtgrdtxbxclmnRestzeit = new System.Windows.Forms.DataGridTextBoxColumn();
            // 
            // dtgrdtxbxclmnRestzeit
            // 
            this.dtgrdtxbxclmnRestzeit.HeaderText = CLangTexte.GetString("clRestzeit");
            this.dtgrdtxbxclmnRestzeit.MappingName = "RESTZEIT";
            this.dtgrdtxbxclmnRestzeit.Width = 50;

            // The order of these Add calls fixes the style indices that MouseDown looks up with
            // the hit column: 0 PREIS, 1 BESCHREIBUNG, 2 BILD, 3 SOFORTKAUF, 4 ARTIKELNUMMER, 5
            // GEBOTE, 6 RESTZEIT, 7 UI, 8 LINK.
            dtgrdstylAuktionsliste.GridColumnStyles.Add(dtgrdtxbxclmnPreis);
            dtgrdstylAuktionsliste.GridColumnStyles.Add(dtgrdtxbxclmnBeschreibung);
            dtgrdstylAuktionsliste.GridColumnStyles.Add(dtgrdtxbxclmnBild);
            dtgrdstylAuktionsliste.GridColumnStyles.Add(dtgrdtxbxclmnSofortKauf);
            dtgrdstylAuktionsliste.GridColumnStyles.Add(dtgrdtxbxclmnArtikelnummer);
            dtgrdstylAuktionsliste.GridColumnStyles.Add(dtgrdtxbxclmnGebote);
            dtgrdstylAuktionsliste.GridColumnStyles.Add(dtgrdtxbxclmnRestzeit);
            dtgrdstylAuktionsliste.GridColumnStyles.Add(dtgrdtxbxclmnUI);
            dtgrdstylAuktionsliste.GridColumnStyles.Add(dtgrdtxbxclmnLink);

            dtstAuktion = new System.Data.DataSet();
            dtstAuktion.DataSetName = "AUKTION";
            // All columns are strings, so the German culture only affects string comparison and
            // sorting within the set.
            dtstAuktion.Locale = new System.Globalization.CultureInfo("de-DE");
            dtstAuktion.Tables.AddRange(new System.Data.DataTable[] { this.dtblAuktion });
            
            // The style is added before DataSource is set, so the grid already uses these column
            // widths and headers when it first binds.
            dtgrdAuktionsliste.TableStyles.Add(dtgrdstylAuktionsliste);

            // The grid is bound to the table itself rather than to the DataSet, which is why the
            // style's MappingName is the table name.
            dtgrdAuktionsliste.DataSource = dtblAuktion;
            
        }

		// Windows Form-Designer generierter Code
		private void InitializeComponent() 
		{
			this.dtgrdAuktionsliste = new System.Windows.Forms.DataGrid();
            this.btnEnd = new System.Windows.Forms.Button();

            this.dtgrdAuktionsliste.Size = new System.Drawing.Size(240, 264);
            this.dtgrdAuktionsliste.Click += new System.EventHandler(this.dtgrdAuktionsliste_Click);
            this.dtgrdAuktionsliste.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dtgrdAuktionsliste_MouseDown);
            // 
            // btnEnd
            // 
            this.btnEnd.Location = new System.Drawing.Point(152, 272);
            this.btnEnd.Text = "Ende";
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            
            // 
            // FormAuktionsliste
            // 
            this.ClientSize = new System.Drawing.Size(234, 295);
            this.Controls.Add(this.btnEnd);
            this.Controls.Add(this.dtgrdAuktionsliste);
            this.MinimizeBox = false;
            this.Text = "Auktionsliste";
            this.Click += new System.EventHandler(this.dtgrdAuktionsliste_Click);
            this.GotFocus += new System.EventHandler(this.FormAuktionsliste_GotFocus);
        }

        /// <summary>
        /// Replaces the designer's fixed German texts with the texts for the current language. Both
        /// are set after InitializeComponent, because btnEnd must already exist.
        /// </summary>
        private void Sprachen()
        {
            // Sprachen zuordnen -> Fehlermeldung bei Sprachzuordnung?!
            // Form-Text
            this.Text = CLangTexte.GetString("lblAuktionsliste");
            // btnEnde
            btnEnd.Text = CLangTexte.GetString("lblEnde");
            
        }
        
        /// <summary>
        /// Den Button "Ende" gedrückt? Die Form wird geschlossen.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEnd_Click(object sender, System.EventArgs e)
        {
            // Closing the form is the only action of the end button.
            this.Close();
        }

        /// <summary>
        /// Wired both to the grid and to the form's own Click, so a tap on either one re-highlights
        /// the current row.
        /// </summary>
        private void dtgrdAuktionsliste_Click(object sender, System.EventArgs e)
        {
            this.SelectedRowAktualisieren();
		}

        private void SelectedRowAktualisieren()
        {
            // Select highlights the whole row of the current cell. The count check skips this when
            // the table is empty, because there is no row number to select.
            if (dtblAuktion.Rows.Count != 0) dtgrdAuktionsliste.Select(dtgrdAuktionsliste.CurrentCell.RowNumber);
        }

        /// <summary>
        /// Re-highlights the current row when the form gets focus back, for example after the
        /// browser opened from MouseDown.
        /// </summary>
        private void FormAuktionsliste_GotFocus(object sender, System.EventArgs e)
        {
            this.SelectedRowAktualisieren();
        }

        private void dtgrdAuktionsliste_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // With no rows, the hit-test row number could not index dtblAuktion.Rows, so the
            // handler stops here.
            if (dtblAuktion.Rows.Count == 0) return;
            DataGrid.HitTestInfo myHitTest;
            myHitTest = dtgrdAuktionsliste.HitTest(e.X, e.Y);
            // Taps on headers, the caption or empty grid area are ignored; only cell taps
            // continue.
            if (myHitTest.Type != System.Windows.Forms.DataGrid.HitTestType.Cell) return;

            // The hit column is an index into the style list built in InitializeComponentsCE.
            // Example: a tap in the third visible column gives Column 2, which maps to "BILD".
            string strColumnStyle = dtgrdstylAuktionsliste.GridColumnStyles[myHitTest.Column].MappingName;
            if (myHitTest.Type == System.Windows.Forms.DataGrid.HitTestType.Cell)
            {
                if (strColumnStyle.Equals("BILD"))
                {
                    // The preview opens only when the cell text is exactly "Bild". Its URL is
                    // URLVorschauPre, then the row's ARTIKELNUMMER, then URLVorschauPost. The grid
                    // row index is used directly as the index into dtblAuktion.Rows.
                    if (dtblAuktion.Rows[myHitTest.Row]["BILD"].ToString().Equals("Bild"))
                    // Bild zum Anschauen? Dann Pfad zum Bild von Ebay holen.
                    PPCStuff.OpenExplorer(AuktionsHaus.URLVorschauPre + dtblAuktion.Rows[myHitTest.Row]["ARTIKELNUMMER"].ToString() + AuktionsHaus.URLVorschauPost);
                }
                else if (strColumnStyle.Equals("BESCHREIBUNG"))
                    // Antwort-URL bzw. Auktions-URL holen
                    PPCStuff.OpenExplorer(AuktionsHaus.URLTracker + dtblAuktion.Rows[myHitTest.Row]["LINK"].ToString());
            }
            // Runs after every cell tap, whether or not a URL was opened, and puts the form back
            // in front.
            this.BringToFront();
            
        }
  
	}
}
