/*
 * Unit tests for DsmsComponent and AdminFileInfo. They cover reading a padded component record,
 * mapping the type letter to a download type, deriving the file name and writing the record back.
 * They also cover describing the local file under a download folder. The record helper is shared
 * with ProfileTests.
 */
using System;
using PriraVik.Gsm.AdminService.Entities;
using PriraVik.Gsm.ShipEngine.Entities;
using Xunit;

namespace PriraVik.Gsm.AdminService.Entities.Tests
{
    public class ComponentTests
    {
        /// <summary>
        /// Pads class, group name and version with spaces so the tests prove they are trimmed; id
        /// and extension are passed as given.
        /// </summary>
        internal static CompDirTbl Record( string id, string type, string extension )
        {
            CompDirTbl cdt = new CompDirTbl();
            cdt.CompClass = " C ";
            cdt.CompId = id;
            cdt.CompExtension = extension;
            cdt.SoftwareGroupName = " CLIENT ";
            cdt.SoftwareGroupType = type;
            cdt.SoftwareGroupVersion = " 1.2 ";
            cdt.EffectiveDateTime = new DateTime( 2026, 1, 2 );
            cdt.EndDateTime = new DateTime( 2027, 1, 2 );
            return cdt;
        }

        [Fact]
        public void ReadsComponentRecord()
        {
            // Lower-case a must still read as Software, and the empty extension is resolved from
            // the id's first letter and the type.
            DsmsComponent dc = new DsmsComponent( Record( "E1234", "a", "" ) );

            Assert.Equal( "E1234", dc.Id );
            Assert.Equal( DsmsComponent.DownloadType.Software, dc.PackageType );
            Assert.Equal( "E1234.EXE", dc.FileName );
            Assert.Equal( "C", dc.CompClass );
            Assert.Equal( "CLIENT", dc.PackageName );
            Assert.Equal( "1.2", dc.SoftwareVersion );
            Assert.Equal( new DateTime( 2027, 1, 2 ), dc.EndDate );
        }

        /// <summary>
        /// Letters are tried in both cases; an unlisted letter such as Q gives Unknown rather than
        /// throwing.
        /// </summary>
        [Theory]
        [InlineData( "A", DsmsComponent.DownloadType.Software )]
        [InlineData( "c", DsmsComponent.DownloadType.CountryDat )]
        [InlineData( "D", DsmsComponent.DownloadType.DATA )]
        [InlineData( "e", DsmsComponent.DownloadType.ODA_OPA )]
        [InlineData( "G", DsmsComponent.DownloadType.GroundRate )]
        [InlineData( "i", DsmsComponent.DownloadType.IATA )]
        [InlineData( "S", DsmsComponent.DownloadType.SmartPost )]
        [InlineData( "v", DsmsComponent.DownloadType.URSA )]
        [InlineData( "x", DsmsComponent.DownloadType.SBB )]
        [InlineData( "Q", DsmsComponent.DownloadType.Unknown )]
        public void TypeLetterGivesDownloadType( string letter, DsmsComponent.DownloadType type )
        {
            Assert.Equal( type, new DsmsComponent( Record( "X1", letter, "" ) ).PackageType );
        }

        /// <summary>
        /// The resolved extension depends on the id's first letter as well as the type: with type
        /// A, C gives .CAB, i gives .imp, E gives .EXE and B none; with type X, z gives .ZIP and P
        /// gives .HTM. A record extension replaces the resolved one, and trailing spaces in the id
        /// are trimmed first.
        /// </summary>
        [Theory]
        [InlineData( "C100", "A", "", "C100.CAB" )]
        [InlineData( "i100", "A", "", "i100.imp" )]
        [InlineData( "B100", "A", "", "B100" )]
        [InlineData( "B100", "E", "", "B100.lzh" )]
        [InlineData( "B100", "D", "", "B100.gz" )]
        [InlineData( "z100", "X", "", "z100.ZIP" )]
        [InlineData( "P100", "X", "", "P100.HTM" )]
        [InlineData( "B100", "I", "", "B100.tbl" )]
        [InlineData( "B100", "C", "", "B100" )]
        [InlineData( "E100", "A", "DAT", "E100.DAT" )]
        [InlineData( "E1234   ", "A", "", "E1234.EXE" )]
        [InlineData( "E1234   ", "A", "DAT", "E1234.DAT" )]
        public void FileNameTakesRecordOrResolvedExtension( string id, string type, string extension, string fileName )
        {
            Assert.Equal( fileName, new DsmsComponent( Record( id, type, extension ) ).FileName );
        }

