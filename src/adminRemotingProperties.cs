/*
 * Supplies the names, URIs, ports and server address used to set up remoting between the admin
 * client and the admin service. Port and address values are read from configuration on every get,
 * while the name and URI values are fixed strings.
 */
using PriraVik.Gsm.Common.ConfigManager;

namespace PriraVik.Gsm.AdminService.Entities
{
    public class AdminRemotingProperties
    {
        public static string ClientServiceTcpPort
        {
            get
            {
                string value = null;
                ConfigManager configMgr = new ConfigManager();
                // Builds a new ConfigManager on each read, so a changed setting is picked up on
                // the next get. "2115" is passed as the default value, and the result stays a
                // string for the caller to parse.
                configMgr.GetProfileString(@"SHIPNET2000/SETTINGS/NETWORKCLIENT", @"ADMIN_CLIENT_TCP_PORT", ref value, "2115");
                return value;
            }
            
        }

        public static string ClientServicePortName
        {
            get
            {
                return "PriraVik.Gsm.ShipEngine.ClientAdminService.ClientServicePort";
            }
        }

        public static string ClientServiceURI
        {
            get
            {
                return "PriraVik.Gsm.ShipEngine.ClientAdminService.ClientServiceURI";
            }
        }


        public static string AdminServicePortName
        {
            get
            {
                return "PriraVik.Gsm.AdminService.AdminRemotingPort";
            }
        }

        public static string AdminServiceURI
        {
            get
            {
                return "PriraVik.Gsm.AdminService.AdminRemotingURI";
            }

            
        }

        public static string AdminServiceTcpPort
        {
            get
            {
                string value = null;
                ConfigManager configMgr = new ConfigManager();
                configMgr.GetProfileString(@"SHIPNET2000/SETTINGS/NETWORKCLIENT", @"ADMIN_SERVER_PORT", ref value, "2112");
                return value;
            }
        }

        public static string AdminServiceIp
        {
            get
            {
                string value = null;
                ConfigManager configMgr = new ConfigManager();
                // Uses the same read pattern as the ports, with the loopback address passed as the
                // default value.
                configMgr.GetProfileString(@"SHIPNET2000/SETTINGS/NETWORKCLIENT", @"SERVERIP", ref value, "127.0.0.1");
                return value;
            }
        }
    }
}
