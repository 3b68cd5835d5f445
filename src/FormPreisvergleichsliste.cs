/*
 * Shows a price comparison table in a DataGrid and opens an offer's link when its description cell
 * is clicked. The constructor runs three steps in order. First the designer code creates the grid
 * and the button. Then the DataTable and the grid's table style are built, and finally all texts
 * are replaced with language strings from CLangTexte. Clicks and regained focus re-select the
 * current row, and MouseDown finds the description column by mapping the clicked column through
 * the table style.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace Renlanex
{
	#region Class FormPreisvergleichsliste (Declaration)
	/// <summary>
	/// Summary description for FormPreisvergleichsliste.
	/// </summary>
	public class FormPreisvergleichsliste : System.Windows.Forms.Form
	{
		#region Variablen
		private Button btnEnd;
		private DataGrid dtgrdPreisvergleichsliste;
		private DataGridTableStyle dtgrdstylPreisvergleichsliste;

		private System.Data.DataSet dtstPreisvergleich;
		/// <summary>
		/// Internal, so code elsewhere in the assembly can add rows; no row is added in this form.
		/// The grid is bound to this table, so added rows appear in it.
		/// </summary>
		internal System.Data.DataTable dtblPreisvergleich;

		private System.Data.DataColumn dtclmnUI;
		private System.Data.DataColumn dtclmnPreis;
		private System.Data.DataColumn dtclmnBeschreibung;
		private System.Data.DataColumn dtclmnVersandkosten;
		private System.Data.DataColumn dtclmnAngebotVom;
		private System.Data.DataColumn dtclmnShop;
		private System.Data.DataColumn dtclmnLink;

		private System.Windows.Forms.DataGridTextBoxColumn dtgrdtxbxclmnUI;
		private System.Windows.Forms.DataGridTextBoxColumn dtgrdtxbxclmnPreis;
		private System.Windows.Forms.DataGridTextBoxColumn dtgrdtxbxclmnBeschreibung;
		private System.Windows.Forms.DataGridTextBoxColumn dtgrdtxbxclmnVersandkosten;
		private System.Windows.Forms.DataGridTextBoxColumn dtgrdtxbxclmnAngebotVom;
		private System.Windows.Forms.DataGridTextBoxColumn dtgrdtxbxclmnShop;
		private System.Windows.Forms.DataGridTextBoxColumn dtgrdtxbxclmnLink;
		#endregion

		public FormPreisvergleichsliste()
		{
			InitializeComponent();

			// Must run after InitializeComponent, because it binds the table to
			// dtgrdPreisvergleichsliste, which only exists once the designer code has created it.
			InitializeComponentsCE();
			// Replaces the designer's fixed texts, such as the button's "Ende", with strings
			// looked up in CLangTexte.
			Sprachen();
		}
		private void Sprachen() {
			this.Text = CLangTexte.GetString("lblPreisvergleichsliste");
			btnEnd.Text = CLangTexte.GetString("lblEnde");
		}
		/// <summary>
		/// Builds the data model and display style by hand. There are seven string columns, each
		/// read-only with an empty-string default, keyed on the hidden UI column.
		/// </summary>
		private void InitializeComponentsCE()
		{
			this.dtgrdstylPreisvergleichsliste = new System.Windows.Forms.DataGridTableStyle();

			this.dtblPreisvergleich = new System.Data.DataTable("PREISVERGLEICH");

			this.dtclmnUI = new System.Data.DataColumn();
			// UI becomes the primary key, so it must be non-null and unique. Because of the empty
			// default, a second row added without a UI value would throw ConstraintException.
			this.dtclmnUI.AllowDBNull = false;
			this.dtclmnUI.Caption = "";
			this.dtclmnUI.ColumnName = "UI";
			this.dtclmnUI.DataType = typeof(string);
			// ReadOnly lets a value be set when the row is added but rejects later changes to it.
			this.dtclmnUI.ReadOnly = true;
			this.dtclmnUI.DefaultValue = "";

			this.dtclmnPreis = new System.Data.DataColumn();
			this.dtclmnPreis.AllowDBNull = true;
			this.dtclmnPreis.Caption = CLangTexte.GetString("clPreis");
			this.dtclmnPreis.ColumnName = "PREIS";
			this.dtclmnPreis.DataType = typeof(string);
			this.dtclmnPreis.ReadOnly = true;
			this.dtclmnPreis.DefaultValue = "";

			this.dtclmnBeschreibung = new System.Data.DataColumn();
			this.dtclmnBeschreibung.AllowDBNull = true;
			this.dtclmnBeschreibung.Caption = CLangTexte.GetString("clBeschreibung");
			this.dtclmnBeschreibung.ColumnName = "BESCHREIBUNG";
			this.dtclmnBeschreibung.DataType = typeof(string);
			this.dtclmnBeschreibung.ReadOnly = true;
			this.dtclmnBeschreibung.DefaultValue = "";

			this.dtclmnVersandkosten = new System.Data.DataColumn();
			this.dtclmnVersandkosten.AllowDBNull = true;
			this.dtclmnVersandkosten.Caption = CLangTexte.GetString("clVersandkosten");
			this.dtclmnVersandkosten.ColumnName = "VERSANDKOSTEN";
			this.dtclmnVersandkosten.DataType = typeof(string);
			this.dtclmnVersandkosten.ReadOnly = true;
			this.dtclmnVersandkosten.DefaultValue = "";

			this.dtclmnAngebotVom = new System.Data.DataColumn();
			this.dtclmnAngebotVom.AllowDBNull = true;
			this.dtclmnAngebotVom.Caption = CLangTexte.GetString("clAngebotVom");
			this.dtclmnAngebotVom.ColumnName = "ANGEBOTVOM";
			this.dtclmnAngebotVom.DataType = typeof(string);
			this.dtclmnAngebotVom.ReadOnly = true;
			this.dtclmnAngebotVom.DefaultValue = "";

			this.dtclmnShop = new System.Data.DataColumn();
			this.dtclmnShop.AllowDBNull = true;
			this.dtclmnShop.Caption = CLangTexte.GetString("clShop");
			this.dtclmnShop.ColumnName = "SHOP";
			this.dtclmnShop.DataType = typeof(string);
			this.dtclmnShop.ReadOnly = true;
			this.dtclmnShop.DefaultValue = "";

			this.dtclmnLink = new System.Data.DataColumn();
			this.dtclmnLink.AllowDBNull = true;
			this.dtclmnLink.Caption = CLangTexte.GetString("clLink");
			this.dtclmnLink.ColumnName = "LINK";
			this.dtclmnLink.DataType = typeof(string);
			this.dtclmnLink.ReadOnly = true;
			this.dtclmnLink.DefaultValue = "";

			// The table's column order (UI, PREIS, VERSANDKOSTEN, BESCHREIBUNG, ...) differs from
			// the on-screen order, which comes from the order of GridColumnStyles further down.
			this.dtblPreisvergleich.Columns.AddRange(new System.Data.DataColumn[] {
																																							this.dtclmnUI,
																																							this.dtclmnPreis,
																																							this.dtclmnVersandkosten,
																																							this.dtclmnBeschreibung,
																																							this.dtclmnAngebotVom,
																																							this.dtclmnShop,
																																							this.dtclmnLink});
			this.dtblPreisvergleich.PrimaryKey = new DataColumn[] {this.dtclmnUI};

			// 
			// dtgrdstylPreisvergleichsliste
			//
			this.dtgrdstylPreisvergleichsliste.MappingName = "PREISVERGLEICH";

			// 
			// dtgrdtxbxclmnUI
			//
			this.dtgrdtxbxclmnUI = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dtgrdtxbxclmnUI.HeaderText = "UI";
			this.dtgrdtxbxclmnUI.MappingName = "UI";
			// A width of 0 keeps UI in the style but hides it. LINK is hidden the same way and is
			// read only when a description is clicked.
			this.dtgrdtxbxclmnUI.Width = 0;

			// 
			// dtgrdtxbxclmnPreis
			//
			this.dtgrdtxbxclmnPreis = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dtgrdtxbxclmnPreis.HeaderText = CLangTexte.GetString("clPreis");
			this.dtgrdtxbxclmnPreis.MappingName = "PREIS";
			// The visible widths 50, 70, 50, 50 and 50 add up to 270 pixels, wider than the
			// 240-pixel grid.
			this.dtgrdtxbxclmnPreis.Width = 50;

			// 
			// dtgrdtxbxclmnBeschreibung
			//
			this.dtgrdtxbxclmnBeschreibung = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dtgrdtxbxclmnBeschreibung.HeaderText = CLangTexte.GetString("clBeschreibung");
			this.dtgrdtxbxclmnBeschreibung.MappingName = "BESCHREIBUNG";
			this.dtgrdtxbxclmnBeschreibung.Width = 70;

			// 
			// dtgrdtxbxclmnVersandkosten
			//
			this.dtgrdtxbxclmnVersandkosten = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dtgrdtxbxclmnVersandkosten.HeaderText = CLangTexte.GetString("clVersandkosten");
			this.dtgrdtxbxclmnVersandkosten.MappingName = "VERSANDKOSTEN";
			this.dtgrdtxbxclmnVersandkosten.Width = 50;

			// 
			// dtgrdtxbxclmnAngebotVom
			//
			this.dtgrdtxbxclmnAngebotVom = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dtgrdtxbxclmnAngebotVom.HeaderText = CLangTexte.GetString("clAngebotVom");
			this.dtgrdtxbxclmnAngebotVom.MappingName = "ANGEBOTVOM";
			this.dtgrdtxbxclmnAngebotVom.Width = 50;

			// 
			// dtgrdtxbxclmnShop
			//
			this.dtgrdtxbxclmnShop = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dtgrdtxbxclmnShop.HeaderText = CLangTexte.GetString("clShop");
			this.dtgrdtxbxclmnShop.MappingName = "SHOP";
			this.dtgrdtxbxclmnShop.Width = 50;

			// 
			// dtgrdtxbxclmnLink
			//
			this.dtgrdtxbxclmnLink = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dtgrdtxbxclmnLink.HeaderText = CLangTexte.GetString("clLink");
			this.dtgrdtxbxclmnLink.MappingName = "LINK";
			this.dtgrdtxbxclmnLink.Width = 0;

			//
			// dtgrdstylPreisvergleichsliste
			//
			this.dtgrdstylPreisvergleichsliste.GridColumnStyles.Add(this.dtgrdtxbxclmnPreis);
			// Together with the Preis style added just before, this order sets the on-screen
			// columns: Preis, Beschreibung, Versandkosten, AngebotVom, Shop, then the hidden Link
			// and UI. MouseDown depends on this index order.
			this.dtgrdstylPreisvergleichsliste.GridColumnStyles.Add(this.dtgrdtxbxclmnBeschreibung);
			this.dtgrdstylPreisvergleichsliste.GridColumnStyles.Add(this.dtgrdtxbxclmnVersandkosten);
			this.dtgrdstylPreisvergleichsliste.GridColumnStyles.Add(this.dtgrdtxbxclmnAngebotVom);
			this.dtgrdstylPreisvergleichsliste.GridColumnStyles.Add(this.dtgrdtxbxclmnShop);
			this.dtgrdstylPreisvergleichsliste.GridColumnStyles.Add(this.dtgrdtxbxclmnLink);
			this.dtgrdstylPreisvergleichsliste.GridColumnStyles.Add(this.dtgrdtxbxclmnUI);

			//
			// dtstPreisvergleichsliste
			//
			this.dtstPreisvergleich = new System.Data.DataSet();
			this.dtstPreisvergleich.DataSetName = "PREISVERGLEICH";
			// The de-DE locale controls culture-dependent string comparisons in the dataset's
			// table, such as sorting and filtering.
			this.dtstPreisvergleich.Locale = new System.Globalization.CultureInfo("de-DE");
			this.dtstPreisvergleich.Tables.AddRange(new System.Data.DataTable[] {
																																						this.dtblPreisvergleich});

			// The style takes effect only because its MappingName matches the table name
			// PREISVERGLEICH. If either name changes, the grid falls back to default columns in
			// table order, showing UI and LINK.
			this.dtgrdPreisvergleichsliste.TableStyles.Add(this.dtgrdstylPreisvergleichsliste);
			this.dtgrdPreisvergleichsliste.DataSource = this.dtblPreisvergleich;
		}
		#region Protected Members
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}
		#endregion
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnEnd = new System.Windows.Forms.Button();
			this.dtgrdPreisvergleichsliste = new System.Windows.Forms.DataGrid();

			// 
			// btnEnd
			// 
			this.btnEnd.Location = new System.Drawing.Point(149, 273);
			this.btnEnd.Text = "Ende";
			this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
			// 
			// dtgrdPreisvergleichsliste
			// 
			this.dtgrdPreisvergleichsliste.Location = new System.Drawing.Point(-3, 1);
			this.dtgrdPreisvergleichsliste.Size = new System.Drawing.Size(240, 264);
			this.dtgrdPreisvergleichsliste.Click += new System.EventHandler(this.dtgrdPreisvergleichsliste_Click);
			this.dtgrdPreisvergleichsliste.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dtgrdPreisvergleichsliste_MouseDown);
			// 
			// FormPreisvergleichsliste
			// 
			this.ClientSize = new System.Drawing.Size(234, 295);
			this.Controls.Add(this.btnEnd);
			this.Controls.Add(this.dtgrdPreisvergleichsliste);
			this.Text = "FormPreisvergleichsliste";
			this.GotFocus += new System.EventHandler(this.FormPreisvergleichsliste_GotFocus);
		}
		#endregion
		#region Ereignis Functions
		private void btnEnd_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void dtgrdPreisvergleichsliste_Click(object sender, System.EventArgs e)
		{
			SelectedRowAktualisieren();
		}
		/// <summary>
		/// Highlights the whole current row so the selection stays visible. On an empty table it
		/// returns early, since there is no current row to select.
		/// </summary>
		private void SelectedRowAktualisieren() {
			if(dtblPreisvergleich.Rows.Count == 0)
				return;

			dtgrdPreisvergleichsliste.Select(dtgrdPreisvergleichsliste.CurrentCell.RowNumber);
		}

		/// <summary>
		/// Restores the row highlight whenever the form regains focus.
		/// </summary>
		private void FormPreisvergleichsliste_GotFocus(object sender, System.EventArgs e)
		{
			SelectedRowAktualisieren();
		}

		private void dtgrdPreisvergleichsliste_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(dtblPreisvergleich.Rows.Count == 0)
				return;

			// Clicks on headers, row headers or empty grid space have a different hit type and are
			// ignored.
			System.Windows.Forms.DataGrid.HitTestInfo CurrentHittest = dtgrdPreisvergleichsliste.HitTest(e.X, e.Y);
			if(CurrentHittest.Type != DataGrid.HitTestType.Cell)
				return;

			// Column is a display index, so it is resolved through GridColumnStyles rather than
			// the table's Columns. A click in display column 1 gives BESCHREIBUNG here, whereas
			// Columns[1] would be PREIS.
			string fieldName = dtgrdstylPreisvergleichsliste.GridColumnStyles[CurrentHittest.Column].MappingName;

			// Only a description cell opens a link. The URL comes from the hidden LINK column of
			// the same row, and the grid's row index is used directly as the table's row index.
			if (fieldName.Equals(this.dtclmnBeschreibung.ColumnName))
				PPCStuff.OpenExplorer(dtblPreisvergleich.Rows[CurrentHittest.Row]["LINK"].ToString());

		}
		#endregion

	}
	#endregion
}
