/*
 * Imports one delimited reading file into the Access database at Utility.currentDb, then compacts
 * that database. The file name must contain a 15-character device code. That code names a
 * HISTORICAL_ table and a DEVICES row, and an optional bracketed year in the name marks that
 * year's rows for deletion. Header columns from the third onward are matched to CONFIG rows, and
 * each new one adds a FLD_<idConfig> column. Every data row is then written to the table keyed by
 * timestamp and type. Progress goes through UpdateStatus, and each step runs only while proceed
 * stays true.
 */
#region using directives

using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Text.RegularExpressions;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using Common;

#endregion

namespace LanneNor.ThisProject
{
	internal static class ImportCSV
	{
		/// <summary>
		/// Returns the final proceed flag. Any exception is shown in a message box and returns
		/// false, and statusString and pctTotal are passed through unchanged to every UpdateStatus
		/// call.
		/// </summary>
		public static bool ImportFile(string fullPath, string statusString, int pctTotal, frmImportCSV.UpdateStatusCallback UpdateStatus)
		{
			Common.AccessConn objDBConn;
			StringBuilder sSQL = new StringBuilder(string.Empty);
			string cdImei;
			string deDescrizione;
			string tableName;
			int yearToDelete;
			string fileName;
			long totalBytes;
			long readBytes;
			bool proceed;
			string nameWitoutExtension;
			Regex regex;
			System.Text.RegularExpressions.Match match;
			string year;
			OleDbDataReader objReaderTemp;
			DateTime importDate;
			DialogResult dialogResult;
			bool isNewDevice;
			OleDbDataReader objReaderCheck;
			bool newTable;
			OleDbDataReader objReader;
			FileInfo fileInfo;
			StreamReader sr;
			char delim;
			List<KeyValuePair<int, int>> channels;
			string item;
			int pct;
			int pos;
			int totCols;
			string[] items;
			int i;
			string cdChannel;
			string unitaMisura;
			int idConfig;
			Regex regexUnitaMisura;
			Match matchUnitaMisura;
			bool insertNewChannel;
			OleDbDataReader rdr;
			KeyValuePair<int, int> idConfig_ItemsIndex;
			DateTime dtRilev;
			string ultDtRilev;
			int shift;
			string[] data;
			DateTime newDtRilev;
			string newCdTipo;
			int j;
			int k;
			int l;
			string value;
			decimal num;
			bool writingValues;
			int n;
			string updValue;
			decimal updNum;
			JRO.JetEngine engine;
			string srcConnStr;
			string destConnStr;
			bool functionReturnValue;
			
			try
			{
				objDBConn = new AccessConn(Utility.currentDb);
				

				cdImei = string.Empty;
				deDescrizione = string.Empty;
				tableName = string.Empty;
				yearToDelete = 0;
				fileName = string.Empty;
				
				totalBytes = 0;
				readBytes = 0;
				
				proceed = true;
				proceed = File.Exists(fullPath);
				if (!proceed)
				{
					MessageBox.Show("Il file selezionato " + fullPath + " non esiste, impossibile procedere con l\'importazione.", "Importazione CSV", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					proceed = false;
				}
				
				if (proceed)
				{
					nameWitoutExtension = System.IO.Path.GetFileNameWithoutExtension(fullPath);
					regex = new System.Text.RegularExpressions.Regex("[01234567890ABCDEF]{15}");
					// The code is the first run of 15 characters drawn from digits and A–F. For a
					// name like "<code> - Cella 1 [nnnn]", deDescrizione ends up "Cella 1" and
					// yearToDelete becomes nnnn.
					match = regex.Match(nameWitoutExtension);
					if (match.Success)
					{
						cdImei = match.Value;
						// If the code is not followed by " - ", nothing is removed here and
						// deDescrizione still contains the code.
						deDescrizione = nameWitoutExtension.Replace(cdImei + " - ", string.Empty);
						tableName = "HISTORICAL_" + cdImei;
						regex = new System.Text.RegularExpressions.Regex(@"\[\d{4}\]");
						match = regex.Match(deDescrizione);
						if (match.Success)
						{
							year = match.Value;
							regex = new System.Text.RegularExpressions.Regex(@"\d{4}");
							match = regex.Match(year);
							if (match.Success)
							{
								yearToDelete = Convert.ToInt32(match.Value);
								// Only the form with a leading space is stripped, so a bracketed
								// year with no space before it stays in the description.
								deDescrizione = deDescrizione.Replace(" " + year, string.Empty);
							}
						}
					}
					else
					{
						MessageBox.Show("Il file selezionato " + fullPath + " non ha un nome file valido (deve contenere l'imei della Torrorio).", "Importazione CSV", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						proceed = false;
					}
				}
				
				if (proceed)
				{
					fileName = System.IO.Path.GetFileName(fullPath);
					sSQL.Length = 0;
					sSQL.AppendFormat("SELECT dtImportazione AS dtImportazione FROM IMPORTED_FILES ");
					sSQL.AppendFormat("WHERE deNomeFile = {0} ", Strings.MDBFormat(fileName, eDBFmt.Testo));
					sSQL.AppendFormat("ORDER BY dtImportazione DESC ");
					objReaderTemp = objDBConn.DataReaderOpen(sSQL);
					// Because of the descending order, the first row is the most recent import,
					// and its date is the one shown. Choosing Cancel stops the import.
					if (objReaderTemp.Read())
					{
						importDate = Utils.DenullDateTime(objReaderTemp["dtImportazione"]);
						
						dialogResult = MessageBox.Show("Il file " + fileName + " è già stato importato precedentemente, in data " + importDate.ToString("dd/MM/yyyy") + ".\r\nUna nuova importazione potrebbe creare dei duplicati nei dati storici. Continuare?", "Importazione CSV", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
						proceed = dialogResult == DialogResult.OK;
					}
					objDBConn.DataReaderClose(objReaderTemp);
				}
				
				if (proceed)
				{
					//registro l'importazione
					sSQL.Length = 0;
					// The file is recorded before any rows are read, so a later run asks again
					// even if this run stops partway.
					sSQL.AppendFormat("INSERT INTO IMPORTED_FILES (deNomeFile, dtImportazione) ");
					sSQL.AppendFormat("VALUES ({0}, {1}) ", Strings.MDBFormat(fileName, eDBFmt.Testo), Strings.MDBFormat(DateTime.Now, eDBFmt.DataOraMinSec));
					objDBConn.Execute(sSQL);
					
					//creo un record in DEVICES
					//se esiste provo ad aggiornarlo
					isNewDevice = true;
					sSQL.Length = 0;
					sSQL.AppendFormat("SELECT 1 ");
					sSQL.AppendFormat("FROM DEVICES ");
					sSQL.AppendFormat("WHERE cdImei = {0} ", Strings.MDBFormat(cdImei, eDBFmt.Testo));
					objReaderCheck = objDBConn.DataReaderOpen(sSQL);
					// The existing row decides insert versus update, and the description is
					// rewritten from the file name on every import.
					if (objReaderCheck.HasRows)
					{
						isNewDevice = false;
					}
					objReaderCheck.Close();
					
					if (isNewDevice)
					{
						sSQL.Length = 0;
						sSQL.AppendFormat("INSERT INTO DEVICES (cdImei, deDescrizione) ");
						sSQL.AppendFormat("VALUES ({0}, {1}) ", Strings.MDBFormat(cdImei, eDBFmt.Testo), Strings.MDBFormat(deDescrizione, eDBFmt.Testo));
						objDBConn.Execute(sSQL);
					}
					else
					{
						sSQL.Length = 0;
						sSQL.AppendFormat("UPDATE DEVICES SET ");
						sSQL.AppendFormat("deDescrizione = {0} ", Strings.MDBFormat(deDescrizione, eDBFmt.Testo));
						sSQL.AppendFormat("WHERE cdImei = {0} ", Strings.MDBFormat(cdImei, eDBFmt.Testo));
						objDBConn.Execute(sSQL);
					}
					
					//creo la tabella dedicata per i dati storici di questo dispositivo (se non esiste già)
					newTable = false;
					sSQL.Length = 0;
					sSQL.AppendFormat("SELECT 1 FROM {0} ", tableName);
					objReader = null;
					// The table's existence is tested by querying it, and any exception at all is
					// taken to mean that the table is missing.
					try
					{
						objReader = objDBConn.DataReaderOpen(sSQL);
					}
					catch
					{
						newTable = true;
					}
					objDBConn.DataReaderClose(objReader);
					
					if (newTable)
					{
						sSQL.Length = 0;
						// A new table starts with only the key columns, and channel columns are
						// added as CONFIG rows are created. The composite key (dtLastUpd, cdTipo)
						// allows one row per timestamp and type pair.
						sSQL.AppendFormat("CREATE TABLE {0} ", tableName);
						sSQL.AppendFormat("(dtLastUpd DATETIME NOT NULL, cdTipo CHAR(1) NOT NULL) ");
						objDBConn.Execute(sSQL);
						
						sSQL.Length = 0;
						sSQL.AppendFormat("ALTER TABLE {0} ", tableName);
						sSQL.AppendFormat("ADD CONSTRAINT {0}_PK PRIMARY KEY (dtLastUpd, cdTipo) ", tableName);
						objDBConn.Execute(sSQL);
						
						sSQL.Length = 0;
						sSQL.AppendFormat("CREATE INDEX {0}_IDXData ON {0} (dtLastUpd) ", tableName);
						objDBConn.Execute(sSQL);
					}
					
					//controllo se era richiesto di cancellare uno specifico anno
					if (yearToDelete > 0)
					{
						sSQL.Length = 0;
						sSQL.AppendFormat("DELETE FROM HISTORICAL_{0} ", cdImei);
						sSQL.AppendFormat("WHERE YEAR(dtLastUpd) = {0} ", Strings.MDBFormat(yearToDelete, eDBFmt.Numero));
						objDBConn.Execute(sSQL);
					}
					
					//leggo il file riga per riga
					fileInfo = new FileInfo(fullPath);
					// Progress adds each line's character count plus 2 for CR LF, compared with
					// the file's size in bytes, and is capped at 100. For example, a 1000-byte
					// file whose first line has 48 characters reports 5%.
					totalBytes = fileInfo.Length;
					sr = new StreamReader(fullPath, System.Text.Encoding.Default);
					// An empty file writes no rows but still returns true.
					if (sr.Peek() > -1)
					{
						delim = '\t';
						
						channels = new List<KeyValuePair<int, int>>();
						
						//leggo l'intestazione delle colonne
						item = sr.ReadLine();
						readBytes += item.Length + 2;
						pct = (int)(Math.Round((decimal)(readBytes) / (decimal)(totalBytes) * 100, 0));
						if (pct > 100)
						{
							pct = 100;
						}
						UpdateStatus(statusString, pct, pctTotal);
						pos = item.IndexOf("Date-time");
						if (pos >= 0)
						{
							// The delimiter is taken at index 9, the length of "Date-time", which
							// is the character right after that label when the header begins with
							// it. For example, "Date-time;Type;..." gives ';'.
							delim = item["Date-time".Length];
						}
						else
						{
							MessageBox.Show("Formato file non valido (err. 0001), contattare il supporto tecnico.", "Importazione CSV", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							proceed = false;
						}
						totCols = 0;
						if (proceed)
						{
							items = item.Split(delim);
							totCols = items.Length;
							// Columns 0 and 1 hold the timestamp and the type. Each later
							// non-empty header adds an (idConfig, column index) pair to channels,
							// and data rows are read by those pairs.
							for (i = 2; i <= items.Length - 1; i++)
							{
								item = items[i];
								cdChannel = string.Empty;
								unitaMisura = string.Empty;
								
								idConfig = -1;
								
								//verifico se il sensore (se c'è) ha l'indicazione della unità di misura
								regexUnitaMisura = new System.Text.RegularExpressions.Regex(@"\(.*?\)");
								// The last parenthesized group sets the unit, so "Temp (°C)" gives
								// the unit °C and the name "Temp". Only the " (unit)" form with a
								// space is removed.
								matchUnitaMisura = regexUnitaMisura.Match(item);
								while (matchUnitaMisura.Success)
								{
									unitaMisura = matchUnitaMisura.Value.Substring(1, matchUnitaMisura.Value.Length - 2);
									matchUnitaMisura = matchUnitaMisura.NextMatch();
								}
								if (!string.IsNullOrEmpty(unitaMisura))
								{
									item = item.Replace(" (" + unitaMisura + ")", string.Empty);
								}
								
								insertNewChannel = false;
								sSQL.Length = 0;
								sSQL.AppendFormat("SELECT idConfig FROM CONFIG ", cdImei);
								sSQL.AppendFormat("WHERE cdImei = {0} ", Strings.MDBFormat(cdImei, eDBFmt.Testo));
								sSQL.AppendFormat("AND   deDescrizione = {0} ", Strings.MDBFormat(item, eDBFmt.Testo));
								// Channels are matched by device and by header text with the unit
								// removed. A match reuses its idConfig, so its FLD_ column already
								// exists.
								rdr = objDBConn.DataReaderOpen(sSQL);
								if (rdr.Read())
								{
									idConfig = Utils.DenullInt32(rdr["idConfig"]);
								}
								else
								{
									insertNewChannel = true;
								}
								objDBConn.DataReaderClose(rdr);
								
								if (insertNewChannel && !string.IsNullOrEmpty(item))
								{
									sSQL.Length = 0;
									sSQL.AppendFormat("INSERT INTO CONFIG (cdImei, deDescrizione, deUnitaMisura) ");
									sSQL.AppendFormat("VALUES ({0}, {1}, {2}) ", Strings.MDBFormat(cdImei, eDBFmt.Testo), Strings.MDBFormat(item, eDBFmt.Testo), Strings.MDBFormat(unitaMisura, eDBFmt.Testo));
									// @@IDENTITY is read on the same connection right after the
									// insert to get the new idConfig. The new table column is
									// named from that id and holds DECIMAL(18,6) values.
									objDBConn.Execute(sSQL);
		
									sSQL.Length = 0;
									sSQL.AppendFormat("SELECT @@IDENTITY ");
									rdr = objDBConn.DataReaderOpen(sSQL);
									rdr.Read();
									idConfig = Utils.DenullInt32(rdr[0]);
									
									sSQL.Length = 0;
									sSQL.AppendFormat("ALTER TABLE {0} ADD FLD_{1} DECIMAL(18,6) ", tableName, idConfig.ToString());
									objDBConn.Execute(sSQL);
								}
								
								// A header with empty text gets no channel, so that column is
								// never read from the data rows.
								if (!string.IsNullOrEmpty(item))
								{
									idConfig_ItemsIndex = new KeyValuePair<int, int>(idConfig, i);
									channels.Add(idConfig_ItemsIndex);
								}
							}
						}
						if (proceed)
						{
							//leggo riga per riga
							dtRilev = DateTime.MinValue;
							ultDtRilev = string.Empty;
							// dtRilev and ultDtRilev keep the previous row's key, so a row with
							// the same key as the previous one is merged into that row instead of
							// inserted.
							shift = 0;
							while (sr.Peek() > -1)
							{
								item = sr.ReadLine();
								readBytes += item.Length + 2;
								pct = (int)(Math.Round((decimal)(readBytes) / (decimal)(totalBytes) * 100, 0));
								if (pct > 100)
								{
									pct = 100;
								}
								UpdateStatus(statusString, pct, pctTotal);
								data = item.Split(delim);
								// A row with fewer fields than the header reads each channel that
								// many positions earlier. For example, with a 10-column header and
								// a 9-field row, channel column 5 is read from data[4].
								shift = totCols - data.Length;
								newDtRilev = Convert.ToDateTime(data[0]);
								newCdTipo = data[1];
								if (dtRilev != newDtRilev || ultDtRilev != newCdTipo)
								{
									j = 0;
									// Values go out in groups of 20: the first group is an INSERT
									// and each later group is an UPDATE on the same key. For
									// example, 45 channels give one INSERT of 20, one UPDATE of 20
									// and one UPDATE of 5.
									while (j <= (channels.Count - 1))
									{
										if (j == 0)
										{
											sSQL.Length = 0;
											sSQL.AppendFormat("INSERT INTO {0} ", tableName);
											sSQL.AppendFormat("(dtLastUpd, cdTipo, ");
											for (k = 1; k <= 20; k++)
											{
												// l runs over the same 20 channels that the VALUES
												// loop below fills. The comma is left out after the
												// last channel or after the 20th column.
												l = j + k - 1;
												if (l > (channels.Count - 1))
												{
													break;
												}
												sSQL.AppendFormat("FLD_{0}", channels[l].Key);
												if (l < (channels.Count - 1) && k < 20)
												{
													sSQL.AppendFormat(", ");
												}
											}
											sSQL.AppendFormat(") ");
											sSQL.AppendFormat("VALUES ({0}, {1}, ", Strings.MDBFormat(newDtRilev, eDBFmt.DataOraMinSec), Strings.MDBFormat(newCdTipo, eDBFmt.Testo));
											for (k = 1; k <= 20; k++)
											{
												value = data[channels[j].Value - shift];
												if (!string.IsNullOrEmpty(value))
												{
													// Both '.' and ',' are turned into the culture's
													// separator, so "1.5" and "1,5" both parse as 1.5.
													// An empty cell is written as NULL.
													value = value.Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
													value = value.Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
													num = Convert.ToDecimal(value);
													sSQL.AppendFormat("{0}", Strings.MDBFormat(num, eDBFmt.Numero));
												}
												else
												{
													sSQL.AppendFormat("NULL");
												}
												if (j < (channels.Count - 1) && k < 20)
												{
													sSQL.AppendFormat(", ");
												}
												
												j++;
												if (j == channels.Count)
												{
													break;
												}
											}
											sSQL.AppendFormat(") ");
											objDBConn.Execute(sSQL);
										}
										else
										{
											writingValues = false;
											sSQL.Length = 0;
											sSQL.AppendFormat("UPDATE {0} SET ", tableName);
											for (n = 1; n <= 20; n++)
											{
												if (j <= (channels.Count - 1))
												{
													updValue = data[channels[j].Value - shift];
													if (!string.IsNullOrEmpty(updValue))
													{
														updValue = updValue.Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
														updValue = updValue.Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
														updNum = Convert.ToDecimal(updValue);
														sSQL.AppendFormat("FLD_{0} = {1} , ", channels[j].Key, Strings.MDBFormat(updNum, eDBFmt.Numero));
														writingValues = true;
													}
												}
												j++;
												if (j == channels.Count)
												{
													break;
												}
											}
											// Cutting 2 characters drops the trailing ", ". If
											// nothing was appended, the cut eats into "SET ", but
											// writingValues stays false and the statement is not
											// run.
											sSQL.Length = sSQL.Length - 2;
											sSQL.AppendFormat("WHERE dtLastUpd = {0} ", Strings.MDBFormat(newDtRilev, eDBFmt.DataOraMinSec));
											sSQL.AppendFormat("AND   cdTipo = {0} ", Strings.MDBFormat(newCdTipo, eDBFmt.Testo));
											if (writingValues)
											{
												objDBConn.Execute(sSQL);
											}
										}
									}
									
									// The key is updated only after the INSERT and UPDATE
									// statements for this row have run.
									ultDtRilev = newCdTipo;
									dtRilev = newDtRilev;
								}
								else
								{
									// For a repeated key, one UPDATE covers all channels and sets
									// only the non-empty cells, so blank cells keep the values
									// already stored.
									writingValues = false;
									sSQL.Length = 0;
									sSQL.AppendFormat("UPDATE {0} SET ", tableName);
									for (k = 0; k <= (channels.Count - 1); k++)
									{
										value = data[channels[k].Value - shift];
										if (!string.IsNullOrEmpty(value))
										{
											value = value.Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
											value = value.Replace(",", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
											num = Convert.ToDecimal(value);
											sSQL.AppendFormat("FLD_{0} = {1} , ", channels[k].Key, Strings.MDBFormat(num, eDBFmt.Numero));
											writingValues = true;
										}
									}
									sSQL.Length = sSQL.Length - 2;
									sSQL.AppendFormat("WHERE dtLastUpd = {0} ", Strings.MDBFormat(newDtRilev, eDBFmt.DataOraMinSec));
									sSQL.AppendFormat("AND   cdTipo = {0} ", Strings.MDBFormat(newCdTipo, eDBFmt.Testo));
									if (writingValues)
									{
										objDBConn.Execute(sSQL);
									}
								}
							}
						}
					}
					sr.Close();
					sr.Dispose();
				}
				
				objDBConn.Close();
				// Compaction runs after every import, including one that stopped early. It writes
				// a copy to the path plus "tmp", copies that over the database and deletes it. Any
				// failure here is caught and does not change the return value.
				Thread.Sleep(1000);
				try
				{
					engine = new JRO.JetEngineClass();
					srcConnStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Utility.currentDb;
					destConnStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Utility.currentDb + "tmp";
					engine.CompactDatabase(srcConnStr, destConnStr);
					File.Copy(Utility.currentDb + "tmp", Utility.currentDb, true);
					File.Delete(Utility.currentDb + "tmp");
				}
				catch
				{
					objDBConn.Close();
				}
				
				if (!proceed)
				{
					// Reached for a missing file, an invalid name, a cancelled re-import or a
					// header without "Date-time".
					Utils.MsgBoxExclamation("File " + fullPath + " non importato.");
				}
				
				functionReturnValue = proceed;
			}
			catch (Exception e)
			{
				MessageBox.Show("Errore durante l'importazione del file " + fullPath + "\r\n" + e.Message, "Errore", MessageBoxButtons.OK, MessageBoxIcon.Error);
				functionReturnValue = false;
			}
			return functionReturnValue;
		}
	}
}
