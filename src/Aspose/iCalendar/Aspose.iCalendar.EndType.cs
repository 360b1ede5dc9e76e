namespace Aspose.iCalendar
{
    /// <summary>
    /// Identifies the end type for a repeating series.
    /// </summary>
    public enum EndType
    {
		/// <summary>
		/// No end date.
		/// </summary>
		None, 
		/// <summary>
		/// End at a explicit point in time.
		/// </summary>
		Until, 
		/// <summary>
		/// End after a certain number of occurrences.
		/// </summary>
		Count
	}
}
