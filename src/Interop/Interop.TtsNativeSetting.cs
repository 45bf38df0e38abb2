/*
 * Declares the entry points of the native tts_setting library for the engine, default voice, auto
 * voice and speech speed settings. Every function returns a TtsSettingError. TtsSettingManager
 * passes that code to its Check, which turns anything but None into an exception. Single values
 * come back through out parameters, and lists come back by the native side calling a delegate once
 * for each engine or voice.
 */
using System;
using System.Runtime.InteropServices;
using SettingTts.TtsSetting;

namespace Interop
{
    /// <summary>
    /// Calls into the platform's native TTS setting library.
    /// </summary>
    internal static class TtsNativeSetting
    {
        /// <summary>
        /// The runtime resolves this bare name with the platform's own prefix and suffix, so on
        /// Linux, for example, the file looked up is libtts_setting.so.
        /// </summary>
        private const string Library = "tts_setting";

        /// <summary>
        /// The members take the implicit values 0 to 10 in this order, so they must match the
        /// native codes one for one. None is 0 and is the only value that Check lets through.
        /// </summary>
        internal enum TtsSettingError
        {
            None,
            OutOfMemory,
            IoError,
            InvalidParameter,
            PermissionDenied,
            NotSupported,
            InvalidState,
            InvalidVoice,
            EngineNotFound,
            OperationFailed,
            NotSupportedFeature,
        }

        /// <summary>
        /// Marshalled to a native function pointer with the C calling convention, so the native
        /// side can call back into managed code while a foreach call runs.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate bool SupportedEngineCallback(string engineId, string engineName, string settingPath, IntPtr userData);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate bool SupportedVoiceCallback(string language, VoiceType voiceType, IntPtr userData);

        [DllImport(Library, EntryPoint = "tts_setting_initialize")]
        internal static extern TtsSettingError TtsSettingInitialize();

        [DllImport(Library, EntryPoint = "tts_setting_foreach_supported_engines")]
        internal static extern TtsSettingError TtsSettingForeachSupportedEngines(SupportedEngineCallback callback, IntPtr userData);

        [DllImport(Library, EntryPoint = "tts_setting_get_engine")]
        internal static extern TtsSettingError TtsSettingGetEngine(out string engineId);

        [DllImport(Library, EntryPoint = "tts_setting_set_engine")]
        internal static extern TtsSettingError TtsSettingSetEngine(string engineId);

        [DllImport(Library, EntryPoint = "tts_setting_foreach_supported_voices")]
        internal static extern TtsSettingError TtsSettingForeachSupportedVoices(SupportedVoiceCallback callback, IntPtr userData);

        [DllImport(Library, EntryPoint = "tts_setting_get_voice")]
        internal static extern TtsSettingError TtsSettingGetVoice(out string language, out VoiceType voiceType);

        [DllImport(Library, EntryPoint = "tts_setting_set_voice")]
        internal static extern TtsSettingError TtsSettingSetVoice(string language, VoiceType voiceType);

        /// <summary>
        /// I1 marshals the flag as a single byte, like a C bool, rather than as the four-byte
        /// default used for bool.
        /// </summary>
        [DllImport(Library, EntryPoint = "tts_setting_get_auto_voice")]
        internal static extern TtsSettingError TtsSettingGetAutoVoice([MarshalAs(UnmanagedType.I1)] out bool autoVoice);

        [DllImport(Library, EntryPoint = "tts_setting_set_auto_voice")]
        internal static extern TtsSettingError TtsSettingSetAutoVoice([MarshalAs(UnmanagedType.I1)] bool autoVoice);

        [DllImport(Library, EntryPoint = "tts_setting_get_speed")]
        internal static extern TtsSettingError TtsSettingGetSpeed(out int speed);

        [DllImport(Library, EntryPoint = "tts_setting_set_speed")]
        internal static extern TtsSettingError TtsSettingSetSpeed(int speed);

        /// <summary>
        /// Fills the lowest, normal and highest speed, in the same order that SpeedRange's
        /// constructor takes them.
        /// </summary>
        [DllImport(Library, EntryPoint = "tts_setting_get_speed_range")]
        internal static extern TtsSettingError TtsSettingGetSpeedRange(out int min, out int normal, out int max);
    }
}
