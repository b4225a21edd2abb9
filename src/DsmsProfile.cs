using System;
using System.Collections.Generic;

using System.ComponentModel;

using PriraVik.Gsm.ShipEngine.Entities;

namespace PriraVik.Gsm.AdminService.Entities
{
    /// <summary>
    /// A download profile for one meter, holding its component list. It converts to and from
    /// CompDir.
    /// </summary>
    [Serializable()]
    public class DsmsProfile
    {
        /// <summary>
        /// The Description text matches the SoftwareInstallMethod strings written by GetCompDir.
        /// </summary>
        public enum SoftwareInstallSource : int
        {
            [Description("DISKETTE")]      FixedMedia=1,
            [Description("SYSTEM")]        Delta=2,
            [Description("WEB")]           Web=3
        }

        private string _meterNumber;
        private List<DsmsComponent> _componentList;
        private string _profileDate;
        private string _profileTime;
        private string _id;
        private string _profileClass;
        private string _requestType;
        private string _freeDiskSpace;
        private SoftwareInstallSource _installSource;
        private DateTime _downloadDate;



        public DsmsProfile()
        {
            Initialize();
        }

        //Construct from a CompDir
        //Profile information is contained there.
        public DsmsProfile(CompDir dsmsCompDir)
        {
            Initialize();
            PopulateFromCompDir(dsmsCompDir);
        }

        //construct from our own class.  Copy.
        public DsmsProfile(DsmsProfile obj)
        {
            // Does not call Initialize. Copy builds the component list itself.
            Copy(obj);
        }

        /// <summary>
        /// Meter Number this profile belongs to.
        /// </summary>
        public string MeterNumber
        {
            get { return _meterNumber; }
            set { _meterNumber = value; }
        }
        
        /// <summary>
        /// List contains the package components of this profile.
        /// </summary>
        public List<DsmsComponent> ComponentList
        {
            get { return _componentList; }
            set { _componentList = value; }
        }

        /// <summary>
        /// The id of the profile.
        /// </summary>
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// The class of the profile (D = dispatcher, etc.)
        /// </summary>
        public string ProfileClass
        {
            get { return _profileClass; }
            set { _profileClass = value; }
        }

        /// <summary>
        /// Type of profile request
        /// 
        /// P = profile contains all components
        /// R = contains only requested components.
        /// </summary>
        public string RequestType
        {
            get { return _requestType; }
            set { _requestType = value; }
        }

        /// <summary>
        /// Bytes of free disk space on the client agent's computer at the time
        /// the profile was downloaded.
        /// </summary>
        public string FreeDiskSpace
        {
            // Null or empty becomes "0", so the Int64.Parse in GetCompDir never sees an empty
            // string. The getter stores the default as a side effect.
            get { if (string.IsNullOrEmpty(_freeDiskSpace))
                    _freeDiskSpace = "0";
              
              return _freeDiskSpace; }

            set { _freeDiskSpace = value; }
        }

        public SoftwareInstallSource InstallSource
        {
            get { return _installSource; }
            set { _installSource = value; }
        }

        public string ProfileTime
        {
            get { return _profileTime; }
            set { _profileTime = value; }
        }
        public string ProfileDate
        {
            get { return _profileDate; }
            set { _profileDate = value; }
        }

        public DateTime ProfileDownloadDate
        {
            get { return _downloadDate; }
            set { _downloadDate = value; }
        }



        /// <summary>
        /// Returns a list of components fitting the packagetype provided.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public List<DsmsComponent> GetComponentListByType(DsmsComponent.DownloadType type)
        {
            List<DsmsComponent> retVal = new List<DsmsComponent>();
            // Throws if ComponentList was set to null.
            foreach (DsmsComponent comp in _componentList)
            {
                if (comp.PackageType == type)
                {
                    retVal.Add(comp);
                }
            }
            return retVal;
        }

