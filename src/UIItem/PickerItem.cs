/*
 * A picker whose values map to the given strings, with the value-changed handler attached and a
 * fixed size set at construction.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Tizen.NUI;
using Tizen.NUI.BaseComponents;
using Tizen.NUI.Components;

namespace SettingTts.UIItem
{
    public class PickerItem : Picker
    {
        public PickerItem(EventHandler<ValueChangedEventArgs> valueChangedEvent, List<string> itemList, int currentIndex, float width, float height)
        {
            // Values run from 1 up to the item count, so currentIndex is 1-based: a three-item
            // list gives values 1 through 3, and the first string is chosen with 1.
            MinValue = 1;
            MaxValue = itemList.Count;
            CurrentValue = currentIndex;
            DisplayedValues = new ReadOnlyCollection<string>(itemList);
            SizeWidth = width;
            SizeHeight = height;
            ValueChanged += valueChangedEvent;
        }
    }
}
