/*
 * Makes the current thread impersonate the user of the active console session, but only when the
 * process runs as the system account and the DETECTBROWSER setting reads as true.
 */
using System;
using System.Security.Principal;
using PriraVik.Gsm.Common.ConfigManager;


namespace PriraVik.Gsm.AdminService.Entities
{
    public static class SessionUserHelper
    {
        public static void MakeUserImpersonator()
        {
            // Impersonate the logged in user
            ConfigManager configmgr = null;
            string keyValue = null;
            try
            {
                configmgr = new ConfigManager();
                configmgr.GetProfileString(@"COMM/SETTINGS/COMMON", @"DETECTBROWSER", ref keyValue, "false");

                // Convert.ToBoolean accepts only text such as "true" or "false". Any other text
                // throws FormatException, which the empty catch swallows, so the method returns
                // without impersonating and without reporting an error.
                if (WindowsIdentity.GetCurrent().IsSystem && Convert.ToBoolean(keyValue))
                {
                    IntPtr logonUserToken;
                    int sessionID = VistaTools.WTSGetActiveConsoleSessionId();
                    VistaTools.WTSQueryUserToken(sessionID, out logonUserToken);
                    WindowsIdentity.Impersonate(logonUserToken);
                    VistaTools.CloseHandle(logonUserToken);
                }

            }
            catch
            {
                //quick fix for setup exit. Exception might be thrown because setup is system user
            }
        }
    }
}