        /// <summary>
        /// search the component list for a component with the (ID) specified.  If the component is
        /// found the first component is returned to the caller.  The method also returns a bool
        /// value to indicate if the component is found or not.
        /// </summary>
        /// <param name="id">id is correct value of component as defined by SDM Soecification</param>
        /// <param name="comp">reference to the component to be found/returned</param>
        /// <returns></returns>
        public bool FindDsmsComponent(string id, out DsmsComponent comp)
        {
            foreach (DsmsComponent c in _componentList)
            {
                // Exact, case-sensitive match on Id, which is trimmed when populated from a
                // CompDirTbl.
                if (c.Id == id)
                {
                    comp = c;
                    return true;
                }
            }
            // On a miss, comp is a fresh empty component rather than null; check the return value
            // instead.
            comp = new DsmsComponent();
            return false;
        }

        
        /// <summary>
        /// Find the first instance of an executable that matches the package name.
        /// 
        /// if pkgName is empty - find the first *.exe file component in the list.
        /// </summary>
        /// <param name="pkgName"></param>
        /// <returns></returns>
        public bool FindExeComponent(string pkgName, out DsmsComponent comp)
        {
            if (string.IsNullOrEmpty(pkgName))
            {
                foreach (DsmsComponent c in _componentList)
                {
                    // The ".EXE" match ignores case, as AdminFileInfo does, and may match
                    // anywhere in the name.
                    if (c.PackageType == DsmsComponent.DownloadType.Software
                        && c.FileName.IndexOf(".EXE", StringComparison.CurrentCultureIgnoreCase) >= 0)
                    {
                        comp = c;
                        return true;
                    }
                }
            }
            else
            {
                foreach (DsmsComponent c in _componentList)
                {
                    if (c.PackageName == pkgName && c.FileName.IndexOf(".EXE", StringComparison.CurrentCultureIgnoreCase) >= 0
                        && c.PackageType == DsmsComponent.DownloadType.Software)
                    {
                        comp = c;
                        return true;
                    }
                }
            }
            comp = new DsmsComponent();
            return false;
        }

        public CompDir GetCompDir()
        {
            CompDir retVal = new CompDir();
            retVal.DirReqReply = RequestType;
            retVal.MeterNumber = MeterNumber;
            retVal.ProfileDate = ProfileDate;
            retVal.ProfileTime = ProfileTime;
            retVal.CompId = Id;
            retVal.CompClass = ProfileClass;
            // The remote file name is the profile id itself.
            retVal.RemoteFileName = Id;
            // Throws if FreeDiskSpace holds non-numeric text.
            retVal.AvailDiskSpace = Int64.Parse( FreeDiskSpace );

            switch (InstallSource)
            {
                case SoftwareInstallSource.Delta:
                    retVal.SoftwareInstallMethod = "SYSTEM";
                    break;
                case SoftwareInstallSource.FixedMedia:
                    retVal.SoftwareInstallMethod = "DISKETTE";
                    break;
                case SoftwareInstallSource.Web:
                    retVal.SoftwareInstallMethod = "WEB";
                    break;
                // Values outside the enum fall back to "DISKETTE".
                default:
                    retVal.SoftwareInstallMethod = "DISKETTE";
                    break;
            }

            //Process the dsms comp list
            retVal.ListCompDirTbl = new List<CompDirTbl>();
            foreach (DsmsComponent component in ComponentList)
            {
                retVal.ListCompDirTbl.Add( component.GetCompDirTbl() );
            }

            return retVal;
        }

        protected virtual void Copy(DsmsProfile obj)
        {
            _meterNumber = obj._meterNumber;
            _profileDate = obj._profileDate;
            _profileTime = obj._profileTime;
            _id = obj._id;
            _profileClass = obj._profileClass;
            _requestType = obj._requestType;
            _freeDiskSpace = obj._freeDiskSpace;
            _installSource = obj._installSource;
            _downloadDate = obj._downloadDate;

            // A deep copy: each component is cloned, so edits to the copy do not reach the source.
            _componentList = new List<DsmsComponent>();
            foreach (DsmsComponent component in obj._componentList)
            {
                _componentList.Add(new DsmsComponent(component));
            }
        }

        private void Initialize()
        {
            _componentList = new List<DsmsComponent>();
            _downloadDate = new DateTime();
        }

        private int PopulateFromCompDir( CompDir input )
        {
            int success = 0;

            ProfileDate = input.ProfileDate;
            ProfileTime = input.ProfileTime;
            ProfileClass = input.CompClass.Trim();
            Id = input.CompId.Trim();
            MeterNumber = input.MeterNumber.Trim();
            RequestType = input.DirReqReply.Trim();
            // Only an exact "DISKETTE" maps to FixedMedia and "WEB" to Web. Everything else
            // becomes Delta.
            if (input.SoftwareInstallMethod == "DISKETTE")
            {
                InstallSource = SoftwareInstallSource.FixedMedia;
            }
            else if (input.SoftwareInstallMethod == "WEB")
            {
                InstallSource = SoftwareInstallSource.Web;
            }
            else
            {
                InstallSource = SoftwareInstallSource.Delta;
            }
            

            // Components are appended, so calling this twice on one object would duplicate them.
            foreach (CompDirTbl entry in input.ListCompDirTbl)
            {
                ComponentList.Add( new DsmsComponent( entry ) );
            }

            return success;
        }
    }
}
