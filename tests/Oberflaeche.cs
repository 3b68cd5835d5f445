using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Renlanex.Tests
{
	/// <summary>
	/// Drives the program's forms as a user would: the main form is created as Main does, buttons
	/// are pressed, and modal lists are handled and closed once they are shown.
	/// </summary>
	internal static class Oberflaeche
	{
		private const BindingFlags Alle = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

		/// <summary>
		/// Runs a test body on its own STA thread, with a new main form set as Main sets it.
		/// </summary>
		public static void MitHauptform(Action<FormRenlaNex> iTest)
		{
			Exception Fehler = null;
			Thread Ui = new Thread(() =>
			{
				FormRenlaNex frm = null;
				try
				{
					frm = new FormRenlaNex();
					typeof(FormRenlaNex).GetField("frmRenlaNex", Alle).SetValue(null, frm);
					frm.Show();
					Application.DoEvents();
					iTest(frm);
				}
				catch (Exception Ex) { Fehler = Ex; }
				finally { if (frm != null) frm.Dispose(); }
			});
			Ui.SetApartmentState(ApartmentState.STA);
			Ui.Start();
			Ui.Join();
			if (Fehler != null) throw new Exception(Fehler.Message, Fehler);
		}

		public static T Feld<T>(object iObjekt, string iName)
		{
			Type t = (iObjekt as Type) ?? iObjekt.GetType();
			PropertyInfo p = t.GetProperty(iName, Alle);
			return (T)(p != null ? p.GetValue(iObjekt, null) : t.GetField(iName, Alle).GetValue(iObjekt));
		}

		public static void Klicken(Form iForm, string iButton)
		{
			Feld<Button>(iForm, iButton).PerformClick();
			Application.DoEvents();
		}

		/// <summary>
		/// Presses a button that opens a modal form, runs iAktion on that form once it is shown and
		/// closes it.
		/// </summary>
		public static void KlickenMitDialog(FormRenlaNex iForm, string iButton, string iDialog, Action<Form> iAktion)
		{
			Exception Fehler = null;
			bool Gezeigt = false;
			System.Windows.Forms.Timer tmr = new System.Windows.Forms.Timer();
			tmr.Interval = 50;
			tmr.Tick += delegate
			{
				Form dlg = Feld<Form>(iForm, iDialog);
				if (!dlg.Visible) return;
				tmr.Stop();
				Gezeigt = true;
				try { iAktion(dlg); }
				catch (Exception Ex) { Fehler = Ex; }
				dlg.Close();
			};
			tmr.Start();
			Klicken(iForm, iButton);
			tmr.Stop();
			if (Fehler != null) throw new Exception(Fehler.Message, Fehler);
			Assert.True(Gezeigt, iDialog + " wurde nicht gezeigt");
		}

		/// <summary>
		/// Taps a cell of a list form's grid, as a finger on the screen would.
		/// </summary>
		public static void Antippen(Form iListe, int iZeile, int iSpalte)
		{
			DataGrid grid = null;
			foreach (Control c in iListe.Controls) if (c is DataGrid) grid = (DataGrid)c;
			System.Drawing.Rectangle r = grid.GetCellBounds(iZeile, iSpalte);
			typeof(Control).GetMethod("OnMouseDown", Alle).Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0) });
		}

		/// <summary>
		/// The URLs that the browser stand-in recorded while iAktion ran.
		/// </summary>
		public static string[] Browser(Action iAktion)
		{
			string sDatei = Path.GetTempFileName();
			Environment.SetEnvironmentVariable("BROWSER_PROTOKOLL", sDatei);
			iAktion();
			for (int i = 0; i < 50 && new FileInfo(sDatei).Length == 0; i++) Thread.Sleep(100);
			Thread.Sleep(300);
			string[] Urls = File.ReadAllLines(sDatei);
			File.Delete(sDatei);
			return Urls;
		}
	}

	/// <summary>
	/// Keeps the data files of the output directory and puts them back on Dispose.
	/// </summary>
	internal class DatenSicherung : IDisposable
	{
		private readonly Dictionary<string, byte[]> Dateien = new Dictionary<string, byte[]>();

		public DatenSicherung()
		{
			foreach (string sDatei in Directory.GetFiles(PPCStuff.ExecutableDirectory, "*.txt", SearchOption.AllDirectories))
				Dateien[sDatei] = File.ReadAllBytes(sDatei);
		}

		public void Dispose()
		{
			foreach (string sDatei in Directory.GetFiles(PPCStuff.ExecutableDirectory, "*.*", SearchOption.AllDirectories))
				if ((sDatei.EndsWith(".txt") || sDatei.EndsWith(".alt") || sDatei.EndsWith(".neu")) && !Dateien.ContainsKey(sDatei))
					File.Delete(sDatei);
			foreach (KeyValuePair<string, byte[]> Datei in Dateien)
				File.WriteAllBytes(Datei.Key, Datei.Value);
			foreach (string sOrdner in Directory.GetDirectories(PPCStuff.ExecutableDirectory))
				if (Directory.GetFileSystemEntries(sOrdner).Length == 0)
					Directory.Delete(sOrdner);
		}
	}
}
