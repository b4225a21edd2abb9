using System;
using System.Reflection;
using System.ComponentModel;

namespace PriraVik.Gsm.AdminService.Entities
{
    /// <summary>
    /// One downloadable component of a profile. It converts to and from the CompDirTbl record form,
    /// where the package type travels as a single letter.
    /// </summary>
    [Serializable()]
    public class DsmsComponent
    {
        public enum DownloadStatus : int
        {
            NotDownloaded,
            Downloaded,
            DownloadFailed,
            Deleted,
            Executed
        }

        /// <summary>
        /// The Description letter is what GetCompDirTbl sends for the type. Unknown also maps to
        /// "A", so an unrecognised type is written back out as Software.
        /// </summary>
        public enum DownloadType : int
        {
            [Description("A")]      Software = 1,
            [Description("C")]      CountryDat = 2,
            [Description("D")]      DATA = 3,
            [Description("E")]      ODA_OPA = 4,
            [Description("G")]      GroundRate = 5,
            [Description("I")]      IATA = 6,
            [Description("S")]      SmartPost = 7,
            [Description("V")]      URSA = 8,
            [Description("X")]      SBB = 9,
            [Description("A")]      Unknown = 10
        };

        private string _id;
        private string _fileName;
        private DateTime _effectiveDate;
        private DateTime _endDate;
        private int _errorNumber;
        private string _packageName;
        private DownloadType _packageType;
        private string _softwareVersion;
        private DownloadStatus _downloadState;
        private string _compClass;
        private DateTime _downloadDate;

        /// <summary>
        /// The dates default to the current time, but DownloadDate defaults to DateTime.MinValue,
        /// meaning it was never downloaded.
        /// </summary>
        public DsmsComponent()
        {
            _id = "";
            _fileName = "";
            _effectiveDate = DateTime.Now;
            _endDate = DateTime.Now;
            _errorNumber = 0;
            _packageName = "";
            _packageType = DownloadType.Unknown;
            _softwareVersion = "";
            _downloadState = DownloadStatus.NotDownloaded;
            _compClass = "";
            _downloadDate = new DateTime();
        }

        //Construct from entity
        public DsmsComponent(PriraVik.Gsm.ShipEngine.Entities.CompDirTbl compDirTbl)
        {
            PopulateFromCompDirTbl(compDirTbl);
        }
        
        /// <summary>
        /// Copy constructor. All fields are value types or strings, so the copy shares no mutable
        /// state with the source.
        /// </summary>
        public DsmsComponent(DsmsComponent obj)
        {
            Copy(obj);
        }

        /// <summary>
        /// Gets and Sets the name of the file associated with this component.
        /// </summary>
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        /// <summary>
        /// Gets and Sets the ID associated with this component.
        /// </summary>
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Gets and Sets the effective date for this component.
        /// </summary>
        public DateTime EffectiveDate
        {
            get { return _effectiveDate; }
            set { _effectiveDate = value; }
        }

        /// <summary>
        /// Gets and Sets the end date for this component.
        /// </summary>
        public DateTime EndDate
        {
            get { return _endDate; }
            set { _endDate = value; }
        }
        
        /// <summary>
        /// Contains the downloaded error code per SDM Spec. 2.1 - NOV 12, 2004
        /// </summary>
        public int ErrorNumber
        {
            get { return _errorNumber; }
            set { _errorNumber = value; }
        }
        
        /// <summary>
        /// Name of the package this component belongs to.
        /// </summary>
        public string PackageName
        {
            get { return _packageName; }
            set { _packageName = value; }
        }

        /// <summary>
        /// Type of package this component belongs to - See PackageType for particulars.
        /// </summary>
        public DownloadType PackageType
        {
            get { return _packageType; }
            set { _packageType = value; }
        }

        /// <summary>
        /// Version number of this component.  (Defines specific runtime version.)
        /// </summary>
        public string SoftwareVersion
        {
            get { return _softwareVersion; }
            set { _softwareVersion = value; }
        }

        public DownloadStatus DownloadState
        {
            get { return _downloadState; }
            set { _downloadState = value; }
        }

        /// <summary>
        /// String description of component class.
        /// 
        /// C = client package
        /// D = dispatcher package
        /// F = third party fft
        /// P = print driver eps format
        /// </summary>
        public string CompClass
        {
            get { return _compClass; }
            set { _compClass = value; }
        }

        public DateTime DownloadDate
        {
            get { return _downloadDate; }
            set { _downloadDate = value; }
        }

        //populate the a comp dir tbl obj from the current
        //data
        public PriraVik.Gsm.ShipEngine.Entities.CompDirTbl GetCompDirTbl()
        {
            // Fields with no counterpart on this class get fixed values. Size and CRC are
            // placeholders, and the source and usage status are always "D" and "A".
            PriraVik.Gsm.ShipEngine.Entities.CompDirTbl ent = new PriraVik.Gsm.ShipEngine.Entities.CompDirTbl();

            ent.CompClass = CompClass;
            ent.CompDirectoryClient = "";
            ent.CompExtension = "";
            ent.CompId = Id;
            ent.CompSize = "0000";  //val not as important.
            ent.CompSource = "D";
            ent.CompUsageStatus = "A";
            ent.CRC = ""; //val not as important.
            ent.EffectiveDateTime = EffectiveDate;
            ent.EndDateTime = EndDate;
            // The error number is sent as its decimal text, for example 0 becomes "0".
            ent.RequestedMessage = ErrorNumber.ToString();
            ent.SoftwareGroupName = PackageName;
            // Sends the single-letter Description, not the enum name; for example GroundRate
            // becomes "G".
            ent.SoftwareGroupType = GetEnumDescription(PackageType);  //send proper string
            ent.SoftwareGroupVersion = SoftwareVersion;

            return ent;
        }


