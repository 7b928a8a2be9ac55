/*
 * Reads localized text from the resources embedded under this type's full name, handing back the
 * key when no usable text is found and an empty string for a null or empty key. ChangeCulture sets
 * the current and default thread cultures, which then steer the single-argument GetString and the
 * indexer. GetCulture only resolves a CultureInfo for the two-argument lookup and changes no
 * settings. Lookup and culture errors are logged through NLog and not rethrown.
 */
using System;
using System.Globalization;
using System.Resources;

namespace Com.Lanmevan.Localization.Resources
{
    /// <summary>
    /// Shared UI text lookup with the same key fallback as ErrorCodeResource, plus public culture
    /// helpers.
    /// </summary>
    public class SharedResource
    {
        private readonly ResourceManager m_ResourceManager;
        private readonly NLog.ILogger m_Logger = NLog.LogManager.GetCurrentClassLogger();
        public SharedResource()
        {
            // ResourceManager(Type) looks for a resource set named after the type's full name in
            // the type's assembly, so the resource files must sit under that name.
            m_ResourceManager = new ResourceManager(this.GetType());
        }

        public CultureInfo ChangeCulture(string cultureName)
        {
            // An empty name changes nothing and returns CurrentUICulture, and a name equal to
            // CurrentCulture.Name in exact case returns early without setting anything.
            if (string.IsNullOrEmpty(cultureName))
                return System.Globalization.CultureInfo.CurrentUICulture;
            else if (cultureName.Equals(System.Globalization.CultureInfo.CurrentCulture.Name))
                return System.Globalization.CultureInfo.CurrentCulture;
            var selectedCulture = System.Globalization.CultureInfo.CurrentCulture;
            try
            {
                // The four culture settings below are assigned only after GetCultureInfo succeeds,
                // so if it throws, nothing changes and CurrentCulture is returned.
                selectedCulture = System.Globalization.CultureInfo.GetCultureInfo(cultureName);
                System.Globalization.CultureInfo.CurrentCulture = selectedCulture;
                System.Globalization.CultureInfo.CurrentUICulture = selectedCulture;
                System.Globalization.CultureInfo.DefaultThreadCurrentCulture = selectedCulture;
                // The default thread cultures make threads that have not set their own culture,
                // including ones started later, use the selected culture too.
                System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = selectedCulture;
            }
            catch (Exception ex)
            {
                m_Logger.Error(ex);
            }
            return selectedCulture;
        }

        public CultureInfo GetCulture(string cultureName)
        {
            if (string.IsNullOrEmpty(cultureName))
                return System.Globalization.CultureInfo.CurrentUICulture;
            else if (cultureName.Equals(System.Globalization.CultureInfo.CurrentCulture.Name, StringComparison.InvariantCultureIgnoreCase))
                return System.Globalization.CultureInfo.CurrentCulture;

            // If GetCultureInfo throws, the error is logged and this CurrentCulture fallback is
            // returned.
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
            // A null or empty key returns an empty string instead of the key.
            if (string.IsNullOrEmpty(key))
                return string.Empty;

            var result = key;
            try
            {
                // The ?? already maps a missing entry to the key, so the empty check below only
                // catches entries whose value is an empty string.
                result = m_ResourceManager?.GetString(key, GetCulture(cultureName)) ?? key;
                if (string.IsNullOrEmpty(result))
                {
                    // GetCulture is called again only to put the culture name in the log message.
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
            if (string.IsNullOrEmpty(key))
                return string.Empty;

            var result = key;
            try
            {
                // Looks up in CurrentUICulture, which ChangeCulture may have set.
                result = m_ResourceManager?.GetString(key) ?? key;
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
        /// Indexer form of the single-argument lookup, so it uses the current UI culture.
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
