/*
 * Tests that FileCleanup parses its rule from an XML fragment: each child element sets one
 * property. Absent elements leave an empty relative path, an age of 45 and the DataFileLocs root.
 */
using PriraVik.Gsm.AdminService.Entities;
using Xunit;

namespace PriraVik.Gsm.AdminService.Entities.Tests
{
    public class FileCleanupTests
    {
        [Fact]
        public void ReadsRuleFromXml()
        {
            // RootLocation text is matched to the RootDirectory member of the same name, and
            // AgeToRemove is read as an integer.
            FileCleanup rule = new FileCleanup( "<FileCleanup><RelativePath>logs</RelativePath><FilePattern>*.log</FilePattern>"
                + "<AgeToRemove>10</AgeToRemove><RootLocation>ProgramFiles</RootLocation></FileCleanup>" );

            Assert.Equal( "logs", rule.RelativePath );
            Assert.Equal( "*.log", rule.FilePattern );
            Assert.Equal( 10, rule.AgeToRemove );
            Assert.Equal( FileCleanup.RootDirectory.ProgramFiles, rule.RootLocation );
        }

        [Fact]
        public void AbsentElementsKeepDefaults()
        {
            FileCleanup rule = new FileCleanup( "<FileCleanup><FilePattern>*.tmp</FilePattern></FileCleanup>" );

            Assert.Equal( "*.tmp", rule.FilePattern );
            Assert.Equal( string.Empty, rule.RelativePath );
            Assert.Equal( 45, rule.AgeToRemove );
            Assert.Equal( FileCleanup.RootDirectory.DataFileLocs, rule.RootLocation );
        }
    }
}
