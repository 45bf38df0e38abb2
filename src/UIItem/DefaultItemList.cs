/*
 * A vertical scroller that fills its parent, keeps its scrollbar visible and lays out its children
 * with the layout it is given.
 */
using Tizen.NUI;
using Tizen.NUI.Components;

namespace SettingTts.UIItem
{
    public class DefaultItemList : ScrollableBase
    {
        public DefaultItemList(LayoutItem layout)
        {
            ScrollingDirection = Direction.Vertical;
            WidthSpecification = LayoutParamPolicies.MatchParent;
            HeightSpecification = LayoutParamPolicies.MatchParent;
            HideScrollbar = false;
            Layout = layout;
        }
    }
}
