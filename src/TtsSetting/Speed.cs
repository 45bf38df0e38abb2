/*
 * Holds speech rate values: SpeedChangedEventArgs carries one rate, and SpeedRange holds the
 * minimum, normal and maximum rates.
 */
using Tizen;

using Interop;
using static Interop.TtsNativeSetting;

namespace SettingTts.TtsSetting
{
    public class SpeedChangedEventArgs
    {
        internal SpeedChangedEventArgs(int speed)
        {
            Speed = speed;
        }

        public int Speed { get; internal set; }
    }

    public class SpeedRange
    {
        /// <summary>
        /// The parameterless form sets all three bounds to -1.
        /// </summary>
        internal SpeedRange()
        : this(-1, -1, -1)
        {}

        internal SpeedRange(int min, int normal, int max)
        {
            Min = min;
            Normal = normal;
            Max = max;
        }

        public int Min { get; internal set; }
        public int Normal { get; internal set; }
        public int Max { get; internal set; }
    }
}
