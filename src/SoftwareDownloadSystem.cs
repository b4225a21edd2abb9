/*
 * Describes where a package's files are fetched from: the kind of download system plus the server,
 * port and URI as text. InstallPackage holds one of these as its DownloadSystem.
 */
using System;

namespace PriraVik.Gsm.AdminService.Entities
{
    [Serializable()]
    public class SoftwareDownloadSystem
    {
        /// <summary>
        /// Members start at 1, so a new instance whose RemoteServerType is never set holds 0, which
        /// matches no named member.
        /// </summary>
        public enum DownloadSystem : int
        {
            DSMS=1,
            PRIRAVIK_FFT=2,
            LOCAL_FFT=3,
            PRIRAVIK_HTTP=4
        }

        private string _fftServer;
        private string _port;
        private string _uri;
        private DownloadSystem _remoteServerType;

        public string FftServer
        {
            get { return _fftServer; }
            set { _fftServer = value; }
        }

        public string Port
        {
            get { return _port; }
            set { _port = value; }
        }

        public DownloadSystem RemoteServerType
        {
            get { return _remoteServerType; }
            set { _remoteServerType = value; }
        }

        public string Uri
        {
            get { return _uri; }
            set { _uri = value; }
        }
    }
}
