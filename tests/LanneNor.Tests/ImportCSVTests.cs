/*
 * Writes small tab-separated CSV files into a temporary folder, imports them into a newly created
 * database, and reads back DEVICES, CONFIG and the per-device HISTORICAL_ table to check what the
 * import stored.
 */
using System;
using System.IO;
using System.Linq;
using Common;
using LanneNor.ThisProject;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LanneNor.Tests
{
	public class ImportCSVTests
	{
		const string Imei = "35693803123456A";
		/// <summary>
		/// xUnit builds a new instance for each test, so every test gets its own folder and empty
		/// database.
		/// </summary>
		readonly string _folder = Path.Combine(Path.GetTempPath(), "LanneNorTests", Guid.NewGuid().ToString());

		public ImportCSVTests()
		{
			Directory.CreateDirectory(_folder);
			Utility.currentDb = Path.Combine(_folder, "Dati.mdb");
			ManageMDB.CreateNewMDB(Utility.currentDb);
		}

		bool Import(string fileName, params string[] lines)
		{
			string file = Path.Combine(_folder, fileName);
			File.WriteAllLines(file, lines);
			return ImportCSV.ImportFile(file, "File 1 di 1: " + fileName, 0, (statusString, pct, pctTotal) => { });
		}

		object[][] Rows(string sql)
		{
			AccessConn conn = new AccessConn(Utility.currentDb);
			var reader = conn.DataReaderOpen(sql);
			var rows = new System.Collections.Generic.List<object[]>();
			while (reader.Read())
			{
				// The column count comes from splitting the query on commas, so queries here may
				// hold commas only between selected columns.
				rows.Add(Enumerable.Range(0, sql.Split(',').Length).Select(i => reader[i]).ToArray());
			}
			conn.Close();
			return rows.ToArray();
		}

		[Fact]
		public void ImportFile_WritesDeviceChannelsAndValues()
		{
			// The file name gives the device code and description, "Name (unit)" headers give
			// channel description and unit, "1,25" is read as 1.25, and an empty cell is stored as
			// DBNull.
			Assert.True(Import(Imei + " - Caldaia.csv",
				"Date-time\tType\tTemperatura (C)\tPressione (bar)",
				"2021-03-01 10:00:00\tA\t21.5\t1,25",
				"2021-03-01 10:05:00\tA\t22\t"));

			Assert.Equal(new[] { new object[] { Imei, "Caldaia" } }, Rows("SELECT cdImei, deDescrizione FROM DEVICES"));
			Assert.Equal(new[] { new object[] { "Temperatura", "C" }, new object[] { "Pressione", "bar" } },
				Rows("SELECT deDescrizione, deUnitaMisura FROM CONFIG ORDER BY idConfig"));
			Assert.Equal(new[]
			{
				new object[] { new DateTime(2021, 3, 1, 10, 0, 0), "A", 21.5m, 1.25m },
				new object[] { new DateTime(2021, 3, 1, 10, 5, 0), "A", 22m, DBNull.Value }
			}, Rows("SELECT dtLastUpd, cdTipo, FLD_1, FLD_2 FROM HISTORICAL_" + Imei + " ORDER BY dtLastUpd"));
		}

		[Fact]
		public void ImportFile_Rules()
		{
			// più di 20 canali: i primi 20 con l'INSERT, gli altri con un UPDATE
			string header = "Date-time\tType\t" + string.Join("\t", Enumerable.Range(1, 22).Select(i => "C" + i));
			Assert.True(Import(Imei + " - Molti canali.csv", header,
				"2019-06-01 08:00:00\tA\t" + string.Join("\t", Enumerable.Range(1, 22))));
			// With 22 channels, FLD_21 and FLD_22 still hold 21 and 22, so the values past the
			// INSERT's 20 reach the row.
			Assert.Equal(new[] { new object[] { 1m, 20m, 21m, 22m } }, Rows("SELECT FLD_1, FLD_20, FLD_21, FLD_22 FROM HISTORICAL_" + Imei));

			// due righe della stessa data e tipo finiscono in una riga sola
			Assert.True(Import(Imei + " - Stessa data.csv", "Date-time\tType\tC1\tC2",
				"2020-01-01 00:00:00\tB\t5\t",
				"2020-01-01 00:00:00\tB\t\t6",
				"2020-02-01 00:00:00\tB\t7\t8"));
			// The two 2020-01-01 B rows merge into one row holding 5 and 6.
			Assert.Equal(new[] { new object[] { 5m, 6m }, new object[] { 7m, 8m } },
				Rows("SELECT FLD_1, FLD_2 FROM HISTORICAL_" + Imei + " WHERE cdTipo = 'B' ORDER BY dtLastUpd"));

			// [yyyy] nel nome del file sostituisce le righe di quell'anno
			Assert.True(Import(Imei + " - Caldaia [2020].csv", "Date-time\tType\tC1", "2020-05-05 12:00:00\tC\t9"));
			// Only the 2019 row survives beside the new one: the [2020] tag removed both B rows of
			// 2020.
			Assert.Equal(new[] { new object[] { new DateTime(2019, 6, 1, 8, 0, 0), 1m }, new object[] { new DateTime(2020, 5, 5, 12, 0, 0), 9m } },
				Rows("SELECT dtLastUpd, FLD_1 FROM HISTORICAL_" + Imei + " ORDER BY dtLastUpd"));
			// The device description becomes the last file's name without the year tag.
			Assert.Equal("Caldaia", Rows("SELECT deDescrizione FROM DEVICES")[0][0]);
		}
	}
}
