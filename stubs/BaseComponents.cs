// Stand-in for the platform's UI toolkit (Tizen.NUI.BaseComponents): views are plain objects in a tree.
using System.Collections.Generic;
using Tizen.NUI.Binding;

namespace Tizen.NUI.BaseComponents
{
    public class View : BindableObject
    {
        private readonly List<View> _children = new();

        public int WidthSpecification { get; set; }
        public int HeightSpecification { get; set; }
        public float SizeWidth { get; set; }
        public float SizeHeight { get; set; }
        public Extents Padding { get; set; }
        public LayoutItem Layout { get; set; }

        public void Add(View child) => _children.Add(child);

        /// <summary>
        /// This view and all below it, in order.
        /// </summary>
        internal IEnumerable<View> Tree()
        {
            yield return this;
            foreach (var child in _children)
            {
                foreach (var view in child.Tree())
                {
                    yield return view;
                }
            }
        }

        /// <summary>
        /// The text that the host prints for this view, or null for none.
        /// </summary>
        internal virtual string Describe() => null;
    }

    public class TextLabel : View
    {
        public string Text { get; set; }
        public HorizontalAlignment HorizontalAlignment { get; set; }
        public Color TextColor { get; set; }

        internal override string Describe() => Text;
    }
}
