/*
 * Serializable holder for one package's install id, display name, description and priority.
 * InstallPackage's constructor copies these and maps the priority onto its own enum. The package
 * tests show an undefined value becoming Standard.
 */
using System;

namespace PriraVik.Gsm.ShipEngine.Entities
{
    /// <summary>
    /// The install details of one package, from which an InstallPackage is built.
    /// </summary>
    [Serializable()]
    public class AdminInstallInfo
    {
        public enum InstallPriority
        {
            High,
            Standard,
            Optional
        }

        private string _description;
        private string _displayName;
        private string _installID;
        /// <summary>
        /// Left unset, this is High, since the enum's first member is its default value.
        /// </summary>
        private InstallPriority _priority;

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public string DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; }
        }

        public string InstallID
        {
            get { return _installID; }
            set { _installID = value; }
        }

        public InstallPriority Priority
        {
            get { return _priority; }
            set { _priority = value; }
        }
    }
}
