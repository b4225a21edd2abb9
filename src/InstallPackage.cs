using System;
using System.Collections.Generic;


using PriraVik.Gsm.ShipEngine.Entities;


namespace PriraVik.Gsm.AdminService.Entities
{
    /// <summary>
    /// An installable package with its files and download source. The copy constructors rely on
    /// this() to create ListFiles before Copy adds to it.
    /// </summary>
    [Serializable()]
    public class InstallPackage
    {
        public enum InstallPriority
        {
            Nuclear=1,
            High=2,
            Standard=3,
            Optional=4
        }

        public enum InstallStatus : int
        {
            NotInstalled=1,
            Error=2,
            Installed=3
        }

        private string _id;
        private string _displayName;
        private string _description;
        private string _executionCommandLine;
        private InstallPriority _priority;
        private InstallStatus _status;
        private int _errorCode;
        string _errorMsg;
        private List<AdminFileInfo> _listFiles;
        private SoftwareDownloadSystem _downloadSystem;
        private DateTime _installDate;
        string _downloadDirectory;
        string _softwareVersion;

        public InstallPackage()
        {
            _listFiles = new List<AdminFileInfo>();
        }

        public InstallPackage( InstallPackage obj):this()
        {
            Copy( obj );
        }


        public InstallPackage( AdminInstallInfo info ) : this()
        {
            // Only the fields set by ConvertFromAdminInstallInfo are filled. Status, dates, files
            // and DownloadSystem stay at their defaults.
            Copy( ConvertFromAdminInstallInfo( info ) );
        }

