/*
 * Turns .NET values into literal text for building SQL statements, in either SQL Server or
 * Access/Jet style, and copies between strings and byte arrays at one character per byte.
 * SQLFormat, MDBFormat and DBFormat all hand off to _DBFormat and differ only in the two flags
 * they pass. The isSQLServer flag chooses the date delimiter, the boolean words and the LIKE
 * wildcard.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace Common
{
	/// <summary>
	/// Chooses the branch of _DBFormat's switch; a value that matches no case comes back as its
	/// plain Convert.ToString text, without quotes.
	/// </summary>
	public enum eDBFmt
	{
		Testo,
		Numero,
		Data,
		DataOraMin,
		DataOraMinSec,
		Boolean
	}

	public static class Strings
	{
		public static string SQLFormat(object valore, eDBFmt tipoDato)
		{
			return _DBFormat(valore, tipoDato, true, false);
		}

		public static string MDBFormat(object valore, eDBFmt tipoDato)
		{
			return _DBFormat(valore, tipoDato, false, false);
		}

		public static string DBFormat(object valore, eDBFmt tipoDato, bool isSQLServer, bool bothEndsLike)
		{
			return _DBFormat(valore, tipoDato, isSQLServer, bothEndsLike);
		}

		/// <summary>
		/// The value is first turned into a string and then parsed again by each case, so it must
		/// round-trip through its own string form under the current culture.
		/// </summary>
		private static string _DBFormat(object valore, eDBFmt tipoDato, bool isSQLServer, bool bothEndsLike)
		{
			string valoredb;
			string delimitatore;
			bool imposto = false;

			// Only the date cases use this delimiter, giving '...' for SQL Server and #...# for
			// Jet.
			delimitatore = isSQLServer ? "'" : "#";


			// The literal NULL, with no quotes, is returned for every eDBFmt once IsNullObject
			// accepts the value, and imposto then skips the switch.
			if (!imposto && Utils.IsNullObject(valore))
			{
				valoredb = "NULL";
				imposto = true;
			}
			else
			{
				valoredb = Convert.ToString(valore);
			}

			if (!imposto)
			{
				switch (tipoDato)
				{
					case eDBFmt.Boolean:
						// Convert.ToBoolean on a string accepts only "True" or "False" in any
						// letter case; any other text throws FormatException.
						if (Convert.ToBoolean(valoredb))
						{
							if (isSQLServer)
							{
								valoredb = "1";
							}
							else
							{
								valoredb = "True";
							}
						}
						else
						{
							if (isSQLServer)
							{
								valoredb = "0";
							}
							else
							{
								valoredb = "False";
							}
						}
						break;

					case eDBFmt.Data:
						if (isSQLServer)
						{
							// The escaped slashes and colons keep literal characters instead of
							// the culture's date and time separators, so Jet always gets
							// #yyyy/MM/dd# and SQL Server gets 'yyyyMMdd'.
							valoredb = delimitatore + string.Format("{0:yyyyMMdd}", Convert.ToDateTime(valoredb)) + delimitatore;
						}
						else
						{
							valoredb = delimitatore + string.Format(@"{0:yyyy\/MM\/dd}", Convert.ToDateTime(valoredb)) + delimitatore;
						}
						break;

					case eDBFmt.DataOraMin:
						if (isSQLServer)
						{
							valoredb = delimitatore + string.Format(@"{0:yyyyMMdd HH\:mm}", Convert.ToDateTime(valoredb)) + delimitatore;
						}
						else
						{
							valoredb = delimitatore + string.Format(@"{0:yyyy\/MM\/dd HH\:mm}", Convert.ToDateTime(valoredb)) + delimitatore;
						}
						break;

					case eDBFmt.DataOraMinSec:
						if (isSQLServer)
						{
							valoredb = delimitatore + string.Format(@"{0:yyyyMMdd HH\:mm\:ss}", Convert.ToDateTime(valoredb)) + delimitatore;
						}
						else
						{
							valoredb = delimitatore + string.Format("{0:yyyy\\/MM\\/dd HH\\:mm\\:ss}", Convert.ToDateTime(valoredb)) + delimitatore;
						}
						break;

					case eDBFmt.Numero:
						decimal num = Convert.ToDecimal(valoredb);

						// A value equal to itself rounded to zero decimals is written with no
						// decimals, so 4.000 becomes "4". Otherwise up to twelve decimals are
						// kept, so 3.25 becomes "3.25", and the culture's separator is replaced
						// with a dot so that an Italian "3,25" still reads as a number.
						if (Convert.ToDecimal(Math.Round(num, 0)) != Convert.ToDecimal(valoredb))
						{
							valoredb = string.Format("{0:0.0###########}", num);
							valoredb = valoredb.Replace(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator, ".");
						}
						else
						{
							valoredb = string.Format("{0:0}", num);
						}

						break;

					case eDBFmt.Testo:
						// Embedded single quotes are doubled, so O'Neil becomes 'O''Neil'. With
						// bothEndsLike the text is wrapped in % for SQL Server or * for Jet, for
						// use after LIKE.
						if (bothEndsLike)
						{
							if (isSQLServer)
							{
								valoredb = "'%" + valoredb.Replace("'", "''") + "%'";
							}
							else
							{
								valoredb = "'*" + valoredb.Replace("'", "''") + "*'";
							}
						}
						else
						{
							valoredb = "'" + valoredb.Replace("'", "''") + "'";
						}
						if (!isSQLServer)
						{
							// For Jet each pipe is moved out of the literal as a chr(124)
							// concatenation, so 'a|b' becomes 'a' & chr(124) & 'b'.
							valoredb = valoredb.Replace("|", "' & chr(124) & '");
						}
						break;
				}
			}

			return valoredb;
		}

		public static string StreamToString(byte[] buffer)
		{
			return StreamToString(buffer, 0, 0);
		}

		public static string StreamToString(byte[] buffer, int startPosition)
		{
			return StreamToString(buffer, startPosition, 0);
		}

		/// <summary>
		/// A numBytes of 0 means read to the end of the buffer. Each byte becomes the char with the
		/// same code, so {72, 105} from position 0 gives "Hi". A range past the buffer's end throws
		/// IndexOutOfRangeException.
		/// </summary>
		public static string StreamToString(byte[] buffer, int startPosition, int numBytes)
		{
			string operand = string.Empty;

			int i;
			int stop = numBytes == 0 ? buffer.GetUpperBound(0) : startPosition + numBytes - 1;

			for (i = startPosition; i <= stop; i++)
			{
				operand = operand + (char)buffer[i];
			}

			return operand;
		}

		public static byte[] StringToByteArray(string stringa)
		{
			return _StringToByteArray(stringa,0);
		}

		public static byte[] StringToByteArray(string stringa, int startFrom)
		{
			return _StringToByteArray(stringa, startFrom);
		}

		/// <summary>
		/// This is the inverse of StreamToString: each char is cast to byte, which keeps only its
		/// low 8 bits. A startFrom greater than the string length makes ToCharArray throw
		/// ArgumentOutOfRangeException.
		/// </summary>
		private static byte[] _StringToByteArray(string stringa, int startFrom)
		{

			byte[] bytes;
			char[] chars = stringa.ToCharArray(startFrom, stringa.Length - startFrom);

			bytes = new byte[chars.Length];

			for (int i = 0; i <= chars.GetUpperBound(0); i++)
			{
				bytes[i] = (byte)(chars[i]);
			}
			return bytes;
		}

		public static string SqlSmallintHex(object valore)
		{
			string valoredb;

			if (!Utils.IsNumeric(valore))
			{
				valoredb = "NULL";

			}
			else
			{
				// The value is written as an uppercase hex literal, so 255 gives "CAST (0xFF AS
				// SMALLINT) " with a trailing space.
				valoredb = "CAST (0x" + Convert.ToInt32(valore).ToString("X") + " AS SMALLINT) ";
			}

			return valoredb;
		}

	}
}
