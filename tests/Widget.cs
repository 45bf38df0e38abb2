using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Xunit;

// The tests share the console, the settings manager and the native library's environment.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SettingTts.Tests
{
    /// <summary>
    /// Starts the program as its Main does, on settings of the test's own.
    /// </summary>
    internal static class Widget
    {
        [DllImport("libc.so.6")]
        private static extern int setenv(string name, string value, int overwrite);

        /// <summary>
        /// Points the native setting library at no settings yet, and at the given engines file or
        /// the shipped one.
        /// </summary>
        public static void NewSettings(string enginesFile = null)
        {
            string settingsFile = Path.Combine(AppContext.BaseDirectory, "test-settings.txt");
            File.Delete(settingsFile);
            setenv("TTS_SETTING_FILE", settingsFile, 1);
            setenv("TTS_SETTING_ENGINES", enginesFile ?? Path.Combine(AppContext.BaseDirectory, "tts-engines.txt"), 1);
        }

        /// <summary>
        /// Types the commands into a new start of the program and returns what it printed and
        /// what it logged.
        /// </summary>
        public static (string Output, string Log) Run(params string[] commands)
        {
            var output = new StringWriter();
            var log = new StringWriter();
            Console.SetIn(new StringReader(string.Join("\n", commands)));
            Console.SetOut(output);
            Console.SetError(log);
            typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new string[0] });
            return (output.ToString(), log.ToString());
        }

        /// <summary>
        /// The page printed last.
        /// </summary>
        public static string LastPage(string output) => output.Substring(output.LastIndexOf("== "));
    }
}
