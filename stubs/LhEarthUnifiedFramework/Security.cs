// Stand-in for LhEarthUnifiedFramework.security (outside code that cannot be had): SpecifyVer sets
// the browser version that the embedded WebBrowser control emulates for this program (the current
// user's FEATURE_BROWSER_EMULATION entry for the exe, 11001 = IE11 standards mode).
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

namespace LhEarthUnifiedFramework.security
{
    public static class _bzSpecifyiever
    {
        public static void SpecifyVer()
        {
            try
            {
                string exe = Path.GetFileName(Process.GetCurrentProcess().MainModule.FileName);
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(
                    @"Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION"))
                {
                    key.SetValue(exe, 11001, RegistryValueKind.DWord);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
