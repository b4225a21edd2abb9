using System;
using System.IO;
using System.Xml;

namespace PriraVik.Gsm.Common.ConfigManager
{
    /// <summary>
    /// Reads settings from ConfigManager.xml in the application's base directory. A section is the
    /// element path below the root and a key is the child element whose text is the value. The
    /// file is read on every get, so a changed setting is seen at once.
    /// </summary>
    public class ConfigManager
    {
        private string _fileName;

        public ConfigManager()
        {
            _fileName = Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "ConfigManager.xml" );
        }

        /// <summary>
        /// Sets value to the text of the key in the section, or to defaultValue when the file,
        /// section or key is absent.
        /// </summary>
        public void GetProfileString( string section, string key, ref string value, string defaultValue )
        {
            value = defaultValue;
            if( File.Exists( _fileName ) )
            {
                XmlDocument doc = new XmlDocument();
                doc.Load( _fileName );
                XmlNode node = doc.DocumentElement.SelectSingleNode( section + "/" + key );
                if( node != null )
                {
                    value = node.InnerText;
                }
            }
        }
    }
}
