using System;
using System.Collections.Generic;
using Tizen.NUI;

namespace SettingTts
{
    /// <summary>
    /// The widget application hosting the TTS setting widget.
    /// </summary>
    public class Program : NUIWidgetApplication
    {
        /// <summary>
        /// All views use this tag for their log output.
        /// </summary>
        public static readonly string logTag = "SettingTts";
        public static readonly string ItemContentNameIcon = "ItemIcon";
        public static readonly string ItemContentNameTitle = "ItemTitle";
        public static readonly string ItemContentNameDescription = "ItemDescription";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="widgetSet">The widget types and their ids.</param>
        public Program(Dictionary<Type, string> widgetSet) : base(widgetSet)
        {

        }

        protected override void OnCreate()
        {
            base.OnCreate();
            Window.Instance.KeyEvent += OnKeyEvent;
        }

        /// <summary>
        /// This handler acts only on the key-down phase of Back or Escape, so releasing the same
        /// key does not call Exit a second time.
        /// </summary>
        public void OnKeyEvent(object sender, Window.KeyEventArgs e)
        {
            if ((e.Key.KeyPressedName == "XF86Back" || e.Key.KeyPressedName == "Escape")
                && (e.Key.State == Key.StateType.Down))
            {
                Exit();
            }
        }

        /// <summary>
        /// The Main entry point for the application.
        /// </summary>
        /// <param name="args">The command-line arguments.</param>
        static void Main(string[] args)
        {
            var widgetSet = new Dictionary<Type, string>();
            // Registers the main view type under the widget id this application serves.
            widgetSet.Add(typeof(SettingTtsMainView), "tts@org.tizen.cssetting-tts");

            var program = new Program(widgetSet);
            program.Run(args);
        }
    }
}