        /// <summary>
        /// Virtual so that derived types can copy their own fields as well.
        /// </summary>
        protected virtual void Copy(DsmsComponent obj)
        {
            _id = obj._id;
            _fileName = obj._fileName;
            _effectiveDate = obj._effectiveDate;
            _endDate = obj._endDate;
            _errorNumber = obj._errorNumber;
            _packageName = obj._packageName;
            _packageType = obj._packageType;
            _softwareVersion = obj._softwareVersion;
            _downloadState = obj._downloadState;
            _compClass = obj._compClass;
            _downloadDate = obj._downloadDate;
        }

        /// <summary>
        /// resolves the file extension of a component based on its name 
        /// </summary>
        /// <param name="compID"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        private string ResolveFileExtension(string compID, DownloadType type)
        {
            string val = "";
            switch (type)
            {
                case DownloadType.Software:
                    string t;
                    t = compID.Substring(0, 1);
                    switch (t.ToUpper())
                    {
                        case "C":
                            val = ".CAB";
                            break;
                        case "E":
                            val = ".EXE";
                            break;
                        case "I":
                            val = ".imp";
                            break;
                        default:
                            // A Software id with any other leading letter gets no extension.
                            val = "";
                            break;
                    }
                    break;
                case DownloadType.ODA_OPA:
                case DownloadType.GroundRate:
                case DownloadType.SmartPost:
                case DownloadType.URSA:
                    val = ".lzh";
                    break;
                case DownloadType.DATA:
                    val = ".gz";
                    break;
                case DownloadType.SBB:
                    t = compID.Substring(0, 1);
                    switch (t.ToUpper())
                    {
                        case "Z":
                            val = ".ZIP";
                            break;
                        default:
                            // Any SBB id not starting with Z is treated as ".HTM".
                            val = ".HTM";
                            break;
                    }
                    break;
                case DownloadType.IATA:
                    val = ".tbl";
                    break;
                default:
                    val = "";
                    break;
            }
            return val;
        }

        /// <summary>
        /// The return value is always 0. Callers cannot use it to detect failure.
        /// </summary>
        private int PopulateFromCompDirTbl(PriraVik.Gsm.ShipEngine.Entities.CompDirTbl cdt)
        {
            int success = 0;
            // Trim is applied to most fields because the record fields may be padded. A null field
            // throws here.
            CompClass = cdt.CompClass.Trim();
            EffectiveDate = cdt.EffectiveDateTime;
            EndDate = cdt.EndDateTime;
            Id = cdt.CompId.Trim();
            PackageName = cdt.SoftwareGroupName.Trim();
            // PackageType must be set before FileName below, because ResolveFileExtension reads
            // it.
            PackageType = GetDownloadTypeFromChar(cdt.SoftwareGroupType);
            SoftwareVersion = cdt.SoftwareGroupVersion.Trim();

            if (cdt.CompExtension.Length > 0)
            {
                // Uses the trimmed Id above and adds the dot itself. For example "ABC" with
                // extension "EXE" gives "ABC.EXE".
                FileName = Id + "." + cdt.CompExtension;
            }
            else
            {
                FileName = Id + ResolveFileExtension( Id, PackageType );
            }

            return success;
        }

        /// <summary>
        /// Resolve the correct dsms package type identifier into the
        /// more meaninful string descriptions.
        /// 
        /// 
        /// </summary>
        /// <param name="dsmsCode"></param>
        /// <returns></returns>
        private DownloadType GetDownloadTypeFromChar(string dsmsCode)
        {
            DownloadType retVal;
            switch (dsmsCode)
            {
                case "A":
                case "a":
                    retVal = DownloadType.Software;
                    break;

                case "C":
                case "c":
                    retVal = DownloadType.CountryDat;
                    break;

                case "D":
                case "d":
                    retVal = DownloadType.DATA;
                    break;

                case "E":
                case "e":
                    retVal = DownloadType.ODA_OPA;
                    break;

                case "G":
                case "g":
                    retVal = DownloadType.GroundRate;
                    break;

                case "I":
                case "i":
                    retVal = DownloadType.IATA;
                    break;

                case "S":
                case "s":
                    retVal = DownloadType.SmartPost;
                    break;

                case "V":
                case "v":
                    retVal = DownloadType.URSA;
                    break;

                case "X":
                case "x":
                    retVal = DownloadType.SBB;
                    break;


                default:
                    retVal = DownloadType.Unknown;
                    break;
            }
            return retVal;
        }

        //The Id should not include the extension - and as such
        //the extension should be removed, should it be a part of the Id
        //on the way in.
        private string RemoveFileExtension(string fileName)
        {
            // A dot at position 0 is not treated as an extension, so ".cfg" stays as it is.
            string retVal;
            int fileExtLocation = fileName.LastIndexOf(".");
            if (fileExtLocation > 0)
            {
                retVal = fileName.Substring(0, fileExtLocation);
            }
            else
            {
                retVal = fileName;
            }
            return retVal;
        }


        /// <summary>
        /// Returns the string description of the enumeration.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private string GetEnumDescription(Enum value)
        {
            // Returns the Description text if there is one, otherwise the member name. An
            // undefined numeric value gives a null FieldInfo and throws.
            FieldInfo fi = value.GetType().GetField(value.ToString());
            DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes.Length > 0)
                return attributes[0].Description;
            else
                return value.ToString();
        }
    }

}
