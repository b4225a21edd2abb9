/*
 * Builds a sample profile record of three component records for one meter and wraps it in a
 * DsmsProfile. It then adds one AdminFileInfo per component, placed under the download folder, to
 * a new InstallPackage. The package's executable entry, download flag and on-disk existence flag
 * are derived from that file list. Each component's id, type and resolved file name are printed on
 * the way through.
 */
using System;
using PriraVik.Gsm.AdminService.Entities;
using PriraVik.Gsm.ShipEngine.Entities;

namespace Example
{
    /// <summary>
    /// Reads a profile as a profile server would send it, builds an install package of its files
    /// under a download folder (the first argument, else the current folder) and prints the admin
    /// service endpoint from the settings.
    /// </summary>
    class Program
    {
        /// <summary>
        /// Fills one component record with a fixed class, group name and version and an empty
        /// extension, so the file extension is resolved from the id and type letter; the record
        /// stays effective for one year from now.
        /// </summary>
        static CompDirTbl Record( string id, string type )
        {
            CompDirTbl cdt = new CompDirTbl();
            cdt.CompClass = "C";
            cdt.CompId = id;
            cdt.CompExtension = "";
            cdt.SoftwareGroupName = "CLIENT";
            cdt.SoftwareGroupType = type;
            cdt.SoftwareGroupVersion = "1.0";
            cdt.EffectiveDateTime = DateTime.Now;
            cdt.EndDateTime = DateTime.Now.AddYears( 1 );
            return cdt;
        }

        static void Main( string[] args )
        {
            // With no argument, the local paths are built under the process's working folder.
            string downloadPath = args.Length > 0 ? args[0] : Environment.CurrentDirectory;

            CompDir compDir = new CompDir();
            compDir.DirReqReply = "P";
            compDir.MeterNumber = "1234567";
            compDir.CompId = "PROFILE";
            compDir.CompClass = "C";
            compDir.SoftwareInstallMethod = "SYSTEM";
            // As the component tests show for the same id letters and types, these three resolve
            // to E1001.EXE, D2001.gz and P3001.HTM.
            compDir.ListCompDirTbl.Add( Record( "E1001", "A" ) );
            compDir.ListCompDirTbl.Add( Record( "D2001", "D" ) );
            compDir.ListCompDirTbl.Add( Record( "P3001", "X" ) );

            DsmsProfile profile = new DsmsProfile( compDir );
            InstallPackage package = new InstallPackage();
            package.Id = profile.Id;
            foreach( DsmsComponent component in profile.ComponentList )
            {
                Console.WriteLine( component.Id + "  " + component.PackageType + "  " + component.FileName );
                package.ListFiles.Add( new AdminFileInfo( component, downloadPath ) );
            }

            DsmsComponent exe;
            // In the profile tests, an empty group name yields the first executable component in
            // list order.
            if( profile.FindExeComponent( "", out exe ) )
            {
                Console.WriteLine( "Executable component: " + exe.Id );
            }
            // The package tests show an empty entry with a null name when no entry is executable,
            // so this line does not depend on one being found.
            Console.WriteLine( "Executable file: " + package.ExecutableFile.LocalPath );
            Console.WriteLine( "AllFilesAreDown: " + package.AllFilesAreDown );
            // Checks the disk, so this is false unless the files already lie in the download
            // folder.
            Console.WriteLine( "AllFilesExist: " + package.AllFilesExist );
            // The settings tests show these values read from ConfigManager.xml on each access,
            // with built-in values when the file or key is missing.
            Console.WriteLine( "Admin service: " + AdminRemotingProperties.AdminServiceIp + ":" + AdminRemotingProperties.AdminServiceTcpPort );
        }
    }
}
