namespace Aspose.iCalendar
{
    /// <summary>
    /// Specifies the frequency for recurring item.
    /// </summary>
    public enum Frequency
    {
        /// <summary>
        /// Secondly.
        /// </summary>
        Secondly = 1,
        /// <summary>
        /// Minutely.
        /// </summary>
        Minutely = 2,
        /// <summary>
        /// Hourly.
        /// </summary>
        Hourly = 3,
        /// <summary>
        /// Daily.
        /// </summary>
        Daily = 4,
        /// <summary>
        /// Weekly.
        /// </summary>
        Weekly = 5,
        /// <summary>
        /// Monthly.
        /// </summary>
        Monthly = 6,
        /// <summary>
        /// Yearly.
        /// </summary>
        Yearly = 7
    }
}
