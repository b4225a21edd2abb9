using System;
using System.IO;


namespace PriraVik.Gsm.AdminService.Entities
{
    /// <summary>
    /// File details for one component, resolved against a local download folder.
    /// </summary>
    [Serializable()]
    public class AdminFileInfo
    {     
        private string _name;
        private string _localPath;
        private string _remotePath;
        private bool _isExecutible;
        private bool _isDownloaded;
        private DateTime _downloadDate;

        public AdminFileInfo()
        {
        }

        public AdminFileInfo( DsmsComponent dc, string downloadPath )
        {
            // Executable means the name ends in ".exe" in any case.
            IsExecutible = dc.FileName.EndsWith( ".EXE", StringComparison.CurrentCultureIgnoreCase );

            // Appends a backslash so the path and file name join correctly. For example "C:\dl"
            // with "A.EXE" becomes "C:\dl\A.EXE".
            if( ! downloadPath.EndsWith( "\\" ) )
            {
                downloadPath += "\\";
            }

            LocalPath = downloadPath + dc.FileName;
            Name = dc.FileName;
            RemotePath = "";
            IsDownloaded = ( dc.DownloadState == DsmsComponent.DownloadStatus.Downloaded );
            // Rebuilding from Ticks drops the DateTimeKind, so the result is always Unspecified.
            DownloadDate = new DateTime(dc.DownloadDate.Ticks);
        }
        
        public AdminFileInfo( AdminFileInfo obj )
        {
            Copy( obj );
        }

        /// <summary>
        /// Gets and Sets the name of the file.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Gets and Sets the local path of the file.
        /// </summary>
        public string LocalPath
        {
            get { return _localPath; }
            set { _localPath = value; }
        }

        /// <summary>
        /// Gets and Sets the remote path on the central FFT system
        /// This property does not make sense for client computers or
        /// standalone -> remote side only.
        /// </summary>
        public string RemotePath
        {
            get { return _remotePath; }
            set { _remotePath = value; }
        }

        /// <summary>
        /// Gets and Sets whether the file is executeable or not.
        /// </summary>
        public bool IsExecutible
        {
            get { return _isExecutible; }
            set { _isExecutible = value; }
        }

        /// <summary>
        /// Returns whether the Local Path file specified exists
        /// or not.
        /// </summary>
        public bool FileExists
        {
            get
            {
                bool retVal = false;
                // Any exception from the check is reported as false, so callers cannot tell a
                // missing file from an unreadable path.
                try
                {
                    retVal = File.Exists( _localPath );
                }
                catch 
                {
                    retVal = false;
                }
               return retVal;
            }
        }

        /// <summary>
        /// Gets and sets whether this file has already been downloaded
        /// to the local agent computer and its cache.
        /// </summary>
        public bool IsDownloaded
        {
            get { return _isDownloaded; }
            set { _isDownloaded = value; }
        }

        /// <summary>
        /// Gets and sets the date this file was downloaded to the local
        /// agent computer.
        /// </summary>
        public DateTime DownloadDate
        {
            get { return _downloadDate; }
            set { _downloadDate = value; }
        }

        protected virtual void Copy( AdminFileInfo obj )
        {
            Name = obj.Name;
            LocalPath = obj.LocalPath;
            RemotePath = obj.RemotePath;
            IsExecutible = obj.IsExecutible;
            IsDownloaded = obj.IsDownloaded;
            DownloadDate = obj.DownloadDate;
        }
    }
}
