/*
 * Tests for InstallPackage. They cover building one from AdminInstallInfo and mapping its
 * priority. They also cover the properties derived from the file list: the executable entry, the
 * download date and whether all files are downloaded or present on disk. Both the empty list and a
 * null list are checked.
 */
using System;
using System.IO;
using PriraVik.Gsm.AdminService.Entities;
using PriraVik.Gsm.ShipEngine.Entities;
using Xunit;

namespace PriraVik.Gsm.AdminService.Entities.Tests
{
    public class InstallPackageTests
    {
        /// <summary>
        /// Uses the default constructor so each flag, date and path can be set apart from any
        /// component.
        /// </summary>
        static AdminFileInfo Entry( string name, bool exe, bool down, DateTime date, string dir )
        {
            AdminFileInfo fi = new AdminFileInfo();
            fi.Name = name;
            fi.LocalPath = Path.Combine( dir, name );
            fi.IsExecutible = exe;
            fi.IsDownloaded = down;
            fi.DownloadDate = date;
            return fi;
        }

        [Fact]
        public void BuildsInstallPackage()
        {
            // A fresh temp folder, so existence stays false until the test writes the files.
            string dir = Path.Combine( Path.GetTempPath(), Guid.NewGuid().ToString() );
            Directory.CreateDirectory( dir );
            AdminInstallInfo info = new AdminInstallInfo();
            info.InstallID = "PKG1";
            info.DisplayName = "Client";
            info.Description = "Client software";
            info.Priority = AdminInstallInfo.InstallPriority.High;

            InstallPackage ip = new InstallPackage( info );
            ip.ListFiles.Add( Entry( "D1.gz", false, true, new DateTime( 2026, 5, 1 ), dir ) );
            ip.ListFiles.Add( Entry( "E1.EXE", true, true, new DateTime( 2026, 6, 1 ), dir ) );

            // ToString puts the install id in parentheses before the display name.
            Assert.Equal( "(PKG1) - Client", ip.ToString() );
            Assert.Equal( "Client software", ip.Description );
            Assert.Equal( InstallPackage.InstallPriority.High, ip.Priority );
            Assert.Equal( "E1.EXE", ip.ExecutableFile.Name );
            // Both entries are flagged downloaded but neither file is on disk yet, so the flags
            // differ: one reads the entries, the other checks the disk.
            Assert.True( ip.AllFilesAreDown );
            Assert.False( ip.AllFilesExist );
            // Matches the later of the two entry dates.
            Assert.Equal( new DateTime( 2026, 6, 1 ), ip.DownloadDate );

            File.WriteAllText( Path.Combine( dir, "D1.gz" ), "" );
            File.WriteAllText( Path.Combine( dir, "E1.EXE" ), "" );
            Assert.True( ip.AllFilesExist );
            Directory.Delete( dir, true );
        }

        [Theory]
        [InlineData( AdminInstallInfo.InstallPriority.High, InstallPackage.InstallPriority.High )]
        [InlineData( AdminInstallInfo.InstallPriority.Standard, InstallPackage.InstallPriority.Standard )]
        [InlineData( AdminInstallInfo.InstallPriority.Optional, InstallPackage.InstallPriority.Optional )]
        [InlineData( (AdminInstallInfo.InstallPriority)9, InstallPackage.InstallPriority.Standard )]
        public void MapsPriority( AdminInstallInfo.InstallPriority from, InstallPackage.InstallPriority to )
        {
            AdminInstallInfo info = new AdminInstallInfo();
            info.Priority = from;

            Assert.Equal( to, new InstallPackage( info ).Priority );
        }

        [Fact]
        public void AllFilesFlagsForEmptyNullAndMissingFiles()
        {
            InstallPackage ip = new InstallPackage();

            // An empty list counts as all down and all present, and the date is the default
            // DateTime.
            Assert.True( ip.AllFilesAreDown );
            Assert.True( ip.AllFilesExist );
            Assert.Equal( new DateTime(), ip.DownloadDate );
            // With no executable entry, ExecutableFile is an empty entry with a null name rather
            // than null.
            Assert.Null( ip.ExecutableFile.Name );

            // An entry not downloaded, under a folder never created, makes both flags false.
            ip.ListFiles.Add( Entry( "D1.gz", false, false, new DateTime(), Path.GetTempPath() + Guid.NewGuid() ) );
            Assert.False( ip.AllFilesAreDown );
            Assert.False( ip.AllFilesExist );

            // A null list gives false for both, unlike the empty list.
            ip.ListFiles = null;
            Assert.False( ip.AllFilesAreDown );
            Assert.False( ip.AllFilesExist );
        }
    }
}
