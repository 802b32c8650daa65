using System;

namespace EVRILIX.Data
{
    public class DataUtility
    {
        /// <summary>
        /// Formats the value with the format and provider where it is formattable and a format is
        /// given; otherwise gives its ToString().
        /// </summary>
        public static string GetString(object value, string format, IFormatProvider provider)
        {
            if (value is IFormattable && !string.IsNullOrEmpty(format))
            {
                return ((IFormattable)value).ToString(format, provider);
            }
            return value.ToString();
        }
    }
}
