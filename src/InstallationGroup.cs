/*
 * Groups the install packages for one meter and account under a local root folder. It only stores
 * these values and does no work on them, and it is marked serializable so it can be carried along
 * with its packages.
 */
using System;
using System.Collections.Generic;

namespace PriraVik.Gsm.AdminService.Entities
{
    [Serializable()]
    public class InstallationGroup
    {
        string _meter;
        string _account;
        string _localRoot;
        List<InstallPackage> _installPackages;

        /// <summary>
        /// Starts every field at empty rather than null, so a new group can be filled at once.
        /// </summary>
        public InstallationGroup()
        {
            _meter = string.Empty;
            _account = string.Empty;
            _localRoot = string.Empty;
            _installPackages = new List<InstallPackage>();
        }

        public string Meter
        {
            get { return _meter; }
            set { _meter = value; }
        }

        public string Account
        {
            get { return _account; }
            set { _account = value; }
        }

        public string LocalRoot
        {
            get { return _localRoot; }
            set { _localRoot = value; }
        }

        public List<InstallPackage> InstallPackages
        {
            get { return _installPackages; }
            set { _installPackages = value; }
        }
    }
}
