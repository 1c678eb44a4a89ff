namespace WddFileConverter.RangeControl
{
    /// <summary>
    /// Sample window to convert, in per-channel sample indices. When the converter receives null,
    /// it converts every sample, with start at zero and end inclusive at the count minus one.
    /// </summary>
    public class DataRange
    {
        public DataRange()
        {
        }
        /// <summary>
        /// Represents the starting index of the data range.
        /// </summary>
        public long start;
        /// <summary>
        /// Represents the ending index of the data range.
        /// </summary>
        public long end;
        /// <summary>
        /// Represents the total number of samples in the range.  Useful for allowing the user to
        /// select a range of data by sample count, rather than start and end.
        /// </summary>
        public long numberOfSamples;
        /// <summary>
        /// Denotes military or standard time for formatting the display.
        /// </summary>
        public EHourFormat hourFormat;
    }
}
