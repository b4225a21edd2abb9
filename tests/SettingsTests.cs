/*
 * Tests that AdminRemotingProperties reads its endpoint and name values from ConfigManager.xml on
 * each access and sees an edited value at once. When a key or the whole file is missing, it falls
 * back to built-in values. Building the user impersonator must leave the process identity
 * unchanged for any DETECTBROWSER value.
 */
using System;
using System.IO;
using System.Security.Principal;
using PriraVik.Gsm.AdminService.Entities;
using Xunit;

namespace PriraVik.Gsm.AdminService.Entities.Tests
{
    /// <summary>
    /// Tests that change ConfigManager.xml in the output folder; they restore it and share one
    /// collection so that they do not run in parallel.
    /// </summary>
    [Collection( "ConfigManager.xml" )]
    public class SettingsTests : IDisposable
    {
        static readonly string ConfigFile = Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "ConfigManager.xml" );
        /// <summary>
        /// xUnit makes a new instance per test, so the shipped text is captured before each test.
        /// </summary>
        readonly string _shipped = File.ReadAllText( ConfigFile );

        public void Dispose()
        {
            // Runs after each test, rewriting the file even if that test deleted it.
            File.WriteAllText( ConfigFile, _shipped );
        }

        [Fact]
        public void RemotingEndpointsComeFromSettings()
        {
            Assert.Equal( "2115", AdminRemotingProperties.ClientServiceTcpPort );
            Assert.Equal( "2112", AdminRemotingProperties.AdminServiceTcpPort );
            Assert.Equal( "127.0.0.1", AdminRemotingProperties.AdminServiceIp );
            Assert.Equal( "PriraVik.Gsm.AdminService.AdminRemotingPort", AdminRemotingProperties.AdminServicePortName );
            Assert.Equal( "PriraVik.Gsm.AdminService.AdminRemotingURI", AdminRemotingProperties.AdminServiceURI );
            Assert.Equal( "PriraVik.Gsm.ShipEngine.ClientAdminService.ClientServicePort", AdminRemotingProperties.ClientServicePortName );
            Assert.Equal( "PriraVik.Gsm.ShipEngine.ClientAdminService.ClientServiceURI", AdminRemotingProperties.ClientServiceURI );
        }

        [Fact]
        public void SettingPresentOrAbsent()
        {
            // Changes both ports and removes the server address element, so one read shows changed
            // values and one built-in value.
            File.WriteAllText( ConfigFile, _shipped.Replace( "2112", "9000" ).Replace( "<SERVERIP>127.0.0.1</SERVERIP>", "" ).Replace( "2115", "2200" ) );

            Assert.Equal( "9000", AdminRemotingProperties.AdminServiceTcpPort );
            Assert.Equal( "2200", AdminRemotingProperties.ClientServiceTcpPort );
            // The removed key falls back to the same value the shipped file holds.
            Assert.Equal( "127.0.0.1", AdminRemotingProperties.AdminServiceIp );

            // With the file gone, the port falls back to its built-in value.
            File.Delete( ConfigFile );
            Assert.Equal( "2112", AdminRemotingProperties.AdminServiceTcpPort );
        }

        [Theory]
        [InlineData( "true" )]
        [InlineData( "false" )]
        [InlineData( "maybe" )]
        public void ImpersonatorFallsIntoItsCatchOffWindows( string detectBrowser )
        {
            // Tries true, false and a value that is neither.
            File.WriteAllText( ConfigFile, _shipped.Replace( "<DETECTBROWSER>false<", "<DETECTBROWSER>" + detectBrowser + "<" ) );
            string user = WindowsIdentity.GetCurrent().Name;

            SessionUserHelper.MakeUserImpersonator();

            // Whichever path the helper takes, the process identity afterwards must be the same.
            Assert.Equal( user, WindowsIdentity.GetCurrent().Name );
        }
    }
}
