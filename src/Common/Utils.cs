using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Diagnostics;

#pragma warning disable 0168

namespace Common
{
	/// <summary>
	/// Raccolta di funzioni varie.
	/// </summary>
	public static class Utils
	{
		private static readonly object _lockWriteLog = new object();
		/// <summary>
		/// pct must lie within the bar's Minimum and Maximum, or setting Value throws. The text is
		/// not retained and the next repaint of the control erases it.
		/// </summary>
		public static void ProgressBarShowPct(ProgressBar pBar, int pct)
		{
			//aggiorna il valore della progress bar
			pBar.Value = pct;
			//stampa, sovrapposizione, il testo con la percentuale 
			pBar.CreateGraphics().DrawString(
				pct.ToString() + "%",
				new Font("Arial", (float)8.25, FontStyle.Regular),
				Brushes.Black,
				new PointF(pBar.Width / 2 - 10, pBar.Height / 2 - 7));
		}
		public static void WriteLog(string message)
		{
			WriteLog(message, false);
		}
		public static void WriteLog(string message, bool isError)
		{
			// Serialises appends from concurrent threads to the same files.
			lock (_lockWriteLog)
			{
				try
				{
					string logFolder = Path.Combine(Application.StartupPath, "Log");
					if (!Directory.Exists(logFolder))
					{
						Directory.CreateDirectory(logFolder);
					}
					// One file per day, named from the current date.
					string fileName = Path.Combine(logFolder, DateTime.Now.ToString("yyyyMMdd") + ".txt");
					string msgHead = DateTime.Now.ToString("HH:mm:ss");
					msgHead += isError ? " - ERRORE" : string.Empty;
					msgHead += ": ";
					File.AppendAllText(fileName, msgHead + message + "\r\n");
					if (isError)
					{
						// Errors are also appended to a single file with the full date prepended,
						// since that file is not split by day.
						string logfile = Path.Combine(Application.StartupPath, "errors.log");
						File.AppendAllText(logfile, DateTime.Now.ToString("yyyy/MM/dd") + " " + msgHead + message + "\r\n");
					}
				}
				catch (Exception exc)
				{
					// Any file failure falls back to the Windows event log, with the assembly name
					// as the source.
					EventLog.WriteEntry(GetAssemblyName(),"Errore di scrittura file: " + exc.Message, EventLogEntryType.Error);
				}
			}
		}
		/// <summary>
		/// Visualizza una messagebox di informazione con titolo assente.
		/// </summary>
		public static void MsgBoxInfo(string message)
		{
			MessageBox.Show(message,string.Empty,MessageBoxButtons.OK,MessageBoxIcon.Information);
		}
		/// <summary>
		/// Visualizza una messagebox di informazione.
		/// </summary>
		public static void MsgBoxInfo(string message, string title)
		{
			MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
		/// <summary>
		/// Visualizza una messagebox di esclamazione con titolo assente.
		/// </summary>
		public static void MsgBoxExclamation(string message)
		{
			MessageBox.Show(message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
		/// <summary>
		/// Visualizza una messagebox di esclamazione.
		/// </summary>
		public static void MsgBoxExclamation(string message, string title)
		{
			MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
		/// <summary>
		/// Visualizza una messagebox di errore con titolo assente.
		/// </summary>
		public static void MsgBoxError(string message)
		{
			MessageBox.Show(message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		/// <summary>
		/// Visualizza una messagebox di errore.
		/// </summary>
		public static void MsgBoxError(string message, string title)
		{
			MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		/// <summary>
		/// Restituisce il valore booleano del parametro passato.
		/// In caso di null o di DBNull, restituisce il valore di default(false).
		/// </summary>
		public static bool DenullBool(object value)
		{
			try
			{
				// Any failed conversion returns the default, not only null or DBNull, so "abc"
				// gives 0 just like DBNull.
				return Convert.ToBoolean(value);
			}
			catch
			{
				return default(bool);
			}
		}
		/// <summary>
		/// Restituisce il valore byte del parametro passato.
		/// In caso di null o di DBNull, restituisce il valore di default(0).
		/// </summary>
		public static byte DenullByte(object value)
		{
			try
			{
				return Convert.ToByte(value);
			}
			catch
			{
				return default(byte);
			}
		}
		/// <summary>
		/// Restituisce il valore int16 del parametro passato.
		/// In caso di null o di DBNull, restituisce il valore di default(0).
		/// </summary>
		public static short DenullInt16(object value)
		{
			try
			{
				return Convert.ToInt16(value);
			}
			catch
			{
				return default(short);
			}
		}
		/// <summary>
		/// Restituisce il valore int32 del parametro passato.
		/// In caso di null o di DBNull, restituisce il valore di default(0).
		/// </summary>
		public static int DenullInt32(object value)
		{
			try
			{
				return Convert.ToInt32(value);
			}
			catch
			{
				return default(int);
			}
		}
		/// <summary>
		/// Restituisce il valore int64 del parametro passato.
		/// In caso di null o di DBNull, restituisce il valore di default(0).
		/// </summary>
		public static long DenullInt64(object value)
		{
			try
			{
				return Convert.ToInt64(value);
			}
			catch
			{
				return default(long);
			}
		}
		/// <summary>
		/// Restituisce il valore decimal del parametro passato.
		/// In caso di null o di DBNull, restituisce il valore di default(0).
		/// </summary>
		public static decimal DenullDecimal(object value)
		{
			try
			{
				return Convert.ToDecimal(value);
			}
			catch
			{
				return default(decimal);
			}
		}
		/// <summary>
		/// Restituisce il valore decimal del parametro passato.
		/// In caso di null o di DBNull, restituisce il valore di default passato.
		/// </summary>
		public static decimal DenullDecimal(object value, decimal defaultValue)
		{
			// Unlike the one-argument overload, a value that is not null but cannot be converted
			// throws here.
			if (Utils.IsNullObject(value))
			{
				return defaultValue;
			}
			else
			{
				return Convert.ToDecimal(value);
			}
		}
		/// <summary>
		/// Restituisce il valore DateTime del parametro passato.
		/// In caso di null o di DBNull, restituisce il valore di default(DateTime.MinValue).
		/// </summary>
		public static DateTime DenullDateTime(object value)
		{
			try
			{
				return Convert.ToDateTime(value);
			}
			catch
			{
				return default(DateTime);
			}
		}
		/// <summary>
		/// Restituisce il valore string del parametro passato.
		/// In caso di errore, restituisce una stringa vuota.
		/// </summary>
		public static string DenullString(object value)
		{
			try
			{
				return Convert.ToString(value);
			}
			catch
			{
				return string.Empty;
			}
		}
		/// <summary>
		/// Comparazione tra 2 arrays di tipo byte.
		/// </summary>
		/// <returns>True se uguali.</returns>
		public static bool ArrayCompare(byte[] arr1, byte[] arr2)
		{
			bool ret = false;

			// Two null arrays are equal, and one null array against a non-null one is not. Arrays
			// of different length are never equal, while two empty arrays are.
			if (arr1 == null || arr2 == null)
			{
				ret = (arr1 == null && arr2 == null) ? true : false;
			}
			else if (arr1.Length == arr2.Length)
			{
				ret = true;
				for (int i = 0; i <= arr1.Length - 1; i++)
				{
					if (arr1[i] != arr2[i])
					{
						ret = false;
						break;
					}
				}
			}

			return ret;
		}
		/// <summary>
		/// Reads the byte as two packed decimal digits and returns their binary value: 0x42 gives 4
		/// * 10 + 2 = 42. A nibble above 9 is not rejected, so 0x1A gives 1 * 10 + 10 = 20.
		/// </summary>
		public static byte ByteToBCD(byte valore)
		{
			byte valBCD;

			byte parziale = Convert.ToByte(((0x0F) & valore));//abcd0000 & 00001111 = 00000000
			valBCD = parziale;
			parziale = Convert.ToByte((((0xF0) & valore)) / 16);//abcd0000 & 11110000 = abcd0000/16=0000abcd
			valBCD = (byte)(valBCD + Convert.ToByte(parziale * 10));

			return valBCD;
		}
		public static long BytesLittleEndianToInt64Unsigned(byte byte0, byte byte1, byte byte2, byte byte3)
		{
			long num = byte0;
			num += byte1 * 0x100;
			num += byte2 * 0x10000;
			// The L suffix keeps this product in long, because 0xFF * 0x1000000 would overflow
			// int.
			num += byte3 * 0x1000000L;
			return num;
		}
		/// <summary>
		/// Takes every byte from startFrom to the end of the array, least significant first, so the
		/// width comes from the array length. An empty range gives 0.
		/// </summary>
		public static int BytesLittleEndianToInt32(bool signed, byte[] arrBytes, int startFrom)
		{
			int ret;
			long val = 0;
			Int16 pw = -1;

			for (int i = startFrom; i <= arrBytes.GetUpperBound(0); i++)
			{
				pw += 1;
				val += arrBytes[i] * (long)Math.Pow(256, pw);
			}
			//Aggiunto per renderlo signed
			if (signed && val >= Math.Pow(256, pw) * 128)
			{
				// With the high bit of the top byte set, 256^(bytes) is subtracted: {0xFF, 0xFF}
				// gives 65535 - 65536 = -1.
				pw += 1;
				val = val - (long)Math.Pow(256, pw);
			}
			ret = (int)val;

			return ret;
		}
		public static int BytesLittleEndianToInt32(bool signed, byte[] arrBytes)
		{
			return BytesLittleEndianToInt32(signed, arrBytes, 0);
		}
		public static short BytesLittleEndianToInt16Signed(byte byte0, byte byte1)
		{
			int num = 0;
			// The high bit of byte1 is the sign: 0xFF, 0xFF gives 255 + 127 * 256 - 32768 = -1.
			if ((byte1 > 0x7F))
			{
				num = byte0 + ((byte1 & 0x7F) * 0x100) - 0x8000;
			}
			else
			{
				num = byte0 + (byte1 * 0x100);
			}
			return (short)num;
		}
		/// <summary>
		/// Checks if passed parameter is DBNull or null
		/// </summary>
		/// <param name="value">parameter to inspect</param>
		/// <returns>true if DbNull or null; otherwise false</returns>
		public static bool IsNullObject(object value)
		{
			bool isNull = false;

			if (value == null)
			{
				isNull = true;
			}
			else if (Convert.IsDBNull(value))
			{
				isNull = true;
			}

			return isNull;
		}
		public static string GetAssemblyName()
		{
			string assemblyName;
			Assembly asm = Assembly.GetExecutingAssembly();
			FileInfo info = new FileInfo(asm.Location);
			// File name without its extension, e.g. "Common.dll" gives "Common".
			assemblyName = info.Name.Substring(0, info.Name.Length - info.Extension.Length);

			return assemblyName;
		}
		/// <summary>
		/// Checks if passed expression can be converted to an arithmetic value.
		/// </summary>
		/// <param name="Expression">an expression to evaluate</param>
		/// <returns>true if can be converted to an arithmetic value; otherwise false</returns>
		public static bool IsNumeric(object Expression)
		{
			// Variable to collect the Return value of the TryParse method.
			bool isNum;

			// Define variable to collect out parameter of the TryParse method. If the conversion fails, the out parameter is zero.
			double retNum;

			// The TryParse method converts a string in a specified style and culture-specific format to its double-precision floating point number equivalent.
			// The TryParse method does not generate an exception if the conversion fails. If the conversion passes, True is returned. If it does not, False is returned.
			try
			{
				// NumberStyles.Any with invariant culture treats the comma as a group separator,
				// so "1,5" counts as numeric. Null becomes an empty string and gives false.
				isNum = Double.TryParse(Convert.ToString(Expression), System.Globalization.NumberStyles.Any, System.Globalization.NumberFormatInfo.InvariantInfo, out retNum);
				
				return isNum;
			}
			catch
			{
				return false;
			}
		}
		/// <summary>
		/// Forza l'abort del thread passato come parametro.
		/// </summary>
		/// <param name="th"></param>
		public static void AbortThread(Thread th)
		{
			if (th != null && th.ThreadState != System.Threading.ThreadState.StopRequested)
			{
				th.Abort();
				DateTime startTime = DateTime.Now;
				// Polls for up to 5 seconds until the thread reports Stopped.
				while (startTime.AddSeconds(5) > DateTime.Now)
				{
					if (th.ThreadState == System.Threading.ThreadState.Stopped)
					{
						break;
					}
				}
			}
			th = null;
		}
		/// <summary>
		/// Forza l'abort del thread passato come parametro.
		/// </summary>
		/// <param name="th"></param>
		public static void AbortThreadNew(Thread th)
		{
			if (th != null)
			{
				th.Abort();
				// Waits at most 1 second for the thread to end.
				th.Join(1000);
				th = null;
			}
		}
		/// <summary>
		/// Restituisce il valore numerico della differenza di tempo fra due date.
		/// </summary>
		public static int DateDiff(DateInterval interval, DateTime date1, DateTime date2)
		{

			int timeDifference = 0;


			TimeSpan timeDiff = date2.Subtract(date1);


			switch (interval)
			{
				case DateInterval.Year:
					// Year and Month count calendar boundaries rather than elapsed time, so 31 Dec
					// to 1 Jan gives 1 year.
					timeDifference = (date2.Year - date1.Year);
					break;
				case DateInterval.Month:
					timeDifference = (date2.Month - date1.Month) + (12 * (date2.Year - date1.Year));
					break;
				case DateInterval.Weekday:
					// Whole days divided by 7 with integer division, so 13 days gives 1.
					timeDifference = _Fix(timeDiff.TotalDays) / 7;
					break;
				case DateInterval.Day:
					timeDifference = _Fix(timeDiff.TotalDays);
					break;
				case DateInterval.Hour:
					timeDifference = _Fix(timeDiff.TotalHours);
					break;
				case DateInterval.Minute:
					timeDifference = _Fix(timeDiff.TotalMinutes);
					break;
				default:
					// Second and any other interval value end up here.
					timeDifference = _Fix(timeDiff.TotalSeconds);
					break;
			}

			return timeDifference;
		}
		/// <summary>
		/// Truncates toward zero, so 2.7 gives 2 and -2.7 gives -2, never -3.
		/// </summary>
		private static int _Fix(double Number)
		{
			int retValue;

			if (Number >= 0)
			{
				// Truncate number if its greater than or equal to 0        
				retValue = (int)Math.Floor(Number);
			}
			else
			{
				// Round number up if its less than 0
				retValue = (int)Math.Ceiling(Number);
			}

			return retValue;
		}
	}
}
