/*
 * A button whose text is centred in its cell and whose Clicked event is wired to the given handler
 * at construction.
 */
using System;

using Tizen.NUI;
using Tizen.NUI.Components;

namespace SettingTts.UIItem
{
    public class ButtonItem : Tizen.NUI.Components.Button
    {
        public ButtonItem(EventHandler<ClickedEventArgs> clickedEvent, string text)
        {
            Text = text;
            ItemHorizontalAlignment = Tizen.NUI.HorizontalAlignment.Center;
            CellHorizontalAlignment = HorizontalAlignmentType.Center;

            Clicked += clickedEvent;
        }
    }
}
