/*
 * Builds the page for choosing the default TTS voice language. The first picker entry stands for
 * following the system language, and the remaining entries are the display names of the supported
 * voices. The constructor reads the voices and the current default language from the setting
 * manager, then preselects either the system entry, when auto voice is on, or the current
 * language. On OK, the chosen entry either enables auto voice or is converted back to a locale id
 * through LanguageConverter, matched to a voice and stored as the default. ButtonClicked
 * subscribers are then notified and the page is popped, and manager errors are only logged.
 */
using System;
using System.Collections.Generic;
using Tizen;
using Tizen.NUI;
using Tizen.NUI.BaseComponents;
using Tizen.NUI.Components;
using SettingTts.UIItem;
using SettingTts.TtsSetting;
using static SettingTts.TtsSetting.TtsSettingManager;

namespace SettingTts
{
    /// <summary>
    /// The view provides TTS default language.
    /// </summary>
    class SettingTtsLanguageView : ContentPage
    {
        /// <summary>
        /// These fields keep their defaults (no voices, no language id) if InitializeTtsInformation
        /// catches an exception.
        /// </summary>
        IEnumerable<SupportedVoice> _supportedVoices = new List<SupportedVoice>();
        string _currentLanguageId;
        Picker _languagePicker;
        Window _window;
        Navigator _navigator;
        TtsSettingManager _settingManager;

        private readonly object _buttonClickedLock;
        private event EventHandler<ClickedEventArgs> _buttonClicked;

        /// <summary>
        /// The constructor.
        /// This class provides language information.
        /// </summary>
        public SettingTtsLanguageView(Window window)
        {
            _buttonClickedLock = new object();
            Log.Info(Program.logTag, $"Create TTS setting language view");

            _window = window;
            _navigator = NUIWindowExtensions.GetDefaultNavigator(_window);

            // Must run before IsAutoVoice and GetLanguageList, which both depend on the fields
            // this call sets.
            InitializeTtsInformation();

            LinearLayout contentLayout = new LinearLayout()
            {
                LinearOrientation = LinearLayout.Orientation.Vertical,
                HorizontalAlignment = HorizontalAlignment.Center,
            };

            DefaultItemList defaultItemList = new DefaultItemList(contentLayout);

            TextLabel titleItem = new TextLabel()
            {
                Text = SettingTts.Resource.Resources.IDS_ST_BODY_DEFAULT_LANGUAGE_STATUS,
                HorizontalAlignment = HorizontalAlignment.Center,
            };

            List<string> languageList = GetLanguageList();
            // Value 1 is list position 0, the system-language entry. It stays preselected whenever
            // auto voice is on or cannot be read.
            int currentPageSelectedIndex = 1;   // auto voice

            if (IsAutoVoice == false)
            {
                // The stored id is turned into its display name and looked up. With voices [ko_KR,
                // en_US] and current en_US, the list is [system, Korean, English], IndexOf gives 2
                // and the picker starts at 3. An id whose name is missing from the list gives 0.
                currentPageSelectedIndex = languageList.IndexOf(LanguageConverter.ConvertIdToLang(_currentLanguageId)) + 1;
            }

            _languagePicker = new PickerItem(OnValueChanged,
                languageList, currentPageSelectedIndex,
                (float)(_window.Size.Width * 0.7), (float)(_window.WindowSize.Height * 0.54));

            ButtonItem buttonItem = new ButtonItem(OnButtonClicked, "Ok");

            defaultItemList.Add(titleItem);
            defaultItemList.Add(_languagePicker);
            defaultItemList.Add(buttonItem);

            AppBar = new AppBar()
            {
                Title = "Back",
            };

            Content = defaultItemList;
        }


        /// <summary>
        /// The Button click event.
        /// </summary>
        public event EventHandler<ClickedEventArgs> ButtonClicked
        {
            add
            {
                lock (_buttonClickedLock)
                {
                    _buttonClicked += value;
                }
            }

            remove
            {
                lock (_buttonClickedLock)
                {
                    _buttonClicked -= value;
                }
            }
        }

