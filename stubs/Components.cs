// Stand-in for the platform's UI toolkit (Tizen.NUI.Components): pages, a navigator and controls
// that hold their values and raise their events, drawing nothing.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Tizen.NUI.BaseComponents;

namespace Tizen.NUI.Components
{
    public class ButtonStyle
    {
    }

    public class AppBarStyle
    {
        public ButtonStyle BackButton { get; } = new ButtonStyle();
    }

    public class AppBar : View
    {
        public string Title { get; set; }
        public bool AutoNavigationContent { get; set; } = true;
        public View NavigationContent { get; set; }
    }

    public class ContentPage : View
    {
        public AppBar AppBar { get; set; }
        public View Content { get; set; }
    }

    /// <summary>
    /// A stack of pages, one a window.
    /// </summary>
    public class Navigator
    {
        private readonly Stack<ContentPage> _pages = new();

        internal ContentPage Top => _pages.Count > 0 ? _pages.Peek() : null;

        /// <summary>
        /// In this stub, Push only stacks the page, unlike the toolkit's Navigator, which also adds
        /// the page to the window and shows it.
        /// </summary>
        public void Push(ContentPage page) => _pages.Push(page);

        public void Pop() => _pages.Pop();
    }

    public static class NUIWindowExtensions
    {
        public static Navigator GetDefaultNavigator(this Window window) => window.Navigator ??= new Navigator();
    }

    public class ClickedEventArgs : EventArgs
    {
    }

    public class Button : View
    {
        public Button()
        {
        }

        /// <summary>
        /// In this stub the style argument is ignored, unlike the toolkit's Button, which applies
        /// it.
        /// </summary>
        public Button(ButtonStyle buttonStyle)
        {
        }

        public string Text { get; set; }
        public bool IsSelectable { get; set; }
        public HorizontalAlignment ItemHorizontalAlignment { get; set; }
        public HorizontalAlignmentType CellHorizontalAlignment { get; set; }

        public event EventHandler<ClickedEventArgs> Clicked;

        internal void Click() => Clicked?.Invoke(this, new ClickedEventArgs());

        /// <summary>
        /// A button that does something on a tap is printed in brackets.
        /// </summary>
        internal override string Describe() => Clicked == null ? Text : $"[{Text}]";
    }

    public class DefaultLinearItem : Button
    {
        public TextLabel Label { get; } = new TextLabel();
    }

    public class ScrollableBase : View
    {
        public enum Direction { Horizontal, Vertical }

        public Direction ScrollingDirection { get; set; }
        public bool HideScrollbar { get; set; }
    }

    public class ValueChangedEventArgs : EventArgs
    {
    }

    public class Picker : View
    {
        public int MinValue { get; set; }
        public int MaxValue { get; set; }
        public int CurrentValue { get; set; }
        public ReadOnlyCollection<string> DisplayedValues { get; set; }

        public event EventHandler<ValueChangedEventArgs> ValueChanged;

        internal void RaiseValueChanged() => ValueChanged?.Invoke(this, new ValueChangedEventArgs());

        /// <summary>
        /// One line a value, numbered from MinValue, the current one marked with '>'.
        /// </summary>
        internal override string Describe() => string.Join("\n", DisplayedValues.Select((value, index) =>
            $"{(index + MinValue == CurrentValue ? ">" : " ")} {index + MinValue}. {value}"));
    }

    public class SliderValueChangedEventArgs : EventArgs
    {
        public float CurrentValue { get; internal set; }
    }

    public class SliderSlidingFinishedEventArgs : EventArgs
    {
        public float CurrentValue { get; internal set; }
    }

    public class Slider : View
    {
        public float MinValue { get; set; }
        public float MaxValue { get; set; }
        public float CurrentValue { get; set; }
        public string ValueIndicatorText { get; set; }
        public Size2D ValueIndicatorSize { get; set; }
        public float DiscreteValue { get; set; }
        public bool IsDiscrete { get; set; }
        public bool IsValueShown { get; set; }
        public Size2D ThumbSize { get; set; }

        public event EventHandler<SliderValueChangedEventArgs> ValueChanged;
        public event EventHandler<SliderSlidingFinishedEventArgs> SlidingFinished;

        /// <summary>
        /// Moves the thumb to the value, then lets go of it.
        /// </summary>
        internal void Slide(float value)
        {
            CurrentValue = value;
            ValueChanged?.Invoke(this, new SliderValueChangedEventArgs { CurrentValue = value });
            SlidingFinished?.Invoke(this, new SliderSlidingFinishedEventArgs { CurrentValue = value });
        }

        internal override string Describe() => $"slider {MinValue}..{MaxValue} at {CurrentValue}, showing {ValueIndicatorText}";
    }
}
