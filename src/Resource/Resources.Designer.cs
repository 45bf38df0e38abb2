using System.Globalization;
using System.Resources;

namespace SettingTts.Resource
{
    /// <summary>
    /// The strings of Resources.resx, looked up for the current UI culture.
    /// </summary>
    public class Resources
    {
        private static ResourceManager s_resourceManager;

        public static ResourceManager ResourceManager =>
            s_resourceManager ??= new ResourceManager("SettingTts.Resource.Resources", typeof(Resources).Assembly);

        public static CultureInfo Culture { get; set; }

        public static string IDS_ST_MBODY_PREFERRED_ENGINE => ResourceManager.GetString("IDS_ST_MBODY_PREFERRED_ENGINE", Culture);
        public static string IDS_ST_BODY_DEFAULT_LANGUAGE_STATUS => ResourceManager.GetString("IDS_ST_BODY_DEFAULT_LANGUAGE_STATUS", Culture);
        public static string IDS_ST_BODY_USE_SYSTEM_LANGUAGE => ResourceManager.GetString("IDS_ST_BODY_USE_SYSTEM_LANGUAGE", Culture);
        public static string IDS_ST_HEADER_SPEECH_RATE_ABB => ResourceManager.GetString("IDS_ST_HEADER_SPEECH_RATE_ABB", Culture);
        public static string IDS_VOICE_HEADER_TEXT_TO_SPEECH_HTTS => ResourceManager.GetString("IDS_VOICE_HEADER_TEXT_TO_SPEECH_HTTS", Culture);
    }
}
