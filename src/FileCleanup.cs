using System;

using System.IO;
using System.Xml.Serialization;

namespace PriraVik.Gsm.AdminService.Entities 
{
    /// <summary>
    /// A rule for deleting files that match a pattern and are older than a given age, under one of
    /// two roots.
    /// </summary>
    [Serializable()]
    public class FileCleanup
    {
        public enum RootDirectory : int
        {
            DataFileLocs=0,
            ProgramFiles=1
        }

        private string _relativePath;
        private string _filePattern;
        private int _age;
        private RootDirectory _rootLocation;

        public FileCleanup()
        {
            _relativePath = string.Empty;
            _filePattern = string.Empty;
            // The default age is 45 days, and the default root is the data file location.
            _age = 45;
            _rootLocation = RootDirectory.DataFileLocs;
        }


        /// <summary>
        /// Reads the rule from the XML that XmlSerializer writes for this class. An element that
        /// is absent keeps the default above.
        /// </summary>
        public FileCleanup(string xmlString)
        {
            FileCleanup rule = (FileCleanup)new XmlSerializer( typeof( FileCleanup ) ).Deserialize( new StringReader( xmlString ) );
            _relativePath = rule._relativePath;
            _filePattern = rule._filePattern;
            _age = rule._age;
            _rootLocation = rule._rootLocation;
        }




        /// <summary>
        /// The relative path identifies the root, relative to program files, of the folder from
        /// which the file cleanup routine should delete the remote file.
        /// </summary>
        public string RelativePath
        {
            get { return _relativePath; }
            set { _relativePath = value; }
        }

        /// <summary>
        /// File pattern is the search pattern passed to the system routine to identify the files
        /// that match the pattern for deletion in the object's relative path.
        /// </summary>
        public string FilePattern
        {
            get { return _filePattern; }
            set { _filePattern = value; }
        }

        /// <summary>
        /// Indicates the age in DAYS that the file must be older than before the file deletion
        /// routine will remove the file from the relative path.
        /// </summary>
        public int AgeToRemove
        {
            get { return _age; }
            set { _age = value; }
        }


        /// <summary>
        /// Determines the root directory for the relative path parameter.
        /// </summary>
        public RootDirectory RootLocation
        {
            get { return _rootLocation; }
            set { _rootLocation = value; }
        }
    }
}
