using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace MELNELIN.eInfra.DiagnosticsSetup
{
    /// <summary>
    /// Runs the code inside a using block as another Windows account (callers read user, domain
    /// and password from the UID, Domain and PWD settings) so files can be written to a network
    /// share. On Windows it logs the account on and impersonates it until disposed. Elsewhere
    /// (Mono on Linux) there is no Windows logon: the block runs as the process's own user.
    /// </summary>
    public class Impersonator : IDisposable
    {
        private const int LOGON32_LOGON_NEW_CREDENTIALS = 9;
        private const int LOGON32_PROVIDER_WINNT50 = 3;

        private WindowsImpersonationContext context;
        private IntPtr token = IntPtr.Zero;

        public Impersonator(string userName, string domainName, string password)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return;
            if (!LogonUser(userName, domainName, password, LOGON32_LOGON_NEW_CREDENTIALS, LOGON32_PROVIDER_WINNT50, out token))
                throw new Win32Exception(Marshal.GetLastWin32Error());
            context = new WindowsIdentity(token).Impersonate();
        }

        public void Dispose()
        {
            if (context != null)
            {
                context.Undo();
                context = null;
            }
            if (token != IntPtr.Zero)
            {
                CloseHandle(token);
                token = IntPtr.Zero;
            }
        }

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool LogonUser(string user, string domain, string password, int logonType, int logonProvider, out IntPtr token);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr handle);
    }
}
