using System.Globalization;

namespace Util.Culture
{
    /// <summary>
    /// The user's culture settings.
    /// </summary>
    public class CurrentCultureInfo
    {
        /// <summary>
        /// The current culture's date and time pattern, such as "M/d/yyyy h:mm:ss tt".
        /// </summary>
        public static string GetCurrentDateTimeFormat()
        {
            DateTimeFormatInfo format = CultureInfo.CurrentCulture.DateTimeFormat;
            return format.ShortDatePattern + " " + format.LongTimePattern;
        }
    }
}
