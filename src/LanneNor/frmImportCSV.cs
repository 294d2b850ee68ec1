/*
 * Imports the CSV files the user picks, one after another on the UI thread, handing
 * ImportCSV.ImportFile a status line, the file's starting share of the total progress and
 * UpdateStatus as its progress callback.
 */
using System;
using System.IO;
using System.Windows.Forms;

using LanneNor.ThisProject;

namespace LanneNor
{
	public partial class frmImportCSV : Form
	{
		public delegate void UpdateStatusCallback(string statusString, int pct, int pctTotal);

		public frmImportCSV()
		{
			InitializeComponent();
		}

		private void btnSelezionaFile_Click(object sender, EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = "File CSV (*.csv)|*.csv|Tutti i file (*.*)|*.*";
			dlg.Multiselect = true;
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				// Disabled because DoEvents in UpdateStatus processes clicks, which could
				// otherwise start a second import mid-loop.
				btnSelezionaFile.Enabled = false;
				for (int i = 0; i < dlg.FileNames.Length; i++)
				{
					string statusString = "File " + (i + 1).ToString() + " di " + dlg.FileNames.Length.ToString() + ": " + Path.GetFileName(dlg.FileNames[i]);
					// Integer division: with 3 files the starts are 0, 33 and 66.
					ImportCSV.ImportFile(dlg.FileNames[i], statusString, i * 100 / dlg.FileNames.Length, UpdateStatus);
				}
				UpdateStatus("Importazione terminata.", 100, 100);
				btnSelezionaFile.Enabled = true;
			}
		}

		private void UpdateStatus(string statusString, int pct, int pctTotal)
		{
			lblStato.Text = statusString;
			Common.Utils.ProgressBarShowPct(pbFile, pct);
			Common.Utils.ProgressBarShowPct(pbTotale, pctTotal);
			// Lets the form repaint while the import blocks this thread.
			Application.DoEvents();
		}
	}
}
