/*
 * Checks helper routines against fixed expected text: SQL smallint casts written in hex, unsigned
 * values built from little-endian bytes, and the Jet literals MDBFormat writes for text, numbers,
 * dates and DBNull under two different cultures.
 */
using System;
using System.Globalization;
using System.Threading;
using Common;
using Xunit;

namespace LanneNor.Tests
{
	public class CommonTests
	{
		[Fact]
		public void SqlSmallintHex_And_BytesLittleEndianToInt64Unsigned()
		{
			Assert.Equal("CAST (0x1F AS SMALLINT) ", Strings.SqlSmallintHex(31));
			Assert.Equal("NULL", Strings.SqlSmallintHex("abc"));
			// The 0x80 in the last byte lands in bit 31, yet the long result stays positive
			// (2147483648) rather than wrapping negative.
			Assert.Equal(0x80000000L, Utils.BytesLittleEndianToInt64Unsigned(0, 0, 0, 0x80));
			Assert.Equal(0xFFFFFFFFL, Utils.BytesLittleEndianToInt64Unsigned(0xFF, 0xFF, 0xFF, 0xFF));
		}

		[Fact]
		public void MDBFormat_WritesJetLiterals()
		{
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			// Italian uses a comma as decimal separator, so expecting "21.5" shows numbers are
			// written with a point whatever the culture.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("it-IT");
			try
			{
				// The embedded apostrophe is doubled inside the quoted literal.
				Assert.Equal("'l''unità'", Strings.MDBFormat("l'unità", eDBFmt.Testo));
				Assert.Equal("21.5", Strings.MDBFormat(21.5m, eDBFmt.Numero));
				Assert.Equal("2020", Strings.MDBFormat(2020, eDBFmt.Numero));
				Assert.Equal("#2021/03/01 10:05:07#", Strings.MDBFormat(new DateTime(2021, 3, 1, 10, 5, 7), eDBFmt.DataOraMinSec));
				Assert.Equal("NULL", Strings.MDBFormat(DBNull.Value, eDBFmt.Testo));

				// il separatore di data della cultura non entra nel letterale
				Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
				Assert.Equal("#2021/03/01 10:05:07#", Strings.MDBFormat(new DateTime(2021, 3, 1, 10, 5, 7), eDBFmt.DataOraMinSec));
			}
			finally
			{
				// Restores the thread culture so later tests on this thread do not run under
				// de-DE.
				Thread.CurrentThread.CurrentCulture = culture;
			}
		}
	}
}
