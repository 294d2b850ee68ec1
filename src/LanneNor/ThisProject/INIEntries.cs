/*
 * Reads and writes the "MDB" section of the application's INI file: the template path, the
 * database to reopen at startup, and a four-slot list of recent databases kept in keys "1" to "4".
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LanneNor.ThisProject
{
	/// <summary>
	/// Gestione delle chiavi ini legate ai dati
	/// </summary>
	static class INIEntries
	{
		public static string DBTemplate
		{
			get { return global::Common.INI.ReadValue("MDB", "Template"); }
		}
		public static string CurrentDb
		{
			get { return global::Common.INI.ReadValue("MDB", "CurrentDb"); }
			set { global::Common.INI.WriteValue("MDB", "CurrentDb", value); }
		}

		public static List<string> RecentDb()
		{
			List<string> dbArray = new List<string>();

			// Always returns exactly four entries with slot 1 first, so callers can index 0 to 3
			// without checking the count.
			for (int i = 1; i <= 4; i++)
			{
				string value = global::Common.INI.ReadValue("MDB", i.ToString());
				dbArray.Add(value);
			}

			return dbArray;
		}
		public static void AddDatabase(string database)
		{
			try
			{
				List<string> dbArray = RecentDb();
				int index = dbArray.IndexOf(database);

				// An existing entry moves to the top and the others keep their order; for example,
				// A,B,C,D with C added becomes C,A,B,D.
				if (index >= 0)
				{
					dbArray.RemoveAt(index);
					global::Common.INI.WriteValue("MDB", "1", database);
					global::Common.INI.WriteValue("MDB", "2", dbArray[0]);
					global::Common.INI.WriteValue("MDB", "3", dbArray[1]);
					global::Common.INI.WriteValue("MDB", "4", dbArray[2]);
				}
				else
				{
					// For a new entry, each slot shifts down one and the old slot 4 value is
					// discarded.
					string primo = global::Common.INI.ReadValue("MDB", "1");
					string secondo = global::Common.INI.ReadValue("MDB", "2");
					string terzo = global::Common.INI.ReadValue("MDB", "3");
					global::Common.INI.WriteValue("MDB", "4", terzo);
					global::Common.INI.WriteValue("MDB", "3", secondo);
					global::Common.INI.WriteValue("MDB", "2", primo);
					global::Common.INI.WriteValue("MDB", "1", database);
				}
			}
			catch (Exception exc)
			{
				// Errors are shown to the user and swallowed, so the caller carries on even if the
				// list was not saved.
				MessageBox.Show("Errore in scrittura INI: " + exc.Message);
			}
		}

	}
}
