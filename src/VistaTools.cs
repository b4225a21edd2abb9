using System;
using System.Runtime.InteropServices;

namespace PriraVik.Gsm.AdminService.Entities
{
    /// <summary>
    /// Windows' Terminal Services calls for the console session's user token, and CloseHandle to
    /// release it. They exist only on Windows; elsewhere a call throws and the caller's catch takes
    /// it.
    /// </summary>
    public static class VistaTools
    {
        [DllImport( "kernel32.dll" )]
        public static extern int WTSGetActiveConsoleSessionId();

        [DllImport( "wtsapi32.dll", SetLastError = true )]
        public static extern bool WTSQueryUserToken( int sessionId, out IntPtr token );

        [DllImport( "kernel32.dll", SetLastError = true )]
        public static extern bool CloseHandle( IntPtr handle );
    }
}
