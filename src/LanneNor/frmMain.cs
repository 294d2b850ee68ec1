/*
 * Main window that tracks the current Access database, chosen by creating one from the template,
 * opening a file or picking a recent entry. Each choice goes through SetCurrentDb, which stores it
 * in Utility.currentDb, the INI recent list and the label. On startup it reopens the database
 * saved in the INI and ticks the reload box. On closing it saves the current database only if that
 * box is still ticked, and otherwise clears the saved value.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;

using LanneNor.ThisProject;

namespace LanneNor
{
	public partial class frmMain : Form
	{
		public frmMain()
		{
			InitializeComponent();
		}

		private void frmMain_Load(object sender, EventArgs e)
		{
			lblDbCorrente.Text = string.Empty;
			ShowRecentDb();
			string currentDb = INIEntries.CurrentDb;
			if (!string.IsNullOrEmpty(currentDb))
			{
				// SetCurrentDb also moves this database to the top of the recent list.
				SetCurrentDb(currentDb);
				chkReloadDb.Checked = true;
			}
		}

		private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
		{
			// An empty string makes the next frmMain_Load skip reopening.
			INIEntries.CurrentDb = chkReloadDb.Checked ? Utility.currentDb : string.Empty;
		}

		/// <summary>
		/// Rende corrente il database indicato.
		/// </summary>
		private void SetCurrentDb(string file)
		{
			Utility.currentDb = file;
			INIEntries.AddDatabase(file);
			lblDbCorrente.Text = file;
			// The menu is refreshed after AddDatabase so it shows the reordered list.
			ShowRecentDb();
		}

		/// <summary>
		/// Mostra i database recenti nel menu (le voci vuote sono nascoste).
		/// </summary>
		private void ShowRecentDb()
		{
			List<string> recentDb = INIEntries.RecentDb();
			ToolStripMenuItem[] items = { databaseRecente1ToolStripMenuItem, databaseRecente2ToolStripMenuItem, databaseRecente3ToolStripMenuItem, databaseRecente4ToolStripMenuItem };
			for (int i = 0; i < items.Length; i++)
			{
				items[i].Text = recentDb[i];
				// Empty slots are hidden, so the menu shows only stored paths.
				items[i].Visible = !string.IsNullOrEmpty(recentDb[i]);
			}
		}

		private void nuovoDatabaseToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Filter = "Database Access (*.mdb)|*.mdb";
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				ManageMDB.CreateNewMDB(dlg.FileName);
				SetCurrentDb(dlg.FileName);
			}
		}

		private void caricaDatabaseToolStripMenuItem_Click(object sender, EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = "Database Access (*.mdb)|*.mdb";
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				SetCurrentDb(dlg.FileName);
			}
		}

		private void databaseRecenteToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// All four recent items share this handler, and the item's text holds the full path.
			SetCurrentDb(((ToolStripMenuItem)sender).Text);
		}

		private void importaCSVToolStripMenuItem_Click(object sender, EventArgs e)
		{
			using (frmImportCSV frm = new frmImportCSV())
			{
				frm.ShowDialog(this);
			}
		}

		private void esciToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Common.Utils.MsgBoxInfo(Application.ProductName + " versione " + Application.ProductVersion, "About");
		}
	}
}
