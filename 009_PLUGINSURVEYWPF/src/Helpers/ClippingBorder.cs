using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace PLUGIN_SURVEY_WPF.Helpers
{
    /// <summary>
    /// Clips its child to rounded corners that follow the border's top-left corner radius.
    /// </summary>
    public class ClippingBorder : Border
    {
        // Track the previously clipped child
        object _oldClip;

        // Track the current clip rectangle (rounded rect)
        RectangleGeometry _clipRect = new RectangleGeometry();

        /// <summary>
        /// The clip is rebuilt each time the border renders, before the base drawing.
        /// </summary>
        protected override void OnRender(DrawingContext dc)
        {
            // Clip the child to the rounded rectangle
            OnApplyChildClip();

            // Call base class
            base.OnRender(dc);
        }

        public override UIElement Child
        {
            get
            {
                return base.Child;
            }
            // The outgoing child gets back the clip it had before it was set here, so the rounded
            // clip does not stay on it.
            set
            {
                // Reset clip?
                if (Child != value)
                {
                    // Reset previous child's clip
                    if (Child != null)
                        Child.SetValue(UIElement.ClipProperty, _oldClip);

                    // Save child's clip
                    if (value != null)
                        _oldClip = value.ReadLocalValue(UIElement.ClipProperty);
                    else
                        _oldClip = null;

                    // Update child
                    base.Child = value;
                }
            }
        }

        /// <summary>
        /// The radius is the top-left corner radius minus half the left border thickness, floored
        /// at 0. A radius of 10 with thickness 4 gives 8; a radius of 1 gives 0.
        /// </summary>
        protected virtual void OnApplyChildClip()
        {
            UIElement child = Child;

            if (child != null)
            {
                // Update clip rect (this is being reused so we aren't thrashing the GC)                
                _clipRect.RadiusX = _clipRect.RadiusY = System.Math.Max(0.0, this.CornerRadius.TopLeft - this.BorderThickness.Left * 0.5);
                // The rectangle is in the child's own coordinates and covers its rendered size
                // from its top-left corner.
                _clipRect.Rect = new Rect(Child.RenderSize);

                // Apply the clip                
                child.Clip = _clipRect;
            }
        }
    }
}
