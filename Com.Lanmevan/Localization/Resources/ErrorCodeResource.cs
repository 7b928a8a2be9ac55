/*
 * Looks up strings from the resources named after this object's runtime type, with a caller-chosen
 * culture or the thread's UI culture. When a value is null or empty, or the lookup throws, the key
 * itself is returned and the problem is logged, so callers never get an exception or a null back.
 */
using System;
using System.Globalization;
using System.Resources;
using System.Text;

namespace Com.Lanmevan.Localization.Resources
{
    public class ErrorCodeResource
    {
        private readonly ResourceManager m_ResourceManager;
        private readonly NLog.ILogger m_Logger = NLog.LogManager.GetCurrentClassLogger();
        public ErrorCodeResource()
        {
            // Resources are found by the runtime type, so a subclass looks for its own resource
            // set, not this class's.
            m_ResourceManager = new ResourceManager(this.GetType());
        }
        private System.Globalization.CultureInfo ChangeCulture(string cultureName)
        {
            if (string.IsNullOrEmpty(cultureName))
                return System.Globalization.CultureInfo.CurrentUICulture;
            else if (cultureName.Equals(System.Globalization.CultureInfo.CurrentCulture.Name, StringComparison.InvariantCultureIgnoreCase))
                return System.Globalization.CultureInfo.CurrentCulture;
            // Unlike GetCulture, this also reassigns the thread and default-thread cultures. The
            // name is matched case-insensitively.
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

        /// <summary>
        /// Resolves a culture without touching thread state. An empty name gives the UI culture,
        /// and an invalid name is logged and falls back to the current culture.
        /// </summary>
        private System.Globalization.CultureInfo GetCulture(string cultureName)
        {
            if (string.IsNullOrEmpty(cultureName))
                return System.Globalization.CultureInfo.CurrentUICulture;
            else if (cultureName.Equals(System.Globalization.CultureInfo.CurrentCulture.Name, StringComparison.InvariantCultureIgnoreCase))
                return System.Globalization.CultureInfo.CurrentCulture;

            var selectedCulture = System.Globalization.CultureInfo.CurrentCulture;
            try
            {
                selectedCulture = System.Globalization.CultureInfo.GetCultureInfo(cultureName);
            }
            catch (Exception ex)
            {
                m_Logger.Error(ex);
            }
            return selectedCulture;
        }


        public string GetString(string key, string cultureName)
        {
            // Seeded with the key so that an exception, such as a null key or a missing resource
            // set, still returns the key.
            var result = key;
            try
            {
                result = m_ResourceManager.GetString(key, GetCulture(cultureName));
                if (string.IsNullOrEmpty(result))
                {
                    // Calls GetCulture again, so an invalid culture name is logged a second time
                    // here.
                    m_Logger.Error($"Get string for key '{key}' in culture '{GetCulture(cultureName).Name}' is null.");
                    result = key;
                }
            }
            catch (Exception ex)
            {
                m_Logger.Error(ex);
            }
            return result;
        }

        public string GetString(string key)
        {
            var result = key;
            try
            {
                // With no culture argument, the ResourceManager resolves against the thread's
                // current UI culture.
                result = m_ResourceManager.GetString(key);
                if (string.IsNullOrEmpty(result))
                {
                    m_Logger.Error($"Get string for key '{key}' in culture '{CultureInfo.CurrentCulture.Name}' is null.");
                    result = key;
                }
            }
            catch (Exception ex)
            {
                m_Logger.Error(ex);
            }
            return result;
        }



        /// <summary>
        /// Read-only shorthand for the single-argument lookup, with the same fallback to the key.
        /// </summary>
        public string this[string key]
        {
            get
            {
                return this.GetString(key);
            }
        }
    }
}
