/*
 * Describes a voice by its language string and VoiceType, the form read as DefaultVoice in the
 * main view.
 */
using System;
using Interop;
using static Interop.TtsNativeSetting;
using Tizen;

namespace SettingTts.TtsSetting
{
    public class SupportedVoice
    {
        public SupportedVoice(string language, VoiceType type)
        {
            Language = language;
            Type = type;
        }

        /// <summary>
        /// The parameterless form gives an empty language and VoiceType.Unavailable.
        /// </summary>
        internal SupportedVoice()
            : this("", VoiceType.Unavailable)
        {
        }
        public string Language { get; internal set; }
        public VoiceType Type { get; internal set; }
    }
}
