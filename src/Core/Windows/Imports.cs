/*
 * The native Windows calls that the controls make, plus the machine key. Each call goes to the
 * Windows library first; where the library or the entry point is missing (Mono on Linux has no
 * user32 entry points, and no uxtheme, dwmapi or shell32), the wrapper falls back to doing
 * nothing, and IsWindowsAeroEnabled answers false. GetKey derives a 32-byte key from a purpose
 * string and the identity of this machine and user, so it is the same on every run here and
 * differs elsewhere.
 */
using System;
using System.Management;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace Modio.Core.Windows
{
    public static class Imports
    {
        [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
        private static extern bool NativeReleaseCapture();

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr NativeSendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        [DllImport("uxtheme.dll", EntryPoint = "SetWindowTheme", CharSet = CharSet.Unicode)]
        private static extern int NativeSetWindowTheme(IntPtr hWnd, string pszSubAppName, string pszSubIdList);

        [DllImport("shell32.dll", EntryPoint = "SHChangeNotify")]
        private static extern void NativeSHChangeNotify(int wEventId, int uFlags, IntPtr dwItem1, IntPtr dwItem2);

        [DllImport("dwmapi.dll", EntryPoint = "DwmIsCompositionEnabled")]
        private static extern int NativeDwmIsCompositionEnabled(out bool enabled);

        public static bool ReleaseCapture()
        {
            try
            {
                return NativeReleaseCapture();
            }
            catch (EntryPointNotFoundException) { }
            catch (DllNotFoundException) { }
            return false;
        }

        public static IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam)
        {
            try
            {
                return NativeSendMessage(hWnd, msg, wParam, lParam);
            }
            catch (EntryPointNotFoundException) { }
            catch (DllNotFoundException) { }
            return IntPtr.Zero;
        }

        public static int SetWindowTheme(IntPtr hWnd, string pszSubAppName, string pszSubIdList)
        {
            try
            {
                return NativeSetWindowTheme(hWnd, pszSubAppName, pszSubIdList);
            }
            catch (EntryPointNotFoundException) { }
            catch (DllNotFoundException) { }
            return 0;
        }

        /// <summary>
        /// The two items are passed as numbers because every caller passes 0 for both.
        /// </summary>
        public static void SHChangeNotify(int wEventId, int uFlags, int dwItem1, int dwItem2)
        {
            try
            {
                NativeSHChangeNotify(wEventId, uFlags, new IntPtr(dwItem1), new IntPtr(dwItem2));
            }
            catch (EntryPointNotFoundException) { }
            catch (DllNotFoundException) { }
        }

        /// <summary>
        /// False where dwmapi is missing (before Windows Vista, and under Mono).
        /// </summary>
        public static bool IsWindowsAeroEnabled()
        {
            try
            {
                bool enabled;
                return NativeDwmIsCompositionEnabled(out enabled) == 0 && enabled;
            }
            catch (EntryPointNotFoundException) { }
            catch (DllNotFoundException) { }
            return false;
        }

        /// <summary>
        /// An HMAC-SHA256 of the purpose, keyed with this machine's hardware ID (when WMI can read
        /// it) and the machine and user names, so each purpose gets its own key.
        /// </summary>
        public static byte[] GetKey(string purpose)
        {
            string identity = GetHardwareId() + "|" + Environment.MachineName + "|" + Environment.UserDomainName + "|" + Environment.UserName;

            using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(identity)))
            {
                return hmac.ComputeHash(Encoding.UTF8.GetBytes(purpose));
            }
        }

        /// <summary>
        /// The board's UUID as WMI reports it; empty where WMI is missing, as under Mono, which
        /// throws NotImplementedException.
        /// </summary>
        private static string GetHardwareId()
        {
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT UUID FROM Win32_ComputerSystemProduct"))
                {
                    foreach (ManagementObject product in searcher.Get())
                    {
                        return Convert.ToString(product["UUID"]);
                    }
                }
            }
            catch (Exception) { }
            return "";
        }
    }
}