        /// <summary>
        /// Gets and sets the ID of the install package.
        /// </summary>
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Gets and sets the display name of the install package.
        /// </summary>
        public string DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; }
        }

        /// <summary>
        /// Gets and sets the description of the install package.
        /// </summary>
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
       
        /// <summary>
        /// Returns the first instance in the list that has the executable
        /// flag set to TRUE.
        /// </summary>
        public AdminFileInfo ExecutableFile
        {
            get
            {
                if( _listFiles != null )
                {
                    foreach( AdminFileInfo fi in _listFiles )
                    {
                        if( fi.IsExecutible )
                        {
                            return fi;
                        }
                    }
                }
                // Returns an empty AdminFileInfo rather than null when nothing is executable, so
                // check its Name or LocalPath.
                return new AdminFileInfo();
            }
        }

        /// <summary>
        /// Gets and sets the execution command line that was specified in the INSTALL.DAT
        /// file for this package.
        /// 
        /// INTERMEDIATE / TEMPO notation: the putting together of the path and executible and
        /// the cmd line should be done upon package install.
        /// </summary>
        public string ExecutionCommandLine
        {
            get { return _executionCommandLine; }
            set { _executionCommandLine = value; }
        }

        /// <summary>
        /// Gets and sets the priority of the install package, as defined by the
        /// INSTALL.DAT file.
        /// </summary>
        public InstallPriority Priority
        {
            get { return _priority; }
            set { _priority = value; }
        }

        public InstallStatus Status
        {
            get { return _status; }
            set { _status = value; }
        }

        public int ErrorCode
        {
            get { return _errorCode; }
            set { _errorCode = value; }
        }

        public string ErrorMessage
        {
            get { return _errorMsg; }
            set { _errorMsg = value; }
        }

        /// <summary>
        /// Gets and sets the list of file information objects contained in this
        /// installation group.
        /// </summary>
        public List<AdminFileInfo> ListFiles
        {
            get { return _listFiles; }
            set { _listFiles = value; }
        }

        /// <summary>
        /// Searches the list of files and returns a flag indicating if all
        /// of the files are downloaded.
        /// </summary>
        public bool AllFilesAreDown
        {
            get
            {
                bool retVal = true;
                // A null list counts as not downloaded, but an empty list counts as all
                // downloaded.
                if( _listFiles == null )
                {
                    retVal = false;
                }
                else
                {
                    foreach( AdminFileInfo fi in _listFiles )
                    {
                        if( ! fi.IsDownloaded )
                        {
                            retVal = false;
                            break;
                        }
                    }
                }
                return retVal;
            }
        }

        /// <summary>
        /// Searches the list of files and returns a flag indicating if all
        /// of the files exists on the HDD.
        /// </summary>
        public bool AllFilesExist
        {
            get
            {
                bool retVal = true;
                // As above, an empty list yields true. Each check hits the file system.
                if( _listFiles == null )
                {
                    retVal = false;
                }
                else
                {
                    foreach( AdminFileInfo fi in _listFiles )
                    {
                        if( ! fi.FileExists )
                        {
                            retVal = false;
                            break;
                        }
                    }
                }
                return retVal;
            }
        }


        /// <summary>
        /// Gets and sets the value indicating the download system to be used
        /// should download be required to get the files locally.
        /// </summary>
        public SoftwareDownloadSystem DownloadSystem
        {
            get { return _downloadSystem; }
            set { _downloadSystem = value; }
        }

        public DateTime InstallDate
        {
            get { return _installDate; }
            set { _installDate = value; }
        }

        /// <summary>
        /// returns the most recent date of all files in the group.  (indications on server
        /// side -- if all files are downloaded on the client side, in reality they aren't.)
        /// </summary>
        public DateTime DownloadDate
        {
            get
            {
                // MinValue when there are no files. Otherwise this is the latest file date.
                DateTime retVal = new DateTime();
                if( _listFiles != null )
                {
                    foreach( AdminFileInfo fi in _listFiles )
                    {
                        if( retVal < fi.DownloadDate )
                        {
                            retVal = fi.DownloadDate;
                        }
                    }
                }
                return retVal;
            }
        }

        public string DownloadDirectory
        {
            get { return _downloadDirectory; }
            set { _downloadDirectory = value; }
        }

        public string SoftwareVersion
        {
            get { return _softwareVersion; }
            set { _softwareVersion = value; }
        }

        protected virtual void Copy( InstallPackage obj )
        {
            Id = obj.Id;
            DisplayName = obj.DisplayName;
            Description = obj.Description;
            ExecutionCommandLine = obj.ExecutionCommandLine;
            Priority = obj.Priority;
            Status = obj.Status;
            ErrorCode = obj.ErrorCode;
            ErrorMessage = obj.ErrorMessage;
            // DownloadSystem is shared by reference, not cloned, while the files are deep-copied.
            DownloadSystem = obj.DownloadSystem;
            InstallDate = obj.InstallDate;
            DownloadDirectory = obj.DownloadDirectory;
            SoftwareVersion = obj.SoftwareVersion;


            // Throws if obj.ListFiles is null. Files are appended to the existing list.
            foreach( AdminFileInfo fi in obj.ListFiles )
            {
                ListFiles.Add( new AdminFileInfo( fi ) );
            }
        }

        private InstallPackage ConvertFromAdminInstallInfo( AdminInstallInfo ai )
        {
            InstallPackage ip = new InstallPackage();
            ip.Description = ai.Description;
            ip.DisplayName = ai.DisplayName;
            ip.DownloadDirectory = string.Empty;
            ip.ErrorMessage = string.Empty;
            ip.ExecutionCommandLine = string.Empty;
            ip.Id = ai.InstallID;

            switch( ai.Priority )
            {
                case AdminInstallInfo.InstallPriority.High:
                    ip.Priority = InstallPriority.High;
                    break;
                case AdminInstallInfo.InstallPriority.Optional:
                    ip.Priority = InstallPriority.Optional;
                    break;
                case AdminInstallInfo.InstallPriority.Standard:
                    ip.Priority = InstallPriority.Standard;
                    break;
                // Any other priority, including a source value that might correspond to Nuclear,
                // becomes Standard.
                default:
                    ip.Priority = InstallPriority.Standard;
                    break;
            }
            return ip;

            
        }

        public override string ToString()
        {
            return "(" + Id + ") - " + DisplayName;
        }
    }
}
