using System;

using Tizen.NUI;
using Tizen.NUI.Components;


namespace SettingTts.UIItem
{
    /// <summary>
    /// A full-width, non-selectable row with left padding of 16 that calls the given handler when
    /// clicked; the main view uses it for its engine and language rows.
    /// </summary>
    public class ClickableItem : DefaultLinearItem
    {
        public ClickableItem(EventHandler<ClickedEventArgs> clickedEvent, string label)
        {
            WidthSpecification = LayoutParamPolicies.MatchParent;
            Text = label;
            IsSelectable = false;
            Padding = new Extents(16, 0, 0, 0);
            Clicked += clickedEvent;
        }
    }
}
