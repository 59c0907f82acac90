/*
 * Gives the per-user ShowTrayBalloon setting, true by default, through one shared instance.
 */
using System.Configuration;

namespace ValleRel.Properties
{
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that setting reads and writes from several threads
        /// are locked.
        /// </summary>
        static readonly Settings DefaultInstance = (Settings) Synchronized(new Settings());

        public static Settings Default
        {
            get { return DefaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ShowTrayBalloon
        {
            get { return (bool) this["ShowTrayBalloon"]; }
            set { this["ShowTrayBalloon"] = value; }
        }
    }
}
