using System.IO;
using System.Windows.Forms;

using System.Data.OleDb;
using JRO; // reference to JRO (Microsoft Jet and Replication Objects 2.1 Library)

namespace LanneNor.ThisProject
{
	/// <summary>
	/// Classe statica per la gestione del database corrente.
	/// </summary>
	public static class ManageMDB
	{
		/// <summary>
		/// Creazione di un nuovo database vuoto.
		/// </summary>
		public static void CreateNewMDB(string fileName)
		{
			string databaseTemplate = Path.Combine(Application.StartupPath, INIEntries.DBTemplate);
			File.Copy(databaseTemplate, fileName, true);
		}
	}
}
