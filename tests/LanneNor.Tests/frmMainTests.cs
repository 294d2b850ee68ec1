/*
 * Checks that showing the main form opens the database path stored in the INI file, putting it in
 * Utility.currentDb, at the top of the recent list, and keeping it current.
 */
using System.IO;
using LanneNor.ThisProject;
using Xunit;

namespace LanneNor.Tests
{
	public class frmMainTests
	{
		[Fact]
		public void Load_ReopensTheDatabaseToReload()
		{
			string db = Path.Combine(Path.GetTempPath(), "LanneNorReload.mdb");
			INIEntries.CurrentDb = db;
			// Cleared first so the assertion proves loading the form set it.
			Utility.currentDb = null;

			using (frmMain form = new frmMain())
			{
				form.Show();
				form.Close();
			}

			Assert.Equal(db, Utility.currentDb);
			Assert.Equal(db, INIEntries.RecentDb()[0]);
			Assert.Equal(db, INIEntries.CurrentDb);
		}
	}
}
