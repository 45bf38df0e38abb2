// Stand-in for the platform's widget application and the widget host that shows its widgets: it
// prints the top page of the window's navigator as text and takes typed commands for taps, picker
// and slider moves and keys.
using System;
using System.Collections.Generic;
using System.Linq;
using Tizen.NUI.BaseComponents;
using Tizen.NUI.Components;

namespace Tizen.NUI
{
    public class NUIWidgetApplication
    {
        private readonly Dictionary<Type, string> _widgetSet;
        private bool _exiting;

        public NUIWidgetApplication(Dictionary<Type, string> widgetSet)
        {
            _widgetSet = widgetSet;
        }

        protected virtual void OnCreate()
        {
        }

        public void Exit()
        {
            _exiting = true;
        }

        /// <summary>
        /// Creates the window and each widget, then takes one command a line from standard input
        /// (tap TEXT, back, pick N, slide N, key NAME) and prints the page after each, until the
        /// input ends or Exit is called.
        /// </summary>
        public void Run(string[] args)
        {
            Window window = new Window(new Size2D(360, 360));
            Window.Instance = window;
            OnCreate();

            var widgets = new List<Widget>();
            foreach (var type in _widgetSet.Keys)
            {
                var widget = (Widget)Activator.CreateInstance(type);
                widgets.Add(widget);
                widget.OnCreate("", window);
            }

            Print(window);
            string line;
            while (!_exiting && (line = Console.ReadLine()) != null)
            {
                Execute(window, line.Trim());
                if (!_exiting)
                {
                    Print(window);
                }
            }

            foreach (var widget in widgets)
            {
                widget.OnTerminate("", Widget.TerminationType.Permanent);
            }
        }

        private static void Execute(Window window, string line)
        {
            Navigator navigator = window.GetDefaultNavigator();
            IEnumerable<View> views = navigator.Top?.Content?.Tree() ?? Enumerable.Empty<View>();
            string[] words = line.Split(' ', 2);
            string argument = words.Length > 1 ? words[1] : "";

            switch (words[0])
            {
                case "tap":
                    views.OfType<Button>().FirstOrDefault(button => button.Text == argument)?.Click();
                    break;
                case "back":
                    if (navigator.Top?.AppBar?.NavigationContent is Button backButton)
                        backButton.Click();
                    else
                        navigator.Pop();
                    break;
                case "pick" when views.OfType<Picker>().FirstOrDefault() is Picker picker && int.TryParse(argument, out int value):
                    picker.CurrentValue = value;
                    picker.RaiseValueChanged();
                    break;
                case "slide" when views.OfType<Slider>().FirstOrDefault() is Slider slider && float.TryParse(argument, out float speed):
                    slider.Slide(speed);
                    break;
                case "key":
                    window.RaiseKeyEvent(argument, Key.StateType.Down);
                    window.RaiseKeyEvent(argument, Key.StateType.Up);
                    break;
                default:
                    Console.WriteLine("commands: tap TEXT, back, pick N, slide N, key NAME (pick and slide on a page that has one)");
                    break;
            }
        }

        private static void Print(Window window)
        {
            ContentPage page = window.GetDefaultNavigator().Top;
            if (page == null)
            {
                Console.WriteLine("(no page)");
                return;
            }

            Console.WriteLine($"== {page.AppBar?.Title} ==");
            foreach (var view in page.Content?.Tree() ?? Enumerable.Empty<View>())
            {
                string text = view.Describe();
                if (text != null)
                {
                    Console.WriteLine(text);
                }
            }
        }
    }
}
