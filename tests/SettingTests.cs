/*
 * Checks the setting rules through TtsSettingManager against fresh settings. It also checks the
 * two mappings the views use: language ids to display names and back, and native error codes to
 * exceptions. The manager is one shared instance, and each of its property calls goes to the
 * native library again, which lets each test see its own settings.
 */
using System;
using Interop;
using SettingTts.TtsSetting;
using Xunit;
using static SettingTts.Tests.Widget;

namespace SettingTts.Tests
{
    /// <summary>
    /// The settings' rules through TtsSettingManager, and the mappings that the views rest on.
    /// </summary>
    public class SettingTests
    {
        private readonly TtsSettingManager _manager;

        public SettingTests()
        {
            NewSettings();
            // NewSettings runs first. Instance may already exist from an earlier test, which does
            // no harm because the manager keeps no setting values of its own.
            _manager = TtsSettingManager.Instance;
        }

        [Fact]
        public void NoSettingsYetGiveTheFirstEngineAndVoiceAutoVoiceAndNormalSpeed()
        {
            Assert.Equal("VoiceBox", _manager.CurrentEngineName);
            Assert.Equal(("en_US", VoiceType.Female), (_manager.DefaultVoice.Language, _manager.DefaultVoice.Type));
            Assert.True(_manager.IsAutoVoice);
            // Speeds are bounded from 1 to 15 with 8 as normal, and a fresh Speed equals the
            // normal value.
            Assert.Equal((1, 8, 15), (_manager.SpeedRange.Min, _manager.SpeedRange.Normal, _manager.SpeedRange.Max));
            Assert.Equal(8, _manager.Speed);
        }

        [Fact]
        public void SpeedOutsideTheRangeIsRefused()
        {
            // Both bounds are accepted, so the range is inclusive.
            _manager.Speed = 15;
            _manager.Speed = 1;
            // An out-of-range speed gives InvalidParameter from the native side, which
            // ExceptionFactory turns into ArgumentException. The refused sets leave the last good
            // value, 1.
            Assert.Throws<ArgumentException>(() => _manager.Speed = 0);
            Assert.Throws<ArgumentException>(() => _manager.Speed = 16);
            Assert.Equal(1, _manager.Speed);
        }

        [Fact]
        public void EngineChangeKeepsTheVoiceWhereTheEngineHasItElseTakesItsFirst()
        {
            // ClearSpeak offers en_US, so the default voice survives the switch.
            _manager.CurrentEngineId = "clearspeak";
            Assert.Equal("en_US", _manager.DefaultVoice.Language);

            _manager.CurrentEngineId = "voicebox";
            _manager.DefaultVoice = new SupportedVoice("de_DE", VoiceType.Male);
            // ClearSpeak lacks de_DE, so the voice falls back to ClearSpeak's first voice, en_GB
            // Female.
            _manager.CurrentEngineId = "clearspeak";
            Assert.Equal(("en_GB", VoiceType.Female), (_manager.DefaultVoice.Language, _manager.DefaultVoice.Type));
        }

        [Fact]
        public void UnknownEngineAndVoiceAreRefused()
        {
            var engineError = Assert.Throws<InvalidOperationException>(() => _manager.CurrentEngineId = "none");
            var voiceError = Assert.Throws<InvalidOperationException>(() => _manager.DefaultVoice = new SupportedVoice("ja_JP", VoiceType.Female));

            Assert.Equal("No available engine", engineError.Message);
            Assert.Equal("Invalid Voice", voiceError.Message);
            // A refused engine leaves the current engine as it was.
            Assert.Equal("VoiceBox", _manager.CurrentEngineName);
        }

        [Fact]
        public void MissingEnginesFileIsAnIoError()
        {
            // The settings are replaced after the manager exists, and the next call reports the
            // missing file, so the engines are read again on each call.
            NewSettings("/nonexistent/tts-engines.txt");

            Assert.Equal("I/O Error Occurred", Assert.Throws<InvalidOperationException>(() => _manager.GetSupportedEngines()).Message);
        }

        [Fact]
        public void LanguageConverterMapsEachIdToItsNameAndBack()
        {
            string[] ids = { "en_US", "ko_KR", "de_DE", "fr_FR", "it_IT", "es_ES", "zh_CN", "en_GB", "ru_RU", "ja_JP",
                "pt_BR", "pt_PT", "es_MX", "es_US", "el_GR", "zh_TW", "nb_NO", "zh_HK", "pl_PL", "hu_HU", "cs_CZ",
                "fi_FI", "hi_IN", "en_IN", "sv_SE", "da_DK", "tr_TR", "sk_SK", "nl_NL" };

            foreach (var id in ids)
            {
                Assert.NotNull(LanguageConverter.ConvertIdToLang(id));
                // The round trip needs every display name to be distinct.
                Assert.Equal(id, LanguageConverter.ConvertLangToId(LanguageConverter.ConvertIdToLang(id)));
            }
            Assert.Equal("Deutsch", LanguageConverter.ConvertIdToLang("de_DE"));
            // Lookups are case-sensitive, so the lower-case id has no name.
            Assert.Null(LanguageConverter.ConvertIdToLang("en_us"));
            // The voice picker's system language entry has no id.
            Assert.Null(LanguageConverter.ConvertLangToId("Use system language"));
        }

        /// <summary>
        /// None gives a plain Exception with an empty message. Check never passes None, so only
        /// this test reaches that case.
        /// </summary>
        [Theory]
        [InlineData(TtsNativeSetting.TtsSettingError.OutOfMemory, typeof(OutOfMemoryException), "Out Of Memory")]
        [InlineData(TtsNativeSetting.TtsSettingError.IoError, typeof(InvalidOperationException), "I/O Error Occurred")]
        [InlineData(TtsNativeSetting.TtsSettingError.InvalidParameter, typeof(ArgumentException), "Invalid Parameters Provided")]
        [InlineData(TtsNativeSetting.TtsSettingError.PermissionDenied, typeof(UnauthorizedAccessException), "Permission Denied")]
        [InlineData(TtsNativeSetting.TtsSettingError.NotSupported, typeof(NotSupportedException), "TTS NOT supported")]
        [InlineData(TtsNativeSetting.TtsSettingError.InvalidState, typeof(InvalidOperationException), "Invalid state")]
        [InlineData(TtsNativeSetting.TtsSettingError.InvalidVoice, typeof(InvalidOperationException), "Invalid Voice")]
        [InlineData(TtsNativeSetting.TtsSettingError.EngineNotFound, typeof(InvalidOperationException), "No available engine")]
        [InlineData(TtsNativeSetting.TtsSettingError.OperationFailed, typeof(InvalidOperationException), "Operation Failed")]
        [InlineData(TtsNativeSetting.TtsSettingError.NotSupportedFeature, typeof(InvalidOperationException), "Feature NotSupported")]
        [InlineData(TtsNativeSetting.TtsSettingError.None, typeof(Exception), "")]
        internal void ExceptionFactoryMapsEachErrorCode(TtsNativeSetting.TtsSettingError err, Type type, string message)
        {
            Exception exception = ExceptionFactory.CreateException(err);

            Assert.Equal(type, exception.GetType());
            Assert.Equal(message, exception.Message);
        }
    }
}
