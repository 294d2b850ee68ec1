/*
 * Lists seven date and time units, largest first, numbered zero to six.
 */
namespace Common
{
	public enum DateInterval
	{
		Year,
		Month,
		/// <summary>
		/// Weekday falls between Month and Day, so it has value 2.
		/// </summary>
		Weekday,
		Day,
		Hour,
		Minute,
		Second
	}
}
