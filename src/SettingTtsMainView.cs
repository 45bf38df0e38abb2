/*
 * Shows a text-to-speech settings page as a widget: at creation it reads the current engine name,
 * speech rate and rate range from the TtsSettingManager singleton, then builds a scrolling list
 * with an engine row, a rate slider and a language row, and pushes it onto the window's default
 * navigator. The engine row pushes one shared engine page and the language row pushes a fresh
 * language page. The slider stores the rate in the manager only when a drag ends, while each value
 * change only relabels the indicator. The back button does not pop the navigator; it reports a POP
 * action through the widget's content info.
 */
using System;

using Tizen;
using Tizen.Applications;
using Tizen.NUI;
using Tizen.NUI.BaseComponents;
using Tizen.NUI.Binding;
using Tizen.NUI.Components;
using static Tizen.NUI.Components.ScrollableBase;

using SettingTts.TtsSetting;
using SettingTts.UIItem;
using Res = SettingTts.Resource.Resources;

namespace SettingTts
{
    /// <summary>
    /// Widget content object; the fields below are filled during OnCreate and shared by the click
    /// and slider handlers afterwards.
    /// </summary>
    class SettingTtsMainView : Widget
    {
        private Window _window;
        private Navigator _navigator;

        private DefaultLinearItem _enginePickerItem;
        private DefaultLinearItem _languagePickerItem;

        /// <summary>
        /// Read once by InitializeTtsInformation and again in OnEngineChanged; if reading throws,
        /// these fields keep their defaults (null name, zero speeds).
        /// </summary>
        private string _currentEngineName;
        private float _maxTtsSpeed;
        private float _minTtsSpeed;
        private float _currentTtsSpeed;

        private TtsSettingManager _settingManager;

        // Sub page
        private SettingTtsEngineView _engineView;
        private SettingTtsLanguageView _languageView;

        public SettingTtsMainView()
        {
        }

        protected override void OnCreate(string contentInfo, Window window)
        {
            Log.Info(Program.logTag, "Create TTS setting main view");
            Bundle bundle = Bundle.Decode(contentInfo);
            window.BackgroundColor = Color.Transparent;

            _window = window;
            _navigator = window.GetDefaultNavigator();

            // Must run before the rows are built, because the engine row and CreateSlider read the
            // fields it fills.
            InitializeTtsInformation();

            LinearLayout linearLayout = new LinearLayout
            {
                LinearOrientation = LinearLayout.Orientation.Vertical
            };

            // Rows are added to this list in the order below, which is their top-to-bottom order
            // on screen.
            DefaultItemList scroller = new DefaultItemList(linearLayout);

            LabelItem engineLabel = new LabelItem(Res.IDS_ST_MBODY_PREFERRED_ENGINE);

            _enginePickerItem = new ClickableItem(OnEngineClicked, _currentEngineName);

            LabelItem speedLabel = new LabelItem(Res.IDS_ST_HEADER_SPEECH_RATE_ABB);

            // CreateSlider sizes itself from _window, so _window has to be assigned before this
            // call.
            Slider speedSlider = CreateSlider();

            LabelItem languageLabel = new LabelItem(Res.IDS_ST_BODY_DEFAULT_LANGUAGE_STATUS);

            // GetCurrentLanguage returns an empty string if reading the voice fails, so the row
            // can start blank.
            _languagePickerItem = new ClickableItem(OnLanguageClicked, GetCurrentLanguage());

            scroller.Add(engineLabel);
            scroller.Add(_enginePickerItem);
            scroller.Add(speedLabel);
            scroller.Add(speedSlider);
            scroller.Add(languageLabel);
            scroller.Add(_languagePickerItem);

            AppBar appBar = new AppBar()
            {
                Title = Res.IDS_VOICE_HEADER_TEXT_TO_SPEECH_HTTS,
                AutoNavigationContent = false,
            };
            var defaultAppBarStyle = (AppBarStyle)ThemeManager.GetStyle("Tizen.NUI.Components.AppBar");
            Button backButton = new Button(defaultAppBarStyle.BackButton);
            // Encodes a bundle with WIDGET_ACTION set to POP and hands it over through
            // SetContentInfo, rather than popping the navigator directly.
            backButton.Clicked += (s, e) =>
            {
                Bundle bundle = new Bundle();
                bundle.AddItem("WIDGET_ACTION", "POP");
                string jsonString = bundle.Encode();
                this.SetContentInfo(jsonString);
            };
            appBar.NavigationContent = backButton;

            ContentPage mainPage = new ContentPage()
            {
                AppBar = appBar,
                Content = scroller,
            };
            // Pushed first, so the main page sits under every sub page pushed later.
            _navigator.Push(mainPage);

            // The engine page is created once and reused on every click; the language page is made
            // anew on each click. Each ButtonClicked handler refreshes the matching row on the main
            // page.
            _engineView = new SettingTtsEngineView(_window);
            _engineView.ButtonClicked += OnEngineChanged;
        }

        protected override void OnPause()
        {
            base.OnPause();
        }

        protected override void OnResume()
        {
            base.OnResume();
        }

        protected override void OnResize(Window window)
        {
            base.OnResize(window);
        }

        protected override void OnTerminate(string contentInfo, TerminationType type)
        {
            Log.Info(Program.logTag, "Terminate TTS setting main view");
            base.OnTerminate(contentInfo, type);
        }

