/*
 * Tests for DsmsProfile: reading a padded CompDir and writing one back, and the mapping between
 * install method text and SoftwareInstallSource in both directions. They also cover searches over
 * the component list and copy constructors whose copies do not share components or file entries. A
 * binary serialization round trip of the entity types closes the file.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using PriraVik.Gsm.AdminService.Entities;
using PriraVik.Gsm.ShipEngine.Entities;
using Xunit;

namespace PriraVik.Gsm.AdminService.Entities.Tests
{
    public class ProfileTests
    {
        /// <summary>
        /// Header fields are padded to prove trimming; the three records resolve to E1.EXE, D1.gz
        /// and P1.HTM.
        /// </summary>
        internal static CompDir Profile( string installMethod )
        {
            CompDir cd = new CompDir();
            cd.DirReqReply = " P ";
            cd.MeterNumber = " 1234567 ";
            cd.ProfileDate = "20261213";
            cd.ProfileTime = "1200";
            cd.CompId = " PROF1 ";
            cd.CompClass = " D ";
            cd.SoftwareInstallMethod = installMethod;
            cd.ListCompDirTbl.Add( ComponentTests.Record( "E1", "A", "" ) );
            cd.ListCompDirTbl.Add( ComponentTests.Record( "D1", "D", "" ) );
            cd.ListCompDirTbl.Add( ComponentTests.Record( "P1", "X", "" ) );
            return cd;
        }

        [Fact]
        public void ReadsAndWritesProfile()
        {
            DsmsProfile p = new DsmsProfile( Profile( "DISKETTE" ) );

            Assert.Equal( "PROF1", p.Id );
            Assert.Equal( "1234567", p.MeterNumber );
            // RequestType is the trimmed DirReqReply.
            Assert.Equal( "P", p.RequestType );
            Assert.Equal( DsmsProfile.SoftwareInstallSource.FixedMedia, p.InstallSource );
            // Components keep the order of the records.
            Assert.Equal( new[] { "E1.EXE", "D1.gz", "P1.HTM" }, p.ComponentList.ConvertAll( c => c.FileName ) );

            // Free space is text on the profile and is parsed to Int64 when the record is written.
            p.FreeDiskSpace = "5000";
            CompDir cd = p.GetCompDir();

            Assert.Equal( "DISKETTE", cd.SoftwareInstallMethod );
            Assert.Equal( 5000L, cd.AvailDiskSpace );
            Assert.Equal( "PROF1", cd.RemoteFileName );
            Assert.Equal( "D", cd.CompClass );
            // Types are written back in list order.
            Assert.Equal( new[] { "A", "D", "X" }, cd.ListCompDirTbl.ConvertAll( c => c.SoftwareGroupType ) );
        }

        [Theory]
        [InlineData( DsmsProfile.SoftwareInstallSource.FixedMedia, "DISKETTE" )]
        [InlineData( DsmsProfile.SoftwareInstallSource.Delta, "SYSTEM" )]
        [InlineData( DsmsProfile.SoftwareInstallSource.Web, "WEB" )]
        [InlineData( (DsmsProfile.SoftwareInstallSource)9, "DISKETTE" )]
        public void WritesInstallMethodString( DsmsProfile.SoftwareInstallSource source, string method )
        {
            DsmsProfile p = new DsmsProfile();
            p.InstallSource = source;

            CompDir cd = p.GetCompDir();

            Assert.Equal( method, cd.SoftwareInstallMethod );
            Assert.Equal( 0L, cd.AvailDiskSpace );
        }

        [Theory]
        [InlineData( "DISKETTE", DsmsProfile.SoftwareInstallSource.FixedMedia )]
        [InlineData( "SYSTEM", DsmsProfile.SoftwareInstallSource.Delta )]
        [InlineData( "WEB", DsmsProfile.SoftwareInstallSource.Web )]
        [InlineData( "diskette", DsmsProfile.SoftwareInstallSource.Delta )]
        public void ReadsInstallMethodString( string method, DsmsProfile.SoftwareInstallSource source )
        {
            Assert.Equal( source, new DsmsProfile( Profile( method ) ).InstallSource );
        }

        [Fact]
        public void QueriesProfile()
        {
            CompDir cd = Profile( "SYSTEM" );
            CompDirTbl other = ComponentTests.Record( "E2", "A", "" );
            // A second Software record in another group lets the tests tell the group filter apart
            // from list order.
            other.SoftwareGroupName = "OTHER";
            cd.ListCompDirTbl.Add( other );
            DsmsProfile p = new DsmsProfile( cd );
            DsmsComponent comp;

            // Filtering by type keeps list order and ignores the group name.
            Assert.Equal( new[] { "E1", "E2" }, p.GetComponentListByType( DsmsComponent.DownloadType.Software ).ConvertAll( c => c.Id ) );
            Assert.True( p.FindDsmsComponent( "D1", out comp ) );
            Assert.Equal( "D1.gz", comp.FileName );
            // Id matching is case sensitive; on failure the out value is an empty component with
            // an empty id, not null.
            Assert.False( p.FindDsmsComponent( "d1", out comp ) );
            Assert.Equal( "", comp.Id );
            // An empty group takes the first executable in list order, a named group takes the one
            // in that group, and an unknown group returns false.
            Assert.True( p.FindExeComponent( "", out comp ) );
            Assert.Equal( "E1", comp.Id );
            Assert.True( p.FindExeComponent( "OTHER", out comp ) );
            Assert.Equal( "E2", comp.Id );
            Assert.False( p.FindExeComponent( "NONE", out comp ) );
        }

        [Fact]
        public void CopiesEntities()
        {
            DsmsProfile p = new DsmsProfile( Profile( "SYSTEM" ) );
            // Renaming a component in the copy leaves the source's component unchanged.
            DsmsProfile copy = new DsmsProfile( p );
            copy.ComponentList[0].Id = "CHANGED";

            Assert.Equal( "E1", p.ComponentList[0].Id );
            Assert.Equal( "PROF1", copy.Id );
            Assert.Equal( 3, copy.ComponentList.Count );
            // DsmsComponent's own copy constructor keeps the derived file name.
            Assert.Equal( "D1.gz", new DsmsComponent( p.ComponentList[1] ).FileName );

            InstallPackage ip = new InstallPackage();
            ip.Id = "PKG";
            ip.ListFiles.Add( new AdminFileInfo( p.ComponentList[0], "dl" ) );
            // Copying a package copies its entries too, so renaming the copy's entry leaves the
            // source name.
            InstallPackage ipCopy = new InstallPackage( ip );
            ipCopy.ListFiles[0].Name = "CHANGED";

            Assert.Equal( "PKG", ipCopy.Id );
            Assert.Equal( "E1.EXE", ip.ListFiles[0].Name );
            // AdminFileInfo's copy constructor keeps the path built from the folder and file name.
            Assert.Equal( @"dl\E1.EXE", new AdminFileInfo( ip.ListFiles[0] ).LocalPath );
        }

        /// <summary>
        /// BinaryFormatter requires every type in the graph to be marked Serializable, so a type
        /// without the attribute makes Serialize throw.
        /// </summary>
        static T RoundTrip<T>( T obj )
        {
            BinaryFormatter bf = new BinaryFormatter();
            using( MemoryStream ms = new MemoryStream() )
            {
                bf.Serialize( ms, obj );
                // Rewinds the stream so Deserialize reads from the start.
                ms.Position = 0;
                return (T)bf.Deserialize( ms );
            }
        }

        [Fact]
        public void EntitiesSurviveSerialization()
        {
            InstallationGroup group = new InstallationGroup();
            group.Meter = "1234567";
            InstallPackage ip = new InstallPackage();
            ip.Id = "PKG";
            ip.DownloadSystem = new SoftwareDownloadSystem();
            ip.DownloadSystem.RemoteServerType = SoftwareDownloadSystem.DownloadSystem.PRIRAVIK_HTTP;
            ip.ListFiles.Add( new AdminFileInfo( new DsmsComponent( ComponentTests.Record( "E1", "A", "" ) ), "dl" ) );
            group.InstallPackages.Add( ip );

            // One round trip covers the group, its package, download system and file entry
            // together.
            InstallationGroup back = RoundTrip( group );

            Assert.Equal( "1234567", back.Meter );
            Assert.Equal( "PKG", back.InstallPackages[0].Id );
            Assert.Equal( SoftwareDownloadSystem.DownloadSystem.PRIRAVIK_HTTP, back.InstallPackages[0].DownloadSystem.RemoteServerType );
            Assert.Equal( @"dl\E1.EXE", back.InstallPackages[0].ListFiles[0].LocalPath );

            DsmsProfile p = RoundTrip( new DsmsProfile( Profile( "SYSTEM" ) ) );

            Assert.Equal( "PROF1", p.Id );
            // The derived file name is still present after the round trip.
            Assert.Equal( "P1.HTM", p.ComponentList[2].FileName );
        }
    }
}
