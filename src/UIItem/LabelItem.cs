using Tizen.NUI;
using Tizen.NUI.BaseComponents;
using Tizen.NUI.Components;

namespace SettingTts.UIItem
{
    /// <summary>
    /// A full-width, non-selectable header row with left padding of 24, used above each setting in
    /// the main view.
    /// </summary>
    public class LabelItem : DefaultLinearItem
    {
        public LabelItem(string label)
        {
            WidthSpecification = LayoutParamPolicies.MatchParent;
            Text = label;
            IsSelectable = false;
            Padding = new Extents(24, 0, 0, 0);
            // The colour has an alpha of 0.5, so the label text is half transparent.
            Label.TextColor = new Color(0.035f, 0.054f, 0.129f, 0.5f);
        }
    }
}
