/*
 * Switches the culture by name for the calling thread and for threads started later, and formats
 * date-times with the current UI culture's patterns. Call ChangeCulture first so that formatting
 * uses the new culture.
 */
using System;
using System.Globalization;

namespace Com.Lanmevan.Localization
{
    public static class LocalizerUtility
    {
        private static readonly NLog.Logger m_Logger = NLog.LogManager.GetLogger(typeof(LocalizerUtility).FullName);

        // You want to call this before any UI is created.
        public static CultureInfo ChangeCulture(string cultureName)
        {
            // An empty name changes nothing. A name that matches the current culture exactly
            // (ordinal, case-sensitive) also returns early without reassigning anything.
            if (string.IsNullOrEmpty(cultureName))
                return System.Globalization.CultureInfo.CurrentUICulture;
            else if (cultureName.Equals(System.Globalization.CultureInfo.CurrentCulture.Name))
                return System.Globalization.CultureInfo.CurrentCulture;
            // Seeded so that an unknown name, which makes GetCultureInfo throw, returns the
            // unchanged current culture after logging.
            var selectedCulture = System.Globalization.CultureInfo.CurrentCulture;
            try
            {
                selectedCulture = System.Globalization.CultureInfo.GetCultureInfo(cultureName);
                System.Globalization.CultureInfo.CurrentCulture = selectedCulture;
                System.Globalization.CultureInfo.CurrentUICulture = selectedCulture;
                System.Globalization.CultureInfo.DefaultThreadCurrentCulture = selectedCulture;
                System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = selectedCulture;
            }
            catch (Exception ex)
            {
                m_Logger.Error(ex);
            }
            return selectedCulture;
        }

        public static string RenderDataTimeAsString(DateTime dateTime)
        {
            var dtfi = CultureInfo.CurrentUICulture.DateTimeFormat;
            // Cuts the last four characters of the long date pattern and appends the short time
            // pattern, e.g. "dddd, MMMM d, yyyy" becomes "dddd, MMMM d, ".
            string format = dtfi.LongDatePattern.Substring(0,
                dtfi.LongDatePattern.Length - 4);
            return dateTime.ToString(format) + " " + dateTime.ToString("t");
        }
    }
}