        private void OnValueChanged(object sender, ValueChangedEventArgs e)
        {
            Log.Debug(Program.logTag, $"Language Picker Value Changed, CurrentValue: {_languagePicker.CurrentValue}");
        }

        private void OnButtonClicked(object sender, ClickedEventArgs e)
        {
            var displayedValues = _languagePicker.DisplayedValues;

            // The minimum value is treated as the first list entry, the system-language one,
            // matching the constructor's preselection.
            if (_languagePicker.CurrentValue == _languagePicker.MinValue) // auto voice
            {
                EnableAutoVoice();
            }
            else if (_languagePicker.CurrentValue >= _languagePicker.MinValue && _languagePicker.CurrentValue <= _languagePicker.MaxValue)
            {
                // Value minus one is the list position, so value 3 gives the English label, which
                // FindSelectedVoice converts back to en_US.
                SupportedVoice voice = FindSelectedVoice(displayedValues[_languagePicker.CurrentValue - 1]);
                SetDefaultVoice(voice);
            }

            _buttonClicked?.Invoke(sender, e);
            _navigator.Pop();
        }

        private void InitializeTtsInformation()
        {
            try
            {
                _settingManager = TtsSettingManager.Instance;
                _supportedVoices = _settingManager.GetSupportedVoices();
                _currentLanguageId = _settingManager.DefaultVoice.Language;
            }
            catch (Exception e)
            {
                Log.Error(Program.logTag, $"Exception occurs in initialization. {e.Message}");
                Log.Error(Program.logTag, $"{e.StackTrace}");
            }
        }

        private List<string> GetLanguageList()
        {
            List<string> languageList = new List<string>();

            // Added first, so each voice's label sits one position after the voice's own position
            // in the voice list.
            languageList.Add(SettingTts.Resource.Resources.IDS_ST_BODY_USE_SYSTEM_LANGUAGE);

            foreach (var voice in _supportedVoices)
            {
                // A language outside LanguageConverter's table is added as a null entry.
                languageList.Add(LanguageConverter.ConvertIdToLang(voice.Language));
            }

            return languageList;
        }

        private SupportedVoice FindSelectedVoice(string languageName)
        {
            string languageId = LanguageConverter.ConvertLangToId(languageName);

            foreach (var voice in _supportedVoices)
            {
                // Voices are matched by language alone, so if several share a language, the first
                // one enumerated is chosen.
                if (voice.Language == languageId)
                    return voice;
            }

            // Returned instead of null when no voice matches; it has an empty language and
            // VoiceType.Unavailable.
            return new SupportedVoice("", VoiceType.Unavailable);
        }

        void SetDefaultVoice(SupportedVoice voice)
        {
            try
            {
                // Auto voice is switched off before the voice is set. If this assignment throws,
                // the default voice is left unchanged; if the next one throws, auto voice stays
                // off.
                _settingManager.IsAutoVoice = false;
                _settingManager.DefaultVoice = voice;
            }
            catch (Exception e)
            {
                Log.Error(Program.logTag, $"Exception occurs: Set default voice. {e.Message}");
                Log.Error(Program.logTag, $"{e.StackTrace}");
            }
        }

        void EnableAutoVoice()
        {
            try
            {
                _settingManager.IsAutoVoice = true;
            }
            catch (Exception e)
            {
                Log.Error(Program.logTag, $"Exception occurs: Set auto voice. {e.Message}");
                Log.Error(Program.logTag, $"{e.StackTrace}");
            }
        }

        bool IsAutoVoice
        {
            get
            {
                // Stays false when the manager throws or is null, so the constructor then
                // preselects the current language instead of the system entry.
                bool status = false;

                try
                {
                    status = _settingManager.IsAutoVoice;
                }
                catch (Exception e)
                {
                    Log.Error(Program.logTag, $"Exception occurs: Get auto voice. {e.Message}");
                    Log.Error(Program.logTag, $"{e.StackTrace}");
                }

                return status;
            }
        }
    }
}
