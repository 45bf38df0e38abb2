/*
 * Drives the whole program the way the widget host would. Run feeds each string in as a typed
 * command and hands back the printed pages as Output and the log as Log. NewSettings starts each
 * test from fresh settings. The asserts compare printed pages, where a button in brackets is one
 * that reacts to a tap and '>' marks a picker's current entry.
 */
using System.IO;
using Xunit;
using static SettingTts.Tests.Widget;

namespace SettingTts.Tests
{
    /// <summary>
    /// Each job, typed into the program as the widget host would.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// The default state: engine VoiceBox, the slider at the normal speed 8 of the range 1 to
        /// 15, and English with the system language suffix, because auto voice starts on.
        /// </summary>
        private const string MainPage = "== Text-to-speech ==\nPreferred engine\n[VoiceBox]\nSpeech rate\n" +
            "slider 1..15 at 8, showing 8\nDefault language\n[English(Use system language)]\n";

        /// <summary>
        /// xUnit builds a new instance for each test, so every test begins with fresh settings.
        /// </summary>
        public JobTests() => NewSettings();

        [Fact]
        public void StartShowsTheMainPage()
        {
            Assert.Equal(MainPage, Run().Output);
        }

        [Fact]
        public void PickedEngineIsSavedShownAndItsVoicesOffered()
        {
            // Trace: the first tap opens the engine page, and back returns and reprints the main
            // page. Then pick 2 and Ok save ClearSpeak, and the language tap shows ClearSpeak's
            // voices.
            string output = Run("tap VoiceBox", "back", "tap VoiceBox", "pick 2", "tap Ok", "tap English(Use system language)").Output;

            Assert.Contains("== Back ==\nPreferred engine\n> 1. VoiceBox\n  2. ClearSpeak\n  3. Tiny Voice\n[Ok]\n" + MainPage, output);
            Assert.Contains("[ClearSpeak]", output);
            Assert.Contains("  2. English (United Kingdom)\n", LastPage(output));
            // A new Run starts the program again, so seeing ClearSpeak here shows that the choice
            // was stored.
            Assert.Contains("[ClearSpeak]", Run().Output);
        }

        [Fact]
        public void SlidSpeedIsShownAndSaved()
        {
            Assert.Contains("slider 1..15 at 12, showing 12\n", LastPage(Run("slide 12").Output));
            Assert.Contains("slider 1..15 at 12, showing 12\n", Run().Output);
        }

        [Fact]
        public void PickedVoiceTurnsAutoVoiceOffAndFirstEntryTurnsItOn()
        {
            // Entry 1 is marked while auto voice is on. Pick 4 chooses Deutsch, which turns auto
            // voice off.
            string output = Run("tap English(Use system language)", "pick 4", "tap Ok").Output;
            Assert.Contains("> 1. Use system language\n  2. English\n", output);
            Assert.Contains("[Deutsch]\n", LastPage(output));

            output = Run("tap Deutsch", "pick 1", "tap Ok").Output;
            Assert.Contains("> 4. Deutsch\n", output);
            Assert.Contains("[Deutsch(Use system language)]\n", LastPage(output));
        }

        [Fact]
        public void VoiceWithNoLanguageNameShowsEmptyAndIsRefused()
        {
            string engines = Path.GetTempFileName();
            // The second language id has no name in LanguageConverter, so its picker entry prints
            // empty, as asserted below.
            File.WriteAllText(engines, "odd|Odd Engine|/opt/odd|en_US:2 xx_XX:1\n");
            NewSettings(engines);

            var (output, log) = Run("tap English(Use system language)", "pick 3", "tap Ok", "tap English");

            Assert.Contains("  2. English\n> 3. \n", output);
            Assert.Contains("Exception occurs: Set default voice. Invalid Voice", log);
            Assert.Contains("[English]\n", output);
            Assert.Contains("> 2. English\n  3. \n", LastPage(output));
        }

        [Fact]
        public void BackOnTheMainPageAsksTheHostToPop()
        {
            string output = Run("back").Output;

            Assert.Contains("content info: {\"WIDGET_ACTION\":\"POP\"}\n" + MainPage, output);
        }

        [Theory]
        [InlineData("Escape")]
        [InlineData("XF86Back")]
        public void BackOrEscapeKeyExitsAndOtherKeysDoNot(string key)
        {
            // Return changes nothing and reprints the page. The exit key stops the loop, so the
            // later tap never runs and the main page is printed just twice.
            var (output, log) = Run("key Return", "key " + key, "tap VoiceBox");

            Assert.Equal(MainPage + MainPage, output);
            Assert.Contains("Terminate TTS setting main view", log);
        }

        [Fact]
        public void RefusedSpeedIsLoggedAndNotSaved()
        {
            Assert.Contains("Exception occurs. Set speed Invalid Parameters Provided", Run("slide 20").Log);
            Assert.Contains("slider 1..15 at 8, showing 8\n", Run().Output);
        }

        [Fact]
        public void UnreadableSettingsLeaveEmptyPagesThatStillClose()
        {
            NewSettings("/nonexistent/tts-engines.txt");

            // With the settings unreadable, the bare tap matches the button whose text is empty,
            // which opens the language page asserted next.
            var (output, log) = Run("tap", "tap Ok");

            Assert.Contains("Exception occurs in initialization.", log);
            Assert.Contains("== Back ==\nDefault language\n  1. Use system language\n[Ok]\n", output);
            Assert.StartsWith("== Text-to-speech ==", LastPage(output));
        }
    }
}
