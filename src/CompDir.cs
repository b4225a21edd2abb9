/*
 * Serializable transfer record for one meter's profile: header fields as text, the install method,
 * free disk space and the component records. The profile tests show DsmsProfile reading it in its
 * constructor, trimming padded header fields and parsing the install method text, and GetCompDir
 * building a new one back.
 */
using System;
using System.Collections.Generic;

namespace PriraVik.Gsm.ShipEngine.Entities
{
    /// <summary>
    /// A profile record for one meter with its component records, as the profile server sends it.
    /// </summary>
    [Serializable()]
    public class CompDir
    {
        private string _dirReqReply;
        private string _meterNumber;
        /// <summary>
        /// Held as text and not parsed here.
        /// </summary>
        private string _profileDate;
        private string _profileTime;
        private string _compId;
        private string _compClass;
        /// <summary>
        /// Per the profile tests, GetCompDir fills this with the profile id.
        /// </summary>
        private string _remoteFileName;
        private string _softwareInstallMethod;
        /// <summary>
        /// Written by GetCompDir from the profile's FreeDiskSpace text, and zero when that was
        /// never set.
        /// </summary>
        private Int64 _availDiskSpace;
        /// <summary>
        /// Created in the constructor so records can be added right after construction, as Program
        /// does; the setter can still replace or null the list.
        /// </summary>
        private List<CompDirTbl> _listCompDirTbl;

        public CompDir()
        {
            _listCompDirTbl = new List<CompDirTbl>();
        }

        public string DirReqReply
        {
            get { return _dirReqReply; }
            set { _dirReqReply = value; }
        }

        public string MeterNumber
        {
            get { return _meterNumber; }
            set { _meterNumber = value; }
        }

        public string ProfileDate
        {
            get { return _profileDate; }
            set { _profileDate = value; }
        }

        public string ProfileTime
        {
            get { return _profileTime; }
            set { _profileTime = value; }
        }

        public string CompId
        {
            get { return _compId; }
            set { _compId = value; }
        }

        public string CompClass
        {
            get { return _compClass; }
            set { _compClass = value; }
        }

        public string RemoteFileName
        {
            get { return _remoteFileName; }
            set { _remoteFileName = value; }
        }

        /// <summary>
        /// DISKETTE, SYSTEM or WEB.
        /// </summary>
        public string SoftwareInstallMethod
        {
            get { return _softwareInstallMethod; }
            set { _softwareInstallMethod = value; }
        }

        /// <summary>
        /// Bytes of free disk space on the client agent's computer.
        /// </summary>
        public Int64 AvailDiskSpace
        {
            get { return _availDiskSpace; }
            set { _availDiskSpace = value; }
        }

        public List<CompDirTbl> ListCompDirTbl
        {
            get { return _listCompDirTbl; }
            set { _listCompDirTbl = value; }
        }
    }
}
