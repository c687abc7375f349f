// Stand-in for the licence and diagnostics service that each main form calls in its constructor.
// No licence server can be had here, so it always refuses: no licence mode is ever set (the demo
// watermarks stay), UserName stays empty and MachineKey names this machine. The names that parts
// 002 and 003 use are the same service under their own names.
using System;

namespace App.Interop
{
    internal class LicenseInfo
    {
        internal static string UserName => "";
        internal static string MachineKey => Environment.MachineName;
        internal static int LicenseMode => 0;
    }

    internal class LicenseChecker
    {
        internal bool CheckLicense()
        {
            return false;
        }
    }

    internal class AppInfo
    {
        internal static string ApplicationVersion;
        internal static string OSVersion;

        internal static void Initialize()
        {
        }
    }
}

namespace Converters
{
    internal sealed class LicenseSettings : App.Interop.LicenseInfo
    {
    }

    internal sealed class LicenseValidator : App.Interop.LicenseChecker
    {
        internal bool GetSettings()
        {
            return CheckLicense();
        }
    }

    internal sealed class AppDiagnostics : App.Interop.AppInfo
    {
    }
}

namespace ImageAdjuster
{
    internal sealed class UserSession : App.Interop.LicenseInfo
    {
    }

    internal sealed class LicenseManager : App.Interop.LicenseChecker
    {
        internal bool IsLicensed()
        {
            return CheckLicense();
        }
    }

    internal sealed class AppInfo : App.Interop.AppInfo
    {
        internal static void RunLicenseValidation()
        {
            Initialize();
        }
    }
}
