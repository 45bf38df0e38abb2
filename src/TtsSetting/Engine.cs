/*
 * Plain data holders: Engine groups an engine's id, display name and settings path, and
 * EngineChangedEventArgs carries just an engine id; both have internal constructors, so only this
 * assembly creates them.
 */
using Tizen;

namespace SettingTts.TtsSetting
{
    public class Engine
    {
        internal Engine(string id, string name, string settingPath)
        {
            EngineId = id;
            EngineName = name;
            SettingPath = settingPath;
        }

        public string EngineId { get; internal set; }
        public string EngineName { get; internal set; }
        public string SettingPath { get; internal set; }
    }

    public class EngineChangedEventArgs
    {
        internal EngineChangedEventArgs(string id)
        {
            EngineId = id;
        }

        public string EngineId { get; internal set;}
    }
}
