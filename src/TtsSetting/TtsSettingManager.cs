using System;
using System.Collections.Generic;
using System.Linq;
using Interop;
using static Interop.TtsNativeSetting;

namespace SettingTts.TtsSetting
{
    /// <summary>
    /// The TTS settings of the device, read and written through the native setting library. Every
    /// failing call throws the exception that ExceptionFactory maps from the native error.
    /// </summary>
    public class TtsSettingManager
    {
        private static TtsSettingManager s_instance;

        private TtsSettingManager()
        {
            Check(TtsSettingInitialize());
        }

        /// <summary>
        /// The one manager, made on first use. If the native library fails to initialize, this
        /// throws and the next read tries again.
        /// </summary>
        public static TtsSettingManager Instance => s_instance ??= new TtsSettingManager();

        public IEnumerable<Engine> GetSupportedEngines()
        {
            var engines = new List<Engine>();
            Check(TtsSettingForeachSupportedEngines((id, name, settingPath, userData) =>
            {
                engines.Add(new Engine(id, name, settingPath));
                return true;
            }, IntPtr.Zero));
            return engines;
        }

        /// <summary>
        /// The name of the current engine, or null if that engine is not installed.
        /// </summary>
        public string CurrentEngineName
        {
            get
            {
                Check(TtsSettingGetEngine(out string engineId));
                return GetSupportedEngines().FirstOrDefault(engine => engine.EngineId == engineId)?.EngineName;
            }
        }

        public string CurrentEngineId
        {
            set => Check(TtsSettingSetEngine(value));
        }

        public IEnumerable<SupportedVoice> GetSupportedVoices()
        {
            var voices = new List<SupportedVoice>();
            Check(TtsSettingForeachSupportedVoices((language, voiceType, userData) =>
            {
                voices.Add(new SupportedVoice(language, voiceType));
                return true;
            }, IntPtr.Zero));
            return voices;
        }

        public SupportedVoice DefaultVoice
        {
            get
            {
                Check(TtsSettingGetVoice(out string language, out VoiceType voiceType));
                return new SupportedVoice(language, voiceType);
            }
            set => Check(TtsSettingSetVoice(value.Language, value.Type));
        }

        public bool IsAutoVoice
        {
            get
            {
                Check(TtsSettingGetAutoVoice(out bool autoVoice));
                return autoVoice;
            }
            set => Check(TtsSettingSetAutoVoice(value));
        }

        public int Speed
        {
            get
            {
                Check(TtsSettingGetSpeed(out int speed));
                return speed;
            }
            set => Check(TtsSettingSetSpeed(value));
        }

        public SpeedRange SpeedRange
        {
            get
            {
                Check(TtsSettingGetSpeedRange(out int min, out int normal, out int max));
                return new SpeedRange(min, normal, max);
            }
        }

        private static void Check(TtsSettingError err)
        {
            if (err != TtsSettingError.None)
            {
                throw ExceptionFactory.CreateException(err);
            }
        }
    }
}
