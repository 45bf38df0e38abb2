/*
 * Builds the page that lets the user pick the preferred TTS engine from those the setting manager
 * reports, and saves the choice when OK is pressed. The constructor first loads the engine list
 * and the current engine name into fields, then builds a title, a picker of engine names and an OK
 * button from them. OnButtonClicked maps the picked value back to a name, finds its engine and
 * writes that engine's id to the manager, then raises ButtonClicked and pops the page from the
 * window's default navigator. Errors from the manager are logged, not thrown.
 */
using System;
using System.Collections.Generic;
using Tizen;
using Tizen.NUI;
using Tizen.NUI.BaseComponents;
using Tizen.NUI.Components;
using SettingTts.UIItem;
using static SettingTts.TtsSetting.TtsSettingManager;
using SettingTts.TtsSetting;

namespace SettingTts
{
    /// <summary>
    /// The view provides TTS preferred engine.
    /// </summary>
    class SettingTtsEngineView : ContentPage
    {
        /// <summary>
        /// If InitializeTtsInformation catches an exception, these fields keep their defaults: no
        /// engines and no current engine name.
        /// </summary>
        IEnumerable<Engine> _engines = new List<Engine>();
        string _currentEngineName;
        Picker _enginePicker;
        Window _window;
        Navigator _navigator;
        TtsSettingManager _settingManager;

        /// <summary>
        /// Guards the add and remove accessors of ButtonClicked so that concurrent subscriptions
        /// cannot lose each other's handlers.
        /// </summary>
        private readonly object _buttonClickedLock;
        private event EventHandler<ClickedEventArgs> _buttonClicked;

        /// <summary>
        /// The constructor.
        /// This class provides engine information.
        /// </summary>
        public SettingTtsEngineView(Window window)
        {
            _buttonClickedLock = new object();
            Log.Info(Program.logTag, $"Create TTS setting engine view");

            _window = window;
            _navigator = NUIWindowExtensions.GetDefaultNavigator(_window);

            // Must run before GetEngineNameList below, which reads the fields this call fills.
            InitializeTtsInformation();

            LinearLayout contentLayout = new LinearLayout()
            {
                LinearOrientation = LinearLayout.Orientation.Vertical,
                HorizontalAlignment = HorizontalAlignment.Center,
            };

            DefaultItemList defaultItemList = new DefaultItemList(contentLayout);

            TextLabel titleItem = new TextLabel()
            {
                Text = SettingTts.Resource.Resources.IDS_ST_MBODY_PREFERRED_ENGINE,
                HorizontalAlignment = HorizontalAlignment.Center,
            };

            List<string> engineNameList = GetEngineNameList();
            // Picker values are list positions plus one. With engines [A, B] and current B,
            // IndexOf gives 1 and the picker starts at 2. A current name not in the list gives
            // IndexOf -1 and a start value of 0.
            int currentPageSelectedIndex = engineNameList.IndexOf(_currentEngineName) + 1;

            // The picker size is 70% of Size.Width by 54% of WindowSize.Height; a 360 by 360
            // window gives 252 by 194.4.
            _enginePicker = new PickerItem(OnValueChanged,
                engineNameList, currentPageSelectedIndex,
                (float)(_window.Size.Width * 0.7), (float)(_window.WindowSize.Height * 0.54));

            ButtonItem buttonItem = new ButtonItem(OnButtonClicked, "Ok");

            defaultItemList.Add(titleItem);
            defaultItemList.Add(_enginePicker);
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
            Log.Debug(Program.logTag, $"Engine Picker Value Changed, CurrentValue: {_enginePicker.CurrentValue}");
        }

        private void OnButtonClicked(object sender, ClickedEventArgs e)
        {
            var displayedValues = _enginePicker.DisplayedValues;

            // Only an in-range value is saved. Otherwise nothing is written, but subscribers are
            // still notified and the page is still popped.
            if (_enginePicker.CurrentValue >= _enginePicker.MinValue && _enginePicker.CurrentValue <= _enginePicker.MaxValue)
            {
                // Subtracting one undoes the offset added in the constructor, so value 2 becomes
                // list position 1.
                Engine engine = FindEngine(displayedValues[_enginePicker.CurrentValue - 1]);
                SetEngineId(engine.EngineId);
            }

            // Subscribers run before the page is removed by Pop.
            _buttonClicked?.Invoke(sender, e);
            _navigator.Pop();
        }

        private void InitializeTtsInformation()
        {
            try
            {
                _settingManager = TtsSettingManager.Instance;
                _engines = _settingManager.GetSupportedEngines();
                _currentEngineName = _settingManager.CurrentEngineName;
            }
            catch (Exception e)
            {
                Log.Error(Program.logTag, $"Exception occurs in initialization. {e.Message}");
                Log.Error(Program.logTag, $"{e.StackTrace}");
            }
        }

        private List<string> GetEngineNameList()
        {
            List<string> engineList = new List<string>();

            foreach (var engine in _engines)
            {
                engineList.Add(engine.EngineName);
            }

            return engineList;
        }

        private Engine FindEngine(string engineName)
        {
            foreach (var engine in _engines)
            {
                if (engine.EngineName == engineName)
                    return engine;
            }

            // When no engine has that name, a placeholder built from three empty strings is
            // returned instead of null, so the caller's read of EngineId cannot throw.
            return new Engine("", "", "");
        }

        private void SetEngineId(string engineId)
        {
            try
            {
                // The assignment is inside the try, so a rejected id, or a null manager left by a
                // failed initialization, is logged and the page still closes.
                _settingManager.CurrentEngineId = engineId;
            }
            catch (Exception e)
            {
                Log.Error(Program.logTag, $"Exception occurs: Set default engine. {e.Message}");
                Log.Error(Program.logTag, $"{e.StackTrace}");
            }
        }
    }
}