        protected override void OnUpdate(string contentInfo, int force)
        {
            base.OnUpdate(contentInfo, force);
        }

        /// <summary>
        /// Reads the values in order, so a failure partway leaves the rest at their defaults: if
        /// SpeedRange throws, _currentTtsSpeed is already set but min and max stay 0. Exceptions
        /// are only logged.
        /// </summary>
        private void InitializeTtsInformation()
        {
            try
            {
                _settingManager = TtsSettingManager.Instance;
                _currentTtsSpeed = _settingManager.Speed;
                SpeedRange speedRange = _settingManager.SpeedRange;
                _minTtsSpeed = speedRange.Min;
                _maxTtsSpeed = speedRange.Max;
                _currentEngineName = _settingManager.CurrentEngineName;
            }
            catch (Exception e)
            {
                Log.Error(Program.logTag, $"Exception occurs in initialization. {e.Message}");
                Log.Error(Program.logTag, $"{e.StackTrace}");
            }
        }

        private void OnEngineClicked(object? s, ClickedEventArgs e)
        {
            Log.Debug(Program.logTag, "Set Tts Engine Clicked");
            // The same engine page instance is pushed on every click.
            _navigator.Push(_engineView);
        }

        private Slider CreateSlider()
        {
            // The range comes from the manager and moves in steps of 1. The width is 92% of the
            // window, cut to an int: a 360-wide window gives 331.2, which becomes 331.
            Slider slider = new Slider()
            {
                MinValue = _minTtsSpeed,
                MaxValue = _maxTtsSpeed,
                CurrentValue = _currentTtsSpeed,
                ValueIndicatorText = _currentTtsSpeed.ToString(),
                ValueIndicatorSize = new Size2D(35, 40),

                DiscreteValue = 1.0f,
                IsDiscrete = true,
                IsValueShown = true,

                Padding = new Extents(16, 0, 0, 0),
                ThumbSize = new Size2D(20, 20),

                SizeWidth = (int)(_window.WindowSize.Width * 0.92f),
            };

            // Only a finished drag commits the rate; ValueChanged below just updates the shown
            // number.
            slider.SlidingFinished += OnSpeedValueFixed;
            slider.ValueChanged += OnSpeedValueChanged;
            return slider;
        }

        private void OnSpeedValueFixed(object? s, SliderSlidingFinishedEventArgs e)
        {
            Log.Debug(Program.logTag, $"Set Tts Speed value. {e.CurrentValue}");

            try
            {
                // The cast drops any fraction, so 7.6 would be stored as 7. A failure is logged
                // and the slider keeps its position.
                _settingManager.Speed = (int)e.CurrentValue;
            }
            catch (Exception ex)
            {
                Log.Error(Program.logTag, $"Exception occurs. Set speed {ex.Message}");
                Log.Error(Program.logTag, $"{ex.StackTrace}");
            }
        }

        private void OnSpeedValueChanged(object? s, SliderValueChangedEventArgs e)
        {
            Log.Debug(Program.logTag, $"Set Tts Speed value. {e.CurrentValue}");
            // The cast relies on this handler being attached only to the slider from CreateSlider.
            var slider = (Slider)s;
            slider.ValueIndicatorText = e.CurrentValue.ToString();
        }


        private void OnLanguageClicked(object? s, ClickedEventArgs e)
        {
            Log.Debug(Program.logTag, "Set Tts Language Clicked");
            // Made here, so it lists the current engine's voices and opens on the current voice.
            _languageView = new SettingTtsLanguageView(_window);
            // Each new page gets its own subscription, so only the latest page reports back to
            // this row.
            _languageView.ButtonClicked += OnLanguageChanged;
            _navigator.Push(_languageView);
        }

        private void OnEngineChanged(object? s, ClickedEventArgs e)
        {
            try
            {
                // Re-reads the name from the manager instead of taking it from the event, so the
                // row shows what the manager holds now.
                _currentEngineName = _settingManager.CurrentEngineName;
                _enginePickerItem.Text = _currentEngineName;
            }
            catch (Exception ex)
            {
                Log.Error(Program.logTag, $"Exception occurs. engine changed event. {ex.Message}");
                Log.Error(Program.logTag, $"{ex.StackTrace}");
            }

            // The new engine has its own voices, and the voice may have moved to one of them.
            _languagePickerItem.Text = GetCurrentLanguage();
        }

        private void OnLanguageChanged(object? s, ClickedEventArgs e)
        {
            _languagePickerItem.Text = GetCurrentLanguage();
        }

        /// <summary>
        /// Turns the default voice's language id into display text with LanguageConverter and, when
        /// auto voice is on, appends the system-language label in parentheses. Any exception is
        /// logged and an empty string is returned.
        /// </summary>
        private string GetCurrentLanguage()
        {
            try
            {
                string currentLang = LanguageConverter.ConvertIdToLang(_settingManager.DefaultVoice.Language);
                if (_settingManager.IsAutoVoice)
                {
                    currentLang += "(" + Res.IDS_ST_BODY_USE_SYSTEM_LANGUAGE + ")";
                }
                return currentLang;
            }
            catch (Exception e)
            {
                Log.Error(Program.logTag, $"Exception occurs. Update language picker text. {e.Message}");
                Log.Error(Program.logTag, $"{e.StackTrace}");
            }
            return "";
        }
    }
}
