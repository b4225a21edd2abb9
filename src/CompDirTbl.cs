/*
 * Serializable transfer record of one component within a CompDir, all text except the two times.
 * The component tests show DsmsComponent's constructor trimming padded fields, reading the type
 * letter in either case and deriving a file name from id, type and extension. They also show its
 * GetCompDirTbl writing a record back with fixed size, source and usage status and the error
 * number as text.
 */
using System;

namespace PriraVik.Gsm.ShipEngine.Entities
{
    /// <summary>
    /// One component record of a profile, as the profile server sends it. Fields may be padded.
    /// </summary>
    [Serializable()]
    public class CompDirTbl
    {
        /// <summary>
        /// Sent padded; a DsmsComponent reads " C " as C.
        /// </summary>
        private string _compClass;
        private string _compDirectoryClient;
        private string _compExtension;
        private string _compId;
        /// <summary>
        /// Text; a record written back by DsmsComponent carries four zeros here.
        /// </summary>
        private string _compSize;
        /// <summary>
        /// Written back as D, and the usage status below as A, whatever the record held.
        /// </summary>
        private string _compSource;
        private string _compUsageStatus;
        private string _crc;
        private DateTime _effectiveDateTime;
        /// <summary>
        /// A DsmsComponent's EndDate reads this value unchanged in the component tests.
        /// </summary>
        private DateTime _endDateTime;
        private string _requestedMessage;
        private string _softwareGroupName;
        /// <summary>
        /// Either case is accepted on read; the record written back carries the upper-case letter,
        /// and a component built with no record writes A.
        /// </summary>
        private string _softwareGroupType;
        private string _softwareGroupVersion;

        public string CompClass
        {
            get { return _compClass; }
            set { _compClass = value; }
        }

        public string CompDirectoryClient
        {
            get { return _compDirectoryClient; }
            set { _compDirectoryClient = value; }
        }

        /// <summary>
        /// The file extension without its dot, or empty when it is resolved from the type.
        /// </summary>
        public string CompExtension
        {
            get { return _compExtension; }
            set { _compExtension = value; }
        }

        public string CompId
        {
            get { return _compId; }
            set { _compId = value; }
        }

        public string CompSize
        {
            get { return _compSize; }
            set { _compSize = value; }
        }

        public string CompSource
        {
            get { return _compSource; }
            set { _compSource = value; }
        }

        public string CompUsageStatus
        {
            get { return _compUsageStatus; }
            set { _compUsageStatus = value; }
        }

        public string CRC
        {
            get { return _crc; }
            set { _crc = value; }
        }

        public DateTime EffectiveDateTime
        {
            get { return _effectiveDateTime; }
            set { _effectiveDateTime = value; }
        }

        public DateTime EndDateTime
        {
            get { return _endDateTime; }
            set { _endDateTime = value; }
        }

        /// <summary>
        /// The error number as decimal text.
        /// </summary>
        public string RequestedMessage
        {
            get { return _requestedMessage; }
            set { _requestedMessage = value; }
        }

        public string SoftwareGroupName
        {
            get { return _softwareGroupName; }
            set { _softwareGroupName = value; }
        }

        /// <summary>
        /// The package type as a single letter.
        /// </summary>
        public string SoftwareGroupType
        {
            get { return _softwareGroupType; }
            set { _softwareGroupType = value; }
        }

        public string SoftwareGroupVersion
        {
            get { return _softwareGroupVersion; }
            set { _softwareGroupVersion = value; }
        }
    }
}
