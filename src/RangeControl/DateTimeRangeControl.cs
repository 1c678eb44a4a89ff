/*
 * Defines options for how a range is given and for hour display.
 */
namespace WddFileConverter.RangeControl
{
	public enum ERangeType { SampleNumber, RelativeTime, AbsoluteTime };
	public enum EHourFormat { Hour12, Hour24 }
}
