/*
 * Checks that the recent-database list in the INI file keeps four paths, newest first, and that
 * re-adding a listed path moves it to the front.
 */
using Common;
using LanneNor.ThisProject;
using Xunit;

namespace LanneNor.Tests
{
	public class INIEntriesTests
	{
		[Fact]
		public void AddDatabase_KeepsTheFourMostRecentFirst()
		{
			// Blanks all four MDB slots so entries left by earlier runs cannot leak into the
			// expected list.
			for (int i = 1; i <= 4; i++)
			{
				INI.WriteValue("MDB", i.ToString(), string.Empty);
			}
			foreach (string db in new[] { "a.mdb", "b.mdb", "c.mdb", "d.mdb", "e.mdb" })
			{
				INIEntries.AddDatabase(db);
			}
			Assert.Equal(new[] { "e.mdb", "d.mdb", "c.mdb", "b.mdb" }, INIEntries.RecentDb());

			INIEntries.AddDatabase("c.mdb");
			Assert.Equal(new[] { "c.mdb", "e.mdb", "d.mdb", "b.mdb" }, INIEntries.RecentDb());
		}
	}
}