        [Fact]
        public void WritesComponentRecord()
        {
            // Lower-case g checks that the letter is written back upper-case.
            DsmsComponent dc = new DsmsComponent( Record( "G77", "g", "" ) );
            // Comes back as the decimal text "7" in RequestedMessage.
            dc.ErrorNumber = 7;

            CompDirTbl cdt = dc.GetCompDirTbl();

            Assert.Equal( "G", cdt.SoftwareGroupType );
            Assert.Equal( "7", cdt.RequestedMessage );
            Assert.Equal( "G77", cdt.CompId );
            Assert.Equal( "CLIENT", cdt.SoftwareGroupName );
            // Size, source and usage status are fixed values on write, not copied from the record.
            Assert.Equal( "0000", cdt.CompSize );
            Assert.Equal( "D", cdt.CompSource );
            Assert.Equal( "A", cdt.CompUsageStatus );
            Assert.Equal( "", cdt.CompExtension );
            // A component made with no record still writes type A.
            Assert.Equal( "A", new DsmsComponent().GetCompDirTbl().SoftwareGroupType );
        }

        [Fact]
        public void DescribesLocalFile()
        {
            DsmsComponent dc = new DsmsComponent( Record( "E1", "A", "exe" ) );
            dc.DownloadState = DsmsComponent.DownloadStatus.Downloaded;
            // Given as UTC so the assertions can show the clock value kept but the kind dropped to
            // Unspecified.
            dc.DownloadDate = new DateTime( 2026, 3, 4, 5, 6, 7, DateTimeKind.Utc );

            // Expected paths use a backslash separator between folder and file name.
            AdminFileInfo fi = new AdminFileInfo( dc, @"C:\dl" );

            Assert.True( fi.IsExecutible );
            Assert.Equal( @"C:\dl\E1.exe", fi.LocalPath );
            // A trailing separator on the folder gives the same path, with no doubled separator.
            Assert.Equal( @"C:\dl\E1.exe", new AdminFileInfo( dc, @"C:\dl\" ).LocalPath );
            Assert.Equal( "E1.exe", fi.Name );
            Assert.True( fi.IsDownloaded );
            Assert.Equal( new DateTime( 2026, 3, 4, 5, 6, 7 ), fi.DownloadDate );
            Assert.Equal( DateTimeKind.Unspecified, fi.DownloadDate.Kind );
            // A data component is not executable, and the folder need not exist to build the
            // entry.
            Assert.False( new AdminFileInfo( new DsmsComponent( Record( "D1", "D", "" ) ), "dl" ).IsExecutible );
        }

        [Fact]
        public void FileExistsChecksLocalPath()
        {
            // A fresh temp folder per run, so no earlier file makes the first check pass.
            string dir = System.IO.Path.Combine( System.IO.Path.GetTempPath(), Guid.NewGuid().ToString() );
            System.IO.Directory.CreateDirectory( dir );
            AdminFileInfo fi = new AdminFileInfo( new DsmsComponent( Record( "E2", "A", "" ) ), dir );

            // The same entry turns true once the file is written, so existence is checked on each
            // read rather than at construction.
            Assert.False( fi.FileExists );
            // The resolved name is E2.EXE, so that is the file created.
            System.IO.File.WriteAllText( System.IO.Path.Combine( dir, "E2.EXE" ), "" );
            Assert.True( fi.FileExists );
            System.IO.Directory.Delete( dir, true );
        }
    }
}
