namespace LanneNor.ThisProject
{
	/// <summary>
	/// Dati comuni dell'applicazione.
	/// </summary>
	static class Utility
	{
		/// <summary>
		/// Percorso del database in uso.
		/// </summary>
		public static string currentDb;
	}
}
