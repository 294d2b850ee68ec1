// Stand-in di JRO (Microsoft Jet and Replication Objects 2.1), che fuori da Windows non c'è: compatta il
// database SQLite della stringa di connessione d'origine in un file nuovo con VACUUM INTO.
using Mono.Data.Sqlite;

namespace JRO
{
	public interface JetEngine
	{
		void CompactDatabase(string SourceConnection, string Destconnection);
	}

	public class JetEngineClass : JetEngine
	{
		/// <summary>
		/// Compatta il database di SourceConnection nel file di Destconnection, che non deve esistere.
		/// </summary>
		public void CompactDatabase(string SourceConnection, string Destconnection)
		{
			using (System.Data.OleDb.OleDbConnection source = new System.Data.OleDb.OleDbConnection(SourceConnection))
			{
				source.Open();
				using (SqliteCommand vacuum = new SqliteCommand("VACUUM INTO @dest", source.sqlite))
				{
					vacuum.Parameters.AddWithValue("@dest", System.Data.OleDb.OleDbConnection.DataSource(Destconnection));
					vacuum.ExecuteNonQuery();
				}
			}
		}
	}
}
