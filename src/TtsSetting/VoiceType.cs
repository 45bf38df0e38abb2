namespace SettingTts.TtsSetting
{
    /// <summary>
    /// The kind of a voice that an engine offers. Unavailable marks no voice.
    /// </summary>
    public enum VoiceType
    {
        Unavailable,
        Male,
        Female,
        Child,
    }
}
