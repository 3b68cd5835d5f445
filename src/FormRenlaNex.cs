/*
 * Main window of a small-screen search client with three tabs: an auction search, a price
 * comparison and an updates tab. Each search builds a query URL from the form fields and fetches a
 * text response over HTTP. It splits the response into records and fields, fills a DataTable on a
 * lazily created list form and shows that form modally. A wait panel, a progress bar and a message
 * panel are shown over the tab control by BitteWartenBegin/End, Step and the static FehlerMeldung
 * methods, which reach the window through the static instance set in Main. ReInitializeAll reloads
 * texts and selection lists from files in the executable directory, both at construction and after
 * an update.
 */
namespace Renlanex
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;

	/// <summary>
	/// Zusammenfassung für Form1.
	/// </summary>
	public class FormRenlaNex : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnKategorie;
		private System.Windows.Forms.Label lblKategorie;
		private System.Windows.Forms.TextBox txtbxSuchwort;
		private System.Windows.Forms.Label lblSuchwort;
		private System.Windows.Forms.ComboBox cmbxMarktPlatz;
		private System.Windows.Forms.Label lblMarktPlatz;
		private System.Windows.Forms.Button btnSuchenAuktion;
		private System.Windows.Forms.CheckBox chckbxInTitelUndBeschreibungSuchen;
		private System.Windows.Forms.CheckBox chckbxGenauesWortSuchen;
		private System.Windows.Forms.ComboBox cmbxRegion;
		private System.Windows.Forms.Label lblRegion;
		private System.Windows.Forms.TextBox txtbxSucheNicht;
		private System.Windows.Forms.Label lblSucheNicht;
		private System.Windows.Forms.TextBox txtbxPreisBis;
		private System.Windows.Forms.Label lblPreisBis;
		private System.Windows.Forms.TextBox txtbxPreisMin;
		private System.Windows.Forms.TabControl tbcntrlSuche;
		private System.Windows.Forms.TabPage tbpgAuktion;
		private System.Windows.Forms.TabPage tbpgPreisvergleich;
		private System.Windows.Forms.TabPage tbpgUpdate;
		private System.Windows.Forms.Label lblKaufart;
		private System.Windows.Forms.ComboBox cmbxKaufart;
		private System.Windows.Forms.Button btnAuktionhausversion;
		private System.Windows.Forms.ComboBox cmbxPVLand;
		private System.Windows.Forms.Label lblPVLand;
		private System.Windows.Forms.Button btnPVSuchenPreisvergleich;
		private System.Windows.Forms.TextBox txtbxPVPreisMax;
		private System.Windows.Forms.Label lblPVPreisBis;
		private System.Windows.Forms.TextBox txtbxPVPreisMin;
		private System.Windows.Forms.Label lblPVPreisVon;
		private System.Windows.Forms.TextBox txtbxPVSuchwort;
		private System.Windows.Forms.Label lblPVSuchwort;
		private System.Windows.Forms.PictureBox pctrbxLogo;
		private System.Windows.Forms.MainMenu mnmnEins;
		private System.Windows.Forms.Panel pnlMeldung;
		private System.Windows.Forms.PictureBox pctrbxMeldung;
		private System.Windows.Forms.Button btnMeldungEnde;
		private System.Windows.Forms.Panel pnlBitteWarten;
		private System.Windows.Forms.PictureBox pctrbxBitteWarten;
		private System.Windows.Forms.ProgressBar prgrsbrBitteWarten;
		private System.Windows.Forms.TextBox txtbxMeldung;
		private System.Windows.Forms.Label lblPreisVon;


		/// <summary>
		/// Backing fields for the three child forms; each stays null until its property below is
		/// first read.
		/// </summary>
		private FormKategorie _frmKategorie=null;
		private FormAuktionsliste _frmAuktionsListe=null;
		private FormPreisvergleichsliste _frmPreisvergleichsliste=null;


		/// <summary>
		/// Each child form is created on first access and then reused, so state such as the
		/// category that AuktionsSuche reads from frmKategorie persists between searches.
		/// </summary>
		internal FormKategorie frmKategorie {get{if (_frmKategorie==null) _frmKategorie=new FormKategorie(); return (_frmKategorie);}}
		internal FormAuktionsliste frmAuktionsListe {get{if (_frmAuktionsListe==null) _frmAuktionsListe=new FormAuktionsliste(); return (_frmAuktionsListe);}}
		internal FormPreisvergleichsliste frmPreisvergleichsliste {get{if (_frmPreisvergleichsliste==null) _frmPreisvergleichsliste=new FormPreisvergleichsliste(); return (_frmPreisvergleichsliste);}}

		private System.Windows.Forms.Button btnProgrammversion;
		internal ArrayList AuktionsHausLst;
		/// <summary>
		/// The display texts are looked up once, when the form is created; ReInitializeAll re-adds
		/// these same objects, so their texts are not re-read on reload. The IDs "0", "1" and "2"
		/// are sent as the srchin parameter.
		/// </summary>
		internal System.Collections.ArrayList KaufArten=	new System.Collections.ArrayList(new CRecKaufArt[] {
															new CRecKaufArt(CLangTexte.GetString("Kaufart_AlleAngebote"),"0"),
															new CRecKaufArt(CLangTexte.GetString("Kaufart_NurAuktionen"),"1"),
															new CRecKaufArt(CLangTexte.GetString("Kaufart_NurSofortKauf"),"2")}); 

		internal System.Collections.ArrayList CountryLst;

		/// <summary>
		/// Casts the selected marketplace entry; this is null while nothing is selected.
		/// </summary>
		internal CRecAuktionsHaus AktAuktionsHaus
		{
			get {return ((CRecAuktionsHaus)cmbxMarktPlatz.SelectedItem);}
		}

		public FormRenlaNex()
		{
			InitializeComponent();
			// The buttons are 20 pixels high, and under Mono their text shows only in a font of 7
			// points or less.
			this.Font=new Font(this.Font.FontFamily,7F);
			// The bitmap is loaded from a file next to the executable and shared by the wait and
			// message panels; a missing file makes the constructor throw.
			pctrbxBitteWarten.Image=new Bitmap(System.IO.Path.Combine(PPCStuff.ExecutableDirectory,"pirat2.bmp"));
			pctrbxMeldung.Image=pctrbxBitteWarten.Image;
			ReInitializeAll();
		}

		/// <summary>
		/// Order matters: setting cmbxMarktPlatz.SelectedIndex fires
		/// cmbxMarktPlatz_SelectedIndexChanged, which needs AktAuktionsHaus and calls
		/// RegionenUpdate, so the marketplaces must be filled before regions are read. Each
		/// SelectedIndex=0 throws if its file yields an empty list.
		/// </summary>
		private void ReInitializeAll()
		{
			// This shows the waiting panel for the whole reload. StepToEnd only fills the bar; the
			// panel is hidden by a later BitteWartenEnd, in FormRenlaNex_Load on startup.
			BitteWartenBegin("");
			Step();
			Sprachen();
			Step();
			// Drops category nodes that belong to previously loaded auction-house data.
			frmKategorie.trvwKategorie.Nodes.Clear();
			Step();
			AuktionsHausLst=CAuktionshausReader.FileToArray(PPCStuff.ExecutableDirectory+"\\"+CDateinamen.Auctionators);
			cmbxMarktPlatz.Items.Clear();
			foreach (CRecAuktionsHaus oRec in AuktionsHausLst) cmbxMarktPlatz.Items.Add(oRec);
			cmbxMarktPlatz.SelectedIndex=0;
			Step();
			cmbxKaufart.Items.Clear();
			foreach (CRecKaufArt oRec in KaufArten) cmbxKaufart.Items.Add(oRec);
			cmbxKaufart.SelectedIndex=0;
			Step();
			RegionenUpdate();
			Step();
			CountryLst=CCountryReader.FileToArray(PPCStuff.ExecutableDirectory+"\\"+CDateinamen.Countries);
			cmbxPVLand.Items.Clear();
			foreach (CRecCountry oRec in CountryLst) cmbxPVLand.Items.Add(oRec);
			cmbxPVLand.SelectedIndex=0;
			StepToEnd();
		}

		/// <summary>
		/// Sets every visible caption from the language table; both tabs reuse the keys
		/// lblPreisBis, lblPreisVon and lblSuchbegriff.
		/// </summary>
		private void Sprachen()
		{
			this.Text=CLangTexte.GetString("lblRenlaNex");
			lblKategorie.Text=CLangTexte.GetString("lblKategorie");
			lblKaufart.Text=CLangTexte.GetString("lblKaufart");
			lblMarktPlatz.Text=CLangTexte.GetString("lblMarktplatz");
			lblPreisBis.Text=CLangTexte.GetString("lblPreisBis");
			lblPreisVon.Text=CLangTexte.GetString("lblPreisVon");
			lblPVLand.Text=CLangTexte.GetString("lblLand");
			lblPVPreisBis.Text=CLangTexte.GetString("lblPreisBis");
			lblPVPreisVon.Text=CLangTexte.GetString("lblPreisVon");
			lblPVSuchwort.Text=CLangTexte.GetString("lblSuchbegriff");
			lblRegion.Text=CLangTexte.GetString("lblRegion");
			lblSucheNicht.Text=CLangTexte.GetString("lblSucheNicht");
			lblSuchwort.Text=CLangTexte.GetString("lblSuchbegriff");
			btnKategorie.Text=CLangTexte.GetString("btnAlleKategorien");
			btnSuchenAuktion.Text=CLangTexte.GetString("btnSuchen");
			btnPVSuchenPreisvergleich.Text=CLangTexte.GetString("btnSuchen");
			chckbxGenauesWortSuchen.Text=CLangTexte.GetString("chckbxGenauesWortSuchen");
			chckbxInTitelUndBeschreibungSuchen.Text=CLangTexte.GetString("chckbxInTitelUndBeschreibungSuchen");
			tbpgAuktion.Text=CLangTexte.GetString("tbpgAuktion");
			tbpgPreisvergleich.Text=CLangTexte.GetString("tbpgPreisvergleich");
			tbpgUpdate.Text=CLangTexte.GetString("tbpgUpdates");
			btnProgrammversion.Text=CLangTexte.GetString("btnProgrammversion");
			btnMeldungEnde.Text=CLangTexte.GetString("lblEnde");
		}

		/// <summary>
		/// A search button is enabled only while its keyword box has text; because there is no Trim
		/// here, spaces alone also enable it.
		/// </summary>
		private void ButtonSteuerung()
		{
			btnSuchenAuktion.Enabled=(txtbxSuchwort.Text.Length>0);
			btnPVSuchenPreisvergleich.Enabled=(txtbxPVSuchwort.Text.Length>0);
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormRenlaNex));
			this.tbcntrlSuche = new System.Windows.Forms.TabControl();
			this.tbpgAuktion = new System.Windows.Forms.TabPage();
			this.cmbxMarktPlatz = new System.Windows.Forms.ComboBox();
			this.lblMarktPlatz = new System.Windows.Forms.Label();
			this.btnSuchenAuktion = new System.Windows.Forms.Button();
			this.lblKaufart = new System.Windows.Forms.Label();
			this.chckbxInTitelUndBeschreibungSuchen = new System.Windows.Forms.CheckBox();
			this.chckbxGenauesWortSuchen = new System.Windows.Forms.CheckBox();
			this.cmbxRegion = new System.Windows.Forms.ComboBox();
			this.lblRegion = new System.Windows.Forms.Label();
			this.txtbxSucheNicht = new System.Windows.Forms.TextBox();
			this.lblSucheNicht = new System.Windows.Forms.Label();
			this.cmbxKaufart = new System.Windows.Forms.ComboBox();
			this.txtbxPreisBis = new System.Windows.Forms.TextBox();
			this.lblPreisBis = new System.Windows.Forms.Label();
			this.txtbxPreisMin = new System.Windows.Forms.TextBox();
			this.lblPreisVon = new System.Windows.Forms.Label();
			this.btnKategorie = new System.Windows.Forms.Button();
			this.lblKategorie = new System.Windows.Forms.Label();
			this.txtbxSuchwort = new System.Windows.Forms.TextBox();
			this.lblSuchwort = new System.Windows.Forms.Label();
			this.tbpgPreisvergleich = new System.Windows.Forms.TabPage();
			this.cmbxPVLand = new System.Windows.Forms.ComboBox();
			this.lblPVLand = new System.Windows.Forms.Label();
			this.btnPVSuchenPreisvergleich = new System.Windows.Forms.Button();
			this.txtbxPVPreisMax = new System.Windows.Forms.TextBox();
			this.lblPVPreisBis = new System.Windows.Forms.Label();
			this.txtbxPVPreisMin = new System.Windows.Forms.TextBox();
			this.lblPVPreisVon = new System.Windows.Forms.Label();
			this.txtbxPVSuchwort = new System.Windows.Forms.TextBox();
			this.lblPVSuchwort = new System.Windows.Forms.Label();
			this.tbpgUpdate = new System.Windows.Forms.TabPage();
			this.pctrbxLogo = new System.Windows.Forms.PictureBox();
			this.btnAuktionhausversion = new System.Windows.Forms.Button();
			this.btnProgrammversion = new System.Windows.Forms.Button();
			this.mnmnEins = new System.Windows.Forms.MainMenu();
			this.pnlMeldung = new System.Windows.Forms.Panel();
			this.pctrbxMeldung = new System.Windows.Forms.PictureBox();
			this.btnMeldungEnde = new System.Windows.Forms.Button();
			this.txtbxMeldung = new System.Windows.Forms.TextBox();
			this.pnlBitteWarten = new System.Windows.Forms.Panel();
			this.pctrbxBitteWarten = new System.Windows.Forms.PictureBox();
			this.prgrsbrBitteWarten = new System.Windows.Forms.ProgressBar();
			// 
			// tbcntrlSuche
			// 
			this.tbcntrlSuche.Controls.Add(this.tbpgAuktion);
			this.tbcntrlSuche.Controls.Add(this.tbpgPreisvergleich);
			this.tbcntrlSuche.Controls.Add(this.tbpgUpdate);
			this.tbcntrlSuche.SelectedIndex = 0;
			this.tbcntrlSuche.Size = new System.Drawing.Size(240, 272);
			this.tbcntrlSuche.SelectedIndexChanged += new System.EventHandler(this.tbcntrlSuche_SelectedIndexChanged);
			// 
			// tbpgAuktion
			// 
			this.tbpgAuktion.Controls.Add(this.cmbxMarktPlatz);
			this.tbpgAuktion.Controls.Add(this.lblMarktPlatz);
			this.tbpgAuktion.Controls.Add(this.btnSuchenAuktion);
			this.tbpgAuktion.Controls.Add(this.lblKaufart);
			this.tbpgAuktion.Controls.Add(this.chckbxInTitelUndBeschreibungSuchen);
			this.tbpgAuktion.Controls.Add(this.chckbxGenauesWortSuchen);
			this.tbpgAuktion.Controls.Add(this.cmbxRegion);
			this.tbpgAuktion.Controls.Add(this.lblRegion);
			this.tbpgAuktion.Controls.Add(this.txtbxSucheNicht);
			this.tbpgAuktion.Controls.Add(this.lblSucheNicht);
			this.tbpgAuktion.Controls.Add(this.cmbxKaufart);
			this.tbpgAuktion.Controls.Add(this.txtbxPreisBis);
			this.tbpgAuktion.Controls.Add(this.lblPreisBis);
			this.tbpgAuktion.Controls.Add(this.txtbxPreisMin);
			this.tbpgAuktion.Controls.Add(this.lblPreisVon);
			this.tbpgAuktion.Controls.Add(this.btnKategorie);
			this.tbpgAuktion.Controls.Add(this.lblKategorie);
			this.tbpgAuktion.Controls.Add(this.txtbxSuchwort);
			this.tbpgAuktion.Controls.Add(this.lblSuchwort);
			this.tbpgAuktion.Location = new System.Drawing.Point(4, 4);
			this.tbpgAuktion.Size = new System.Drawing.Size(232, 246);
			this.tbpgAuktion.Text = "Auktion";
			// 
			// cmbxMarktPlatz
			// 
			this.cmbxMarktPlatz.Location = new System.Drawing.Point(95, 174);
			this.cmbxMarktPlatz.Size = new System.Drawing.Size(134, 21);
			this.cmbxMarktPlatz.SelectedIndexChanged += new System.EventHandler(this.cmbxMarktPlatz_SelectedIndexChanged);
			// 
			// lblMarktPlatz
			// 
			this.lblMarktPlatz.Location = new System.Drawing.Point(3, 174);
			this.lblMarktPlatz.Size = new System.Drawing.Size(65, 20);
			this.lblMarktPlatz.Text = "Marktplatz";
			// 
			// btnSuchenAuktion
			// 
			this.btnSuchenAuktion.Enabled = false;
			this.btnSuchenAuktion.Location = new System.Drawing.Point(10, 208);
			this.btnSuchenAuktion.Size = new System.Drawing.Size(212, 20);
			this.btnSuchenAuktion.Text = "SUCHEN";
			this.btnSuchenAuktion.Click += new System.EventHandler(this.btnSuchenAuktion_Click);
			// 
			// lblKaufart
			// 
			this.lblKaufart.Location = new System.Drawing.Point(3, 68);
			this.lblKaufart.Size = new System.Drawing.Size(65, 20);
			this.lblKaufart.Text = "Kaufarten";
			// 
			// chckbxInTitelUndBeschreibungSuchen
			// 
			this.chckbxInTitelUndBeschreibungSuchen.Location = new System.Drawing.Point(6, 152);
			this.chckbxInTitelUndBeschreibungSuchen.Size = new System.Drawing.Size(216, 20);
			this.chckbxInTitelUndBeschreibungSuchen.Text = "In Titel und Beschreibung suchen";
			// 
			// chckbxGenauesWortSuchen
			// 
			this.chckbxGenauesWortSuchen.Location = new System.Drawing.Point(6, 132);
			this.chckbxGenauesWortSuchen.Size = new System.Drawing.Size(224, 20);
			this.chckbxGenauesWortSuchen.Text = "Genaues Wort suchen";
			// 
			// cmbxRegion
			// 
			this.cmbxRegion.Location = new System.Drawing.Point(95, 112);
			this.cmbxRegion.Size = new System.Drawing.Size(134, 21);
			// 
			// lblRegion
			// 
			this.lblRegion.Location = new System.Drawing.Point(3, 112);
			this.lblRegion.Size = new System.Drawing.Size(65, 20);
			this.lblRegion.Text = "Region";
			// 
			// txtbxSucheNicht
			// 
			this.txtbxSucheNicht.Location = new System.Drawing.Point(95, 90);
			this.txtbxSucheNicht.Size = new System.Drawing.Size(134, 20);
			this.txtbxSucheNicht.Text = "";
			// 
			// lblSucheNicht
			// 
			this.lblSucheNicht.Location = new System.Drawing.Point(3, 90);
			this.lblSucheNicht.Size = new System.Drawing.Size(65, 20);
			this.lblSucheNicht.Text = "suche nicht";
			// 
			// cmbxKaufart
			// 
			this.cmbxKaufart.Location = new System.Drawing.Point(95, 68);
			this.cmbxKaufart.Size = new System.Drawing.Size(134, 21);
			// 
			// txtbxPreisBis
			// 
			this.txtbxPreisBis.Location = new System.Drawing.Point(181, 46);
			this.txtbxPreisBis.Size = new System.Drawing.Size(48, 20);
			this.txtbxPreisBis.Text = "";
			this.txtbxPreisBis.TextChanged += new System.EventHandler(this.txtbxPreisMin_TextChanged);
			// 
			// lblPreisBis
			// 
			this.lblPreisBis.Location = new System.Drawing.Point(151, 46);
			this.lblPreisBis.Size = new System.Drawing.Size(32, 18);
			this.lblPreisBis.Text = "bis";
			// 
			// txtbxPreisMin
			// 
			this.txtbxPreisMin.Location = new System.Drawing.Point(95, 46);
			this.txtbxPreisMin.MaxLength = 10;
			this.txtbxPreisMin.Size = new System.Drawing.Size(48, 20);
			this.txtbxPreisMin.Text = "";
			this.txtbxPreisMin.TextChanged += new System.EventHandler(this.txtbxPreisMin_TextChanged);
			// 
			// lblPreisVon
			// 
			this.lblPreisVon.Location = new System.Drawing.Point(3, 46);
			this.lblPreisVon.Size = new System.Drawing.Size(65, 20);
			this.lblPreisVon.Text = "Preis von";
			// 
			// btnKategorie
			// 
			this.btnKategorie.Location = new System.Drawing.Point(95, 24);
			this.btnKategorie.Size = new System.Drawing.Size(134, 20);
			this.btnKategorie.Text = "Alle Kategorien";
			this.btnKategorie.Click += new System.EventHandler(this.btnKategorie_Click);
			// 
			// lblKategorie
			// 
			this.lblKategorie.Location = new System.Drawing.Point(3, 24);
			this.lblKategorie.Size = new System.Drawing.Size(65, 20);
			this.lblKategorie.Text = "Katergorie";
			// 
			// txtbxSuchwort
			// 
			this.txtbxSuchwort.Location = new System.Drawing.Point(95, 2);
			this.txtbxSuchwort.Size = new System.Drawing.Size(134, 20);
			this.txtbxSuchwort.Text = "";
			this.txtbxSuchwort.TextChanged += new System.EventHandler(this.txtbxSuchwort_TextChanged);
			// 
			// lblSuchwort
			// 
			this.lblSuchwort.Location = new System.Drawing.Point(3, 2);
			this.lblSuchwort.Size = new System.Drawing.Size(65, 20);
			this.lblSuchwort.Text = "Suchwort";
			// 
			// tbpgPreisvergleich
			// 
			this.tbpgPreisvergleich.Controls.Add(this.cmbxPVLand);
			this.tbpgPreisvergleich.Controls.Add(this.lblPVLand);
			this.tbpgPreisvergleich.Controls.Add(this.btnPVSuchenPreisvergleich);
			this.tbpgPreisvergleich.Controls.Add(this.txtbxPVPreisMax);
			this.tbpgPreisvergleich.Controls.Add(this.lblPVPreisBis);
			this.tbpgPreisvergleich.Controls.Add(this.txtbxPVPreisMin);
			this.tbpgPreisvergleich.Controls.Add(this.lblPVPreisVon);
			this.tbpgPreisvergleich.Controls.Add(this.txtbxPVSuchwort);
			this.tbpgPreisvergleich.Controls.Add(this.lblPVSuchwort);
			this.tbpgPreisvergleich.Location = new System.Drawing.Point(4, 4);
			this.tbpgPreisvergleich.Size = new System.Drawing.Size(232, 246);
			this.tbpgPreisvergleich.Text = "Preisvergleich";
			// 
			// cmbxPVLand
			// 
			this.cmbxPVLand.Location = new System.Drawing.Point(95, 174);
			this.cmbxPVLand.Size = new System.Drawing.Size(134, 21);
			// 
			// lblPVLand
			// 
			this.lblPVLand.Location = new System.Drawing.Point(3, 174);
			this.lblPVLand.Size = new System.Drawing.Size(88, 20);
			this.lblPVLand.Text = "Land";
			// 
			// btnPVSuchenPreisvergleich
			// 
			this.btnPVSuchenPreisvergleich.Enabled = false;
			this.btnPVSuchenPreisvergleich.Location = new System.Drawing.Point(10, 208);
			this.btnPVSuchenPreisvergleich.Size = new System.Drawing.Size(212, 20);
			this.btnPVSuchenPreisvergleich.Text = "SUCHEN";
			this.btnPVSuchenPreisvergleich.Click += new System.EventHandler(this.btnPVSuchenPreisvergleich_Click);
			// 
			// txtbxPVPreisMax
			// 
			this.txtbxPVPreisMax.Location = new System.Drawing.Point(181, 46);
			this.txtbxPVPreisMax.Size = new System.Drawing.Size(48, 20);
			this.txtbxPVPreisMax.Text = "";
			this.txtbxPVPreisMax.TextChanged += new System.EventHandler(this.txtbxPreisMin_TextChanged);
			// 
			// lblPVPreisBis
			// 
			this.lblPVPreisBis.Location = new System.Drawing.Point(151, 46);
			this.lblPVPreisBis.Size = new System.Drawing.Size(32, 20);
			this.lblPVPreisBis.Text = "bis";
			// 
			// txtbxPVPreisMin
			// 
			this.txtbxPVPreisMin.Location = new System.Drawing.Point(95, 46);
			this.txtbxPVPreisMin.Size = new System.Drawing.Size(48, 20);
			this.txtbxPVPreisMin.Text = "";
			this.txtbxPVPreisMin.TextChanged += new System.EventHandler(this.txtbxPreisMin_TextChanged);
			// 
			// lblPVPreisVon
			// 
			this.lblPVPreisVon.Location = new System.Drawing.Point(3, 46);
			this.lblPVPreisVon.Size = new System.Drawing.Size(80, 20);
			this.lblPVPreisVon.Text = "Preis von";
			// 
			// txtbxPVSuchwort
			// 
			this.txtbxPVSuchwort.Location = new System.Drawing.Point(95, 2);
			this.txtbxPVSuchwort.Size = new System.Drawing.Size(134, 20);
			this.txtbxPVSuchwort.Text = "";
			this.txtbxPVSuchwort.TextChanged += new System.EventHandler(this.txtbxSuchwort_TextChanged);
			// 
			// lblPVSuchwort
			// 
			this.lblPVSuchwort.Location = new System.Drawing.Point(3, 2);
			this.lblPVSuchwort.Size = new System.Drawing.Size(68, 20);
			this.lblPVSuchwort.Text = "Suchwort";
			// 
			// tbpgUpdate
			// 
			this.tbpgUpdate.Controls.Add(this.pctrbxLogo);
			this.tbpgUpdate.Controls.Add(this.btnAuktionhausversion);
			this.tbpgUpdate.Controls.Add(this.btnProgrammversion);
			this.tbpgUpdate.Location = new System.Drawing.Point(4, 4);
			this.tbpgUpdate.Size = new System.Drawing.Size(232, 246);
			this.tbpgUpdate.Text = "Updates";
			// 
			// pctrbxLogo
			// 
			this.pctrbxLogo.Image = ((System.Drawing.Image)(resources.GetObject("pctrbxLogo.Image")));
			this.pctrbxLogo.Location = new System.Drawing.Point(68, 104);
			this.pctrbxLogo.Size = new System.Drawing.Size(96, 80);
			// 
			// btnAuktionhausversion
			// 
			this.btnAuktionhausversion.Location = new System.Drawing.Point(20, 48);
			this.btnAuktionhausversion.Size = new System.Drawing.Size(192, 20);
			this.btnAuktionhausversion.Text = "Auktionshäuser";
			this.btnAuktionhausversion.Click += new System.EventHandler(this.btnAuktionhausversion_Click);
			// 
			// btnProgrammversion
			// 
			this.btnProgrammversion.Location = new System.Drawing.Point(20, 16);
			this.btnProgrammversion.Size = new System.Drawing.Size(192, 20);
			this.btnProgrammversion.Text = "Programm";
			this.btnProgrammversion.Click += new System.EventHandler(this.btnProgrammversion_Click);
			// 
			// pnlMeldung
			// 
			this.pnlMeldung.Controls.Add(this.pctrbxMeldung);
			this.pnlMeldung.Controls.Add(this.btnMeldungEnde);
			this.pnlMeldung.Controls.Add(this.txtbxMeldung);
			this.pnlMeldung.Size = new System.Drawing.Size(240, 272);
			this.pnlMeldung.Visible = false;
			// 
			// pctrbxMeldung
			// 
			this.pctrbxMeldung.Location = new System.Drawing.Point(41, 104);
			this.pctrbxMeldung.Size = new System.Drawing.Size(152, 128);
			// 
			// btnMeldungEnde
			// 
			this.btnMeldungEnde.Location = new System.Drawing.Point(84, 232);
			this.btnMeldungEnde.Text = "Ende";
			this.btnMeldungEnde.Click += new System.EventHandler(this.btnMeldungEnde_Click);
			// 
			// txtbxMeldung
			// 
			this.txtbxMeldung.AcceptsReturn = true;
			this.txtbxMeldung.AcceptsTab = true;
			this.txtbxMeldung.Multiline = true;
			this.txtbxMeldung.ReadOnly = true;
			this.txtbxMeldung.Size = new System.Drawing.Size(240, 100);
			this.txtbxMeldung.Text = "";
			// 
			// pnlBitteWarten
			// 
			this.pnlBitteWarten.Controls.Add(this.pctrbxBitteWarten);
			this.pnlBitteWarten.Controls.Add(this.prgrsbrBitteWarten);
			this.pnlBitteWarten.Size = new System.Drawing.Size(240, 272);
			this.pnlBitteWarten.Visible = false;
			// 
			// pctrbxBitteWarten
			// 
			this.pctrbxBitteWarten.Location = new System.Drawing.Point(41, 104);
			this.pctrbxBitteWarten.Size = new System.Drawing.Size(152, 128);
			// 
			// prgrsbrBitteWarten
			// 
			this.prgrsbrBitteWarten.Location = new System.Drawing.Point(0, 232);
			this.prgrsbrBitteWarten.Maximum = 5;
			this.prgrsbrBitteWarten.Size = new System.Drawing.Size(240, 20);
			this.prgrsbrBitteWarten.Visible = false;
			// 
			// FormRenlaNex
			// 
			this.ClientSize = new System.Drawing.Size(240, 272);
			this.Controls.Add(this.tbcntrlSuche);
			this.Controls.Add(this.pnlMeldung);
			this.Controls.Add(this.pnlBitteWarten);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mnmnEins;
			this.MinimizeBox = false;
			this.Text = "Renlanex";
			this.Load += new System.EventHandler(this.FormRenlaNex_Load);

		}
		#endregion

		/// <summary>
		/// Der Haupteinstiegspunkt für die Anwendung.
		/// </summary>

		private static FormRenlaNex frmRenlaNex;

		/// <summary>
		/// The instance is stored in the static field that FehlerMeldung and FehlerMeldungAbbruch
		/// use.
		/// </summary>
		static void Main()
		{
			Application.Run(frmRenlaNex=new FormRenlaNex());
		}

		protected void Portrait()
		{
		}

		protected void Landscape()
		{
		}

		/// <summary>
		/// All work runs synchronously on the UI thread, so Refresh is needed to paint the panel at
		/// once. Hiding the bar makes the next Step restart it at 0.
		/// </summary>
		public void BitteWartenBegin(string iText)
		{
			tbcntrlSuche.Visible=false;
			prgrsbrBitteWarten.Visible=false;
			pnlBitteWarten.Visible=true;
			this.Refresh();
		}

		/// <summary>
		/// This acts only while the wait panel is visible. After FehlerMeldung has swapped in the
		/// message panel, a later call leaves the message on screen until btnMeldungEnde is
		/// clicked.
		/// </summary>
		public void BitteWartenEnd()
		{
			if (pnlBitteWarten.Visible==true) 
			{
				pnlBitteWarten.Visible=false;
				pnlMeldung.Visible=false;
				tbcntrlSuche.Visible=true;
			}
		}

		/// <summary>
		/// Counts up to Maximum (5) and then wraps back to Minimum. In ReInitializeAll, six Step
		/// calls give 1, 2, 3, 4, 5 and then 0, and StepToEnd sets the bar to 5.
		/// </summary>
		public void Step()
		{
			if (!prgrsbrBitteWarten.Visible) 
			{prgrsbrBitteWarten.Value=0;prgrsbrBitteWarten.Visible=true;}
			if (prgrsbrBitteWarten.Value<prgrsbrBitteWarten.Maximum) prgrsbrBitteWarten.Value+=1; else prgrsbrBitteWarten.Value=prgrsbrBitteWarten.Minimum;
			this.Refresh();
		}
		
		public void StepToEnd()
		{
			prgrsbrBitteWarten.Value=prgrsbrBitteWarten.Maximum;
			this.Refresh();
		}

		/// <summary>
		/// Shows the message panel in place of both the tabs and the wait panel. The text is
		/// "&lt;operation&gt; &lt;aborted-because text&gt; &lt;reason&gt;", followed by
		/// "(&lt;exception message&gt;)" when Ex is not null.
		/// </summary>
		public static void FehlerMeldungAbbruch(string iVorgang,string iText,Exception Ex)
		{
			string s=((Ex==null)?"":"("+Ex.Message+")");
			frmRenlaNex.tbcntrlSuche.Visible=false;
			frmRenlaNex.pnlBitteWarten.Visible=false;
			frmRenlaNex.pnlMeldung.Visible=true;
			frmRenlaNex.txtbxMeldung.Text=iVorgang+" "+CLangTexte.GetString("lblAbgebrochenWegen")+" "+iText+" "+s;
			frmRenlaNex.Refresh();
		}

		public static void FehlerMeldung(string iText,Exception Ex)
		{
			string s=((Ex==null)?"":"("+Ex.Message+")");
			frmRenlaNex.tbcntrlSuche.Visible=false;
			frmRenlaNex.pnlBitteWarten.Visible=false;
			frmRenlaNex.pnlMeldung.Visible=true;
			frmRenlaNex.txtbxMeldung.Text=iText+" "+s;
			frmRenlaNex.Refresh();
		}


		/// <summary>
		/// Builds the auction query from the selected marketplace's URLSuchanfrage and appends
		/// eight name=value pairs, each but the last followed by "&amp;". It reads the response and
		/// fills frmAuktionsListe.dtblAuktion, then shows the list modally. Exceptions propagate to
		/// the retry loop in btnSuchenAuktion_Click.
		/// </summary>
		private void AuktionsSuche()
		{
			CRecAuktionsHaus oActiveRec=(CRecAuktionsHaus)cmbxMarktPlatz.SelectedItem;
			string Param1="query=";
			string Param2="querynot=";
			string Param3="prmin=";
			string Param4="prmax=";
			string Param5="category=";
			string Param6="srchdesc=";
			string Param7="region=";
			string Param8="srchin=";
			string sUrl=oActiveRec.URLSuchanfrage;
			string sParam="";
			string sValue="";
			System.Net.HttpWebRequest WebRequest;
			System.Net.WebResponse WebResponse;
			System.IO.Stream ResponseStream;
			System.Text.Encoding Enc;
			System.IO.StreamReader Reader;
			int RecId;
			System.Data.DataRow dtrAuktion;
			string[] Datensatz;
			
			//GetParam
			sParam=Param1;
			sValue=Uri.EscapeDataString(txtbxSuchwort.Text.Trim()); 
			// The words are URL-encoded. An exact search joins them with "+", otherwise with "*+",
			// e.g. "rotes auto" becomes "rotes*+auto".
			if (chckbxGenauesWortSuchen.Checked) sValue=sValue.Replace("%20","+");
			else sValue=sValue.Replace("%20","*+");
			sUrl=sUrl+sParam+sValue+"&";
			//GetParam
			sParam=Param2;
			// Excluded words are always joined with "+", whatever the exact-word setting.
			sValue=Uri.EscapeDataString(txtbxSucheNicht.Text.Trim()); sValue=sValue.Replace("%20","+");
			sUrl=sUrl+sParam+sValue+"&";
			//GetParam
			sParam=Param3;
			// Price texts are sent as typed, trimmed but neither encoded nor checked; the red
			// colour from txtbxPreisMin_TextChanged is only a visual hint.
			sValue=txtbxPreisMin.Text.Trim();
			sUrl=sUrl+sParam+sValue+"&";
			//GetParam
			sParam=Param4;
			sValue=txtbxPreisBis.Text.Trim();
			sUrl=sUrl+sParam+sValue+"&";
			//GetParam
			sParam=Param5;
			sValue=frmKategorie.AktKategorie;
			sUrl=sUrl+sParam+sValue+"&";
			//GetParam
			sParam=Param6;
			if (chckbxInTitelUndBeschreibungSuchen.Checked) sValue="1"; else sValue="";
			sUrl=sUrl+sParam+sValue+"&";
			//GetParam
			sParam=Param7;
			// The region entry must contain a value in square brackets, and only that value is
			// sent: "Nord [12]" splits to "Nord ", "12", "", giving "12". A text without "["
			// throws IndexOutOfRangeException, which counts as a failed attempt.
			sValue=cmbxRegion.Text;
			sUrl=sUrl+sParam+sValue.Split(new char[] {'[',']'})[1]+"&";
			//GetParam
			sParam=Param8;
			sValue=((CRecKaufArt)cmbxKaufart.SelectedItem).ID;
			sUrl=sUrl+sParam+sValue;

			// The timeout comes from the settings, and KeepAlive is off so that no connection
			// stays open between requests.
			WebRequest=(System.Net.HttpWebRequest)System.Net.HttpWebRequest.Create(sUrl);
			WebRequest.Timeout=CEinstellungen.TimeOutInternetRequest;WebRequest.KeepAlive=false;
			WebResponse=WebRequest.GetResponse();
			try
			{
				ResponseStream=WebResponse.GetResponseStream();
				try
				{
					// Encoding.Default decodes the response with the system's ANSI code page.
					Enc=System.Text.Encoding.Default;
					Reader=new System.IO.StreamReader(ResponseStream, Enc);
					try
					{
						frmAuktionsListe.dtblAuktion.Clear();
						RecId=0;
						while(Reader.Peek() >= 0)
						{
							// Records are separated by "|||", which is turned into a NUL char so
							// that one Split can separate them; fields inside a record are
							// separated by single "|". RecId counts across all lines, so only the
							// very first piece of the whole response is treated as a status.
							string sLine=Reader.ReadLine().Replace("|||",((char)0).ToString());
							foreach (string sDaten in sLine.Split((char)0))
							{
								if (RecId==0)
								{
									// A non-empty status piece is thrown as an exception whose
									// message is that text.
									if (sDaten.Trim().Length>0) throw new Exception(sDaten);
									RecId++;
								}
								else
								{
									Datensatz=sDaten.Split('|');
									// A piece with fewer than 6 fields ends the processing of the
									// rest of that line (break leaves the foreach, not the while).
									if (Datensatz.Length<6) {break;}
									dtrAuktion=frmAuktionsListe.dtblAuktion.NewRow();
									dtrAuktion["UI"]=RecId++;
									// Records with only 6 or 7 fields throw on the missing
									// indices; the empty catch swallows this, and the row is still
									// added with the fields set up to that point.
									try
									{
										dtrAuktion["ARTIKELNUMMER"]=Datensatz[0];
										// Links arrive HTML-escaped, and "&amp;" must become "&"
										// to form a usable query string.
										dtrAuktion["LINK"]=Datensatz[1].Replace("&amp;","&");
										// A value of "2" in the third field marks an item with a
										// picture.
										dtrAuktion["BILD"]=(Datensatz[2].Equals("2"))?"Bild":"-";
										dtrAuktion["BESCHREIBUNG"]=Datensatz[3];
										dtrAuktion["PREIS"]=Datensatz[4];
										dtrAuktion["SOFORTKAUF"]=Datensatz[5];
										dtrAuktion["GEBOTE"]=Datensatz[6];
										dtrAuktion["RESTZEIT"]=Datensatz[7];
									}
									catch { }
									frmAuktionsListe.dtblAuktion.Rows.Add(dtrAuktion);
								}
							}
						}
					}
					finally
					{
						if (Reader!=null) Reader.Close();
					}
				}
				finally
				{
					ResponseStream.Close();
				}
			}
			finally
			{
				WebResponse.Close();
			}
			// ShowDialog blocks until the list is closed, and BringToFront then returns the main
			// window to the top.
			frmAuktionsListe.AuktionsHaus=AktAuktionsHaus;
			frmAuktionsListe.ShowDialog();
			this.BringToFront();
		}

		/// <summary>
		/// Tries the search up to three times. Each attempt redoes the whole request and clears the
		/// table again, and the third failure is reported with FehlerMeldungAbbruch. The finally's
		/// BitteWartenEnd then does nothing, because the message panel has replaced the wait panel.
		/// </summary>
		private void btnSuchenAuktion_Click(object sender, System.EventArgs e)
		{
			int AktTry=0;bool DoTry=true;
			BitteWartenBegin(this.Text);
			try
			{
				try
				{
					while (DoTry) {try {AuktionsSuche();DoTry=false;} catch (Exception eEx) {if (++AktTry>=3) throw eEx;}}
				}
				catch (Exception Ex) {FehlerMeldungAbbruch(CLangTexte.GetString("vrgngAuktionsSuche"),CLangTexte.GetString("sysWebabfrageNichtmöglich"),Ex) ; }
			}
			finally
			{
				BitteWartenEnd();
			}
		}

		private void btnKategorie_Click(object sender, System.EventArgs e)
		{
			// A single "&" in button text marks a mnemonic, so it is doubled to show a literal
			// ampersand. On failure the caption falls back to all categories.
			try {btnKategorie.Text=frmKategorie.AuswahlKategorie().Replace("&","&&");}
			catch (Exception Ex) {btnKategorie.Text=CLangTexte.GetString("btnAlleKategorien");FehlerMeldungAbbruch(CLangTexte.GetString("vrgngKategorieauswahl"),"",Ex);}
		}

		/// <summary>
		/// Shared by all four price boxes. Empty text is accepted; otherwise the text must parse as
		/// int, so "12,50" or any value above int.MaxValue turns the text red. Searching is not
		/// blocked either way.
		/// </summary>
		private void txtbxPreisMin_TextChanged(object sender, System.EventArgs e)
		{
			TextBox tbxAktu=(TextBox)sender;
			try
			{
				if (tbxAktu.Text.Length>0) int.Parse(tbxAktu.Text);
				tbxAktu.ForeColor=System.Drawing.SystemColors.ControlText;
			}
			catch {tbxAktu.ForeColor=System.Drawing.Color.Red;}
		}

		private void txtbxSuchwort_TextChanged(object sender, System.EventArgs e)
		{
			ButtonSteuerung();
		}

		/// <summary>
		/// Reads the regions for the current marketplace's ID and selects the first; this needs a
		/// selected marketplace and throws if the list is empty.
		/// </summary>
		private void RegionenUpdate()
		{
			ArrayList Regionen;
			cmbxRegion.Items.Clear();
			Regionen=CRegionReader.FileToArray(PPCStuff.ExecutableDirectory+"\\"+CDateinamen.Regions,this.AktAuktionsHaus.ID);
			foreach (string sRegion in Regionen) cmbxRegion.Items.Add(sRegion);
			cmbxRegion.SelectedIndex=0;
		}

		/// <summary>
		/// Replaces every occurrence of the product page name with its PocketPC variant.
		/// </summary>
		private string PocketPCProduktLink(string Link)
		{
			return Link.Replace("showprodukt.asp","showprodukt_pocketpc.asp");
		}

		/// <summary>
		/// Works like AuktionsSuche, but the base URL comes from CEinstellungen.SuchanfrageOnline,
		/// every parameter after the first carries its own leading "&amp;", and the response has no
		/// leading status piece: every piece is a record.
		/// </summary>
		private void Preisvergleich()
		{
			string sUrl="";
			string Param1="suche=";
			string Param2="&min=";
			string Param3="&max=";
			string Param4="&land=";
			string sParam="";
			string sValue="";
			System.Net.HttpWebRequest WebRequest;
			System.Net.WebResponse WebResponse;
			System.IO.Stream ResponseStream;
			System.Text.Encoding Enc;
			System.IO.StreamReader Reader;
			
			int RecId;
			System.Data.DataRow dtrPreisvergleich;
			string[] Datensatz;
					
			sUrl=CEinstellungen.SuchanfrageOnline;
			//GetParam
			sParam=Param1;
			sValue=Uri.EscapeDataString(txtbxPVSuchwort.Text.Trim()); sValue=sValue.Replace("%20","+");
			sUrl=sUrl+sParam+sValue;
			//GetParam
			sParam=Param2;
			sValue=txtbxPVPreisMin.Text.Trim();
			sUrl=sUrl+sParam+sValue;
			//GetParam
			sParam=Param3;
			sValue=txtbxPVPreisMax.Text.Trim();
			sUrl=sUrl+sParam+sValue;
			//GetParam
			sParam=Param4;
			sValue=((CRecCountry)cmbxPVLand.SelectedItem).ID;
			sUrl=sUrl+sParam+sValue;

			WebRequest=(System.Net.HttpWebRequest)System.Net.WebRequest.Create(sUrl);
			WebRequest.Timeout=CEinstellungen.TimeOutInternetRequest;WebRequest.KeepAlive=false;
			WebResponse=WebRequest.GetResponse();
			try
			{
				ResponseStream=WebResponse.GetResponseStream();
				try
				{
					Enc=System.Text.Encoding.Default;
					Reader=new System.IO.StreamReader(ResponseStream, Enc);
					try
					{
						frmPreisvergleichsliste.dtblPreisvergleich.Clear();
						RecId=0;
						while(Reader.Peek() >= 0)
						{
							string sLine=Reader.ReadLine().Replace("|||",((char)0).ToString());
							foreach (string sDaten in sLine.Split((char)0))
							{
								Datensatz=sDaten.Split('|');
								// As in AuktionsSuche, a short piece stops the rest of its line,
								// and a missing field is swallowed by the empty catch below.
								if (Datensatz.Length<6) {break;}
								dtrPreisvergleich=frmPreisvergleichsliste.dtblPreisvergleich.NewRow();
								dtrPreisvergleich["UI"]=RecId++;
								try
								{
									dtrPreisvergleich["BESCHREIBUNG"]=Datensatz[0];
									// The price is stored as text with " €" appended.
									dtrPreisvergleich["PREIS"]=Datensatz[1]+" €";
									dtrPreisvergleich["VERSANDKOSTEN"]=Datensatz[2];
									dtrPreisvergleich["ANGEBOTVOM"]=Datensatz[3];
									dtrPreisvergleich["SHOP"]=Datensatz[4];
									dtrPreisvergleich["LINK"]=PocketPCProduktLink(Datensatz[5]);
								}
								catch {}
								frmPreisvergleichsliste.dtblPreisvergleich.Rows.Add(dtrPreisvergleich);
							}
						}
					}
					finally
					{
						if (Reader!=null) Reader.Close();
					}
				}
				finally
				{
					ResponseStream.Close();
				}
			}
			finally
			{
				WebResponse.Close();
			}
			frmPreisvergleichsliste.ShowDialog();
			this.BringToFront();
		}

		/// <summary>
		/// Same three-attempt retry and error handling as btnSuchenAuktion_Click, but for the price
		/// comparison.
		/// </summary>
		private void btnPVSuchenPreisvergleich_Click(object sender, System.EventArgs e)
		{
			int AktTry=0;bool DoTry=true;
			BitteWartenBegin(this.Text);
			try
			{
				try
				{
					while (DoTry) {try {Preisvergleich();DoTry=false;} catch (Exception eEx) {if (++AktTry>=3) throw eEx;};}
				}
				catch (Exception Ex) {FehlerMeldungAbbruch(CLangTexte.GetString("vrgngPreisvergleich"),CLangTexte.GetString("sysWebabfrageNichtmöglich"),Ex) ; }
			}
			finally
			{
				BitteWartenEnd();
			}
		}

		/// <summary>
		/// A new marketplace resets the category caption, hands the house to the category form and
		/// reloads its regions; ReInitializeAll depends on this handler firing.
		/// </summary>
		private void cmbxMarktPlatz_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			frmKategorie.AktAuktionsHaus=AktAuktionsHaus;
			btnKategorie.Text=CLangTexte.GetString("btnAlleKategorien");
			this.RegionenUpdate();
		}

		/// <summary>
		/// Hides the wait panel that ReInitializeAll left visible during construction.
		/// </summary>
		private void FormRenlaNex_Load(object sender, System.EventArgs e)
		{
			BitteWartenEnd();
		}

		/// <summary>
		/// On a new program version, the message is shown and the application exits. Otherwise the
		/// wait panel is closed first, so that either the no-update message stays visible or
		/// ReInitializeAll reopens the wait panel, which the finally then hides.
		/// </summary>
		private void btnProgrammversion_Click(object sender, System.EventArgs e)
		{
			BitteWartenBegin(this.Text);
			try
			{
				try
				{
					CVersion oUpdate=new CVersion();
					oUpdate.ProgrammUpdate();
					if (oUpdate.NewVersion) {FehlerMeldung(CLangTexte.GetString("bntzrhnwsNeustart"),null);Application.Exit();}
					else {BitteWartenEnd();if (!oUpdate.Aktualisierung) FehlerMeldung(CLangTexte.GetString("sysKeinUpdateVorhanden"),null);else ReInitializeAll();}
				}
				catch (Exception ExUpdate) {FehlerMeldung(CLangTexte.GetString("vrgngUpdateProgramm"),ExUpdate) ; }
			}
			finally
			{
				BitteWartenEnd();
			}
		}

		/// <summary>
		/// After the auction-house data is updated, everything is reloaded; the finally's
		/// BitteWartenEnd hides the wait panel that ReInitializeAll leaves open.
		/// </summary>
		private void btnAuktionhausversion_Click(object sender, System.EventArgs e)
		{
			BitteWartenBegin(this.Text);
			try
			{
				try
				{
					CVersion oUpdate=new CVersion();
					oUpdate.AuktionUpdate();
					BitteWartenEnd();
					ReInitializeAll();
				}
				catch (Exception ExUpdate) {FehlerMeldung(CLangTexte.GetString("vrgngUpdateAuktionen"),ExUpdate); }
			}
			finally
			{
				BitteWartenEnd();
			}
		}

		/// <summary>
		/// Returns from the message panel to the tabs.
		/// </summary>
		private void btnMeldungEnde_Click(object sender, System.EventArgs e)
		{
			pnlMeldung.Visible=false;
			tbcntrlSuche.Visible=true;
		}

		/// <summary>
		/// Opening the price comparison tab (index 1) copies a non-empty auction keyword over
		/// whatever is in the comparison keyword box. This fires its TextChanged and so updates the
		/// buttons.
		/// </summary>
		private void tbcntrlSuche_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (tbcntrlSuche.SelectedIndex==1)
				if (this.txtbxSuchwort.Text.Trim().Length>0)
					this.txtbxPVSuchwort.Text=this.txtbxSuchwort.Text;
		}
	}
}
