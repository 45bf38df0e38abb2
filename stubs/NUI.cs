// Stand-in for the platform's UI toolkit (Tizen.NUI): plain values and a window that renders nothing.
using System;
using Tizen.NUI.Components;

namespace Tizen.NUI
{
    public enum HorizontalAlignment { Begin, Center, End }

    public enum HorizontalAlignmentType { Left, Center, Right }

    public static class LayoutParamPolicies
    {
        public const int MatchParent = -1;
    }

    public class Color
    {
        public static readonly Color Transparent = new Color(0, 0, 0, 0);

        /// <summary>
        /// In this stub the channels are ignored, unlike the toolkit's Color, which keeps R, G, B
        /// and A.
        /// </summary>
        public Color(float r, float g, float b, float a)
        {
        }
    }

    public class Extents
    {
        /// <summary>
        /// In this stub the four sides are ignored, unlike the toolkit's Extents, which keeps
        /// Start, End, Top and Bottom.
        /// </summary>
        public Extents(ushort start, ushort end, ushort top, ushort bottom)
        {
        }
    }

    public class Size2D
    {
        public Size2D(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; }
        public int Height { get; }
    }

    public class LayoutItem
    {
    }

    public class LinearLayout : LayoutItem
    {
        public enum Orientation { Horizontal, Vertical }

        public Orientation LinearOrientation { get; set; }
        public HorizontalAlignment HorizontalAlignment { get; set; }
    }

    public class Key
    {
        public enum StateType { Unknown, Down, Up }

        public string KeyPressedName { get; internal set; }
        public StateType State { get; internal set; }
    }

    /// <summary>
    /// The window of the application. It draws nothing: the host prints its navigator's top page.
    /// </summary>
    public class Window
    {
        internal Navigator Navigator;

        internal Window(Size2D size)
        {
            Size = size;
            WindowSize = size;
        }

        public static Window Instance { get; internal set; }

        public Size2D Size { get; }
        public Size2D WindowSize { get; }
        public Color BackgroundColor { get; set; }

        public event EventHandler<KeyEventArgs> KeyEvent;

        internal void RaiseKeyEvent(string keyName, Key.StateType state)
        {
            KeyEvent?.Invoke(this, new KeyEventArgs { Key = new Key { KeyPressedName = keyName, State = state } });
        }

        public class KeyEventArgs : EventArgs
        {
            public Key Key { get; internal set; }
        }
    }

    public static class ThemeManager
    {
        public static object GetStyle(string styleName)
        {
            return styleName == "Tizen.NUI.Components.AppBar" ? new AppBarStyle() : null;
        }
    }

    /// <summary>
    /// A widget that a widget host shows. The host calls OnCreate and OnTerminate.
    /// </summary>
    public class Widget
    {
        public enum TerminationType { Permanent, Temporary }

        protected internal virtual void OnCreate(string contentInfo, Window window) { }
        protected virtual void OnPause() { }
        protected virtual void OnResume() { }
        protected virtual void OnResize(Window window) { }
        protected internal virtual void OnTerminate(string contentInfo, TerminationType type) { }
        protected virtual void OnUpdate(string contentInfo, int force) { }

        /// <summary>
        /// Hands the content info to the host, which prints it.
        /// </summary>
        public void SetContentInfo(string contentInfo)
        {
            Console.WriteLine($"content info: {contentInfo}");
        }
    }
}

namespace Tizen.NUI.Binding
{
    public class BindableObject
    {
    }
}
