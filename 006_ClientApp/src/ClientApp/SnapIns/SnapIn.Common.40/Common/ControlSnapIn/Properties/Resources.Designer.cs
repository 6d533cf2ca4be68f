// Строки и значки оснасток (Resources.resx)
namespace ZenroTo.Common.ControlSnapIn.Properties
{
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static CultureInfo Culture { get; set; }

        internal static ResourceManager ResourceManager
        {
            get { return resourceMan ?? (resourceMan = new ResourceManager("ZenroTo.Common.ControlSnapIn.Properties.Resources", typeof(Resources).Assembly)); }
        }

        internal static string LauncherRun => ResourceManager.GetString("LauncherRun", Culture);
        internal static string LauncherAutorun => ResourceManager.GetString("LauncherAutorun", Culture);
        internal static string LauncherStop => ResourceManager.GetString("LauncherStop", Culture);
        internal static string LauncherSuspend => ResourceManager.GetString("LauncherSuspend", Culture);
        internal static string LauncherResume => ResourceManager.GetString("LauncherResume", Culture);
        internal static string StateStarted => ResourceManager.GetString("StateStarted", Culture);
        internal static string StateStarting => ResourceManager.GetString("StateStarting", Culture);
        internal static string StateStopped => ResourceManager.GetString("StateStopped", Culture);
        internal static string StateStopping => ResourceManager.GetString("StateStopping", Culture);
        internal static string StateSuspended => ResourceManager.GetString("StateSuspended", Culture);
        internal static string StateSuspending => ResourceManager.GetString("StateSuspending", Culture);
        internal static string StateResumed => ResourceManager.GetString("StateResumed", Culture);
        internal static string StateResuming => ResourceManager.GetString("StateResuming", Culture);
        internal static string E_TOS_Invalid => ResourceManager.GetString("E_TOS_Invalid", Culture);
        internal static string E_TOS_NotFound => ResourceManager.GetString("E_TOS_NotFound", Culture);

        internal static Icon empty => (Icon)ResourceManager.GetObject("empty", Culture);
        internal static Icon handler_dialog => (Icon)ResourceManager.GetObject("handler_dialog", Culture);
        internal static Icon handler_error => (Icon)ResourceManager.GetObject("handler_error", Culture);
        internal static Icon handler_error_hk => (Icon)ResourceManager.GetObject("handler_error_hk", Culture);
        internal static Icon handler_init => (Icon)ResourceManager.GetObject("handler_init", Culture);
        internal static Icon handler_init_hk => (Icon)ResourceManager.GetObject("handler_init_hk", Culture);
        internal static Icon handler_run => (Icon)ResourceManager.GetObject("handler_run", Culture);
        internal static Icon handler_run_hk => (Icon)ResourceManager.GetObject("handler_run_hk", Culture);
        internal static Icon handler_stop => (Icon)ResourceManager.GetObject("handler_stop", Culture);
        internal static Icon handler_stop_hk => (Icon)ResourceManager.GetObject("handler_stop_hk", Culture);
        internal static Icon handler_suspend => (Icon)ResourceManager.GetObject("handler_suspend", Culture);
        internal static Icon handler_suspend_hk => (Icon)ResourceManager.GetObject("handler_suspend_hk", Culture);
        internal static Icon handler_unknown => (Icon)ResourceManager.GetObject("handler_unknown", Culture);
        internal static Icon handler_unknown_hk => (Icon)ResourceManager.GetObject("handler_unknown_hk", Culture);
        internal static Icon handler_wait => (Icon)ResourceManager.GetObject("handler_wait", Culture);
        internal static Icon handler_wait_hk => (Icon)ResourceManager.GetObject("handler_wait_hk", Culture);
        internal static Icon handlers => (Icon)ResourceManager.GetObject("handlers", Culture);
        internal static Icon handlers_view => (Icon)ResourceManager.GetObject("handlers_view", Culture);
        internal static Icon module => (Icon)ResourceManager.GetObject("module", Culture);
        internal static Icon modules => (Icon)ResourceManager.GetObject("modules", Culture);
        internal static Icon modules_view => (Icon)ResourceManager.GetObject("modules_view", Culture);
        internal static Icon resume => (Icon)ResourceManager.GetObject("resume", Culture);
        internal static Icon run => (Icon)ResourceManager.GetObject("run", Culture);
        internal static Icon run_all_auto => (Icon)ResourceManager.GetObject("run_all_auto", Culture);
        internal static Icon server => (Icon)ResourceManager.GetObject("server", Culture);
        internal static Icon server_view => (Icon)ResourceManager.GetObject("server_view", Culture);
        internal static Icon stop => (Icon)ResourceManager.GetObject("stop", Culture);
        internal static Icon suspend => (Icon)ResourceManager.GetObject("suspend", Culture);
    }
}
