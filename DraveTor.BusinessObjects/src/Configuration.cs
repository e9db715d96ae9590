using Newtonsoft.Json;

namespace DraveTor.BusinessObjects
{
    /// <summary>
    ///     Credentials used to connect to a datastore (audit, CF instance).
    /// </summary>
    public class Configuration 
    {
        #region Design

        /// <summary>
        /// The stored flags are raw preset values; the getters combine them with other state before
        /// returning.
        /// </summary>
        private bool _buttonsEnabled;
        private bool _buttonsVisible;

        /// <summary>
        ///     Gets/sets whether or not relevant buttons and menus are enabled.
        /// </summary>
        public bool ButtonsEnabled
        {
            get
            {
                // Enabled only while visible, so a hidden set of buttons never reports itself as
                // enabled, whatever value was set.
                return _buttonsEnabled && ButtonsVisible;
            }
            set
            {
                _buttonsEnabled = value;
            }
        }

        /// <summary>
        ///     Gets/sets whether or not the relevant buttons and menus are visible.  Overrides preset values and disables if the login 
        ///     endpoint is not specified in the configuration file.
        /// </summary>
        public bool ButtonsVisible
        {
            get
            {
                // With no LoginEndpoint, null or empty, the buttons report hidden whatever was
                // set, and through ButtonsEnabled disabled too.
                return _buttonsVisible && !string.IsNullOrEmpty(LoginEndpoint);
            }
            set
            {
                _buttonsVisible = value;
            }
        }

        /// <summary>
        ///     Gets the role of the datastore in the system (audit, registry) as
        ///     a user friendly menu caption.  This value allows the backup and
        ///     restore buttons to have a user friendly title/tooltip text.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        ///     Gets the Url of the datastore synchronization endpoint.
        /// </summary>
        public string DefaultEndpoint { get; set; }

        /// <summary>
        ///     Gets the Url of the datastore synchronization endpoint.
        /// </summary>
        public string BackupEndpoint { get; set; }

        /// <summary>
        ///     Gets the Url of the datastore synchronization endpoint.
        /// </summary>
        public string RestoreEndpoint { get; set; }

        /// <summary>
        ///     Gets the Url of the datastore synchronization endpoint.
        /// </summary>
        public string LoginEndpoint { get; set; }

        /// <summary>
        ///     Gets the Url of the datastore synchronization endpoint.
        /// </summary>
        public string SignupEndpoint { get; set; }

        /// <summary>
        ///     Gets the Url of the datastore synchronization endpoint.
        /// </summary>
        public string StatusCheckEndpoint { get; set; }

        /// <summary>
        ///     Gets the Url of the datastore synchronization endpoint.
        /// </summary>
        public string DatabaseListingEndpoint { get; set; }
        #endregion
    }
}
