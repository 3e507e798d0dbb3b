using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace PLUGIN_SURVEY_WPF.DialogManagement
{
    /// <summary>
    /// Class that represents a layer of modal window that overrides or adorns the content of an Element
    /// </summary>
    class OverlayAdorner : Adorner
    {
        #region Variables and Properties

        UIElement _adorningElement;
        AdornerLayer _layer;

        /// <summary>
        /// Tree of visual children, literally just a single adorning element
        /// </summary>
        protected override int VisualChildrenCount
        {
            get
            {
                // This must agree with GetVisualChild: there is exactly one child when
                // _adorningElement is set, and none otherwise.
                if (_adorningElement != null)
                    return 1;
                else
                    return 0;
            }
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Overlays an element with an adorning element
        /// </summary>
        /// <param name="elementToAdorn">The underlying element</param>
        /// <param name="adorningElement">The Overlay element</param>
        /// <returns>The Adorner</returns>
        public static OverlayAdorner Overlay(UIElement elementToAdorn, DialogBaseControl adorningElement)
        {
            OverlayAdorner overlay = new OverlayAdorner(elementToAdorn, adorningElement);
            // GetAdornerLayer returns null when no AdornerDecorator lies above the element, as one
            // does inside a Window. In that case the Add below throws.
            overlay._layer = AdornerLayer.GetAdornerLayer(elementToAdorn);
            overlay._layer.Add(overlay);
            return overlay;
        }

        #endregion

        #region Constructors
        /// <summary>
        /// Instantiate a new OverlayAdorner
        /// </summary>
        /// <param name="elementToAdorn">The target element to adorn</param>
        /// <param name="adorningElement">Adorning element</param>
        private OverlayAdorner(UIElement elementToAdorn, UIElement adorningElement)
            : base(elementToAdorn)
        {
            // The fade-in waits for Loaded, which comes once the adorner is part of the layer
            // added in Overlay.
            this.Loaded += new RoutedEventHandler(OverlayAdorner_Loaded);
            _adorningElement = adorningElement;
            // AddVisualChild puts the dialog into the visual tree so it renders and takes input. A
            // null element leaves the adorner empty.
            if (adorningElement != null)
                this.AddVisualChild(adorningElement);

            // Allow us to receive keyboard events
            Focusable = true;
        }

        /// <summary>
        /// Executed when the adorning element loads
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        void OverlayAdorner_Loaded(object sender, RoutedEventArgs e)
        {
            // Create a double animation which changes from 0 to 1
            DoubleAnimation da = new DoubleAnimation();
            // Starting at 0 makes the overlay appear fully transparent and reach full opacity over
            // 0.5 seconds, then hold there.
            da.From = 0;
            da.To = 1;
            da.Duration = new Duration(TimeSpan.FromSeconds(0.5));

            Storyboard s = new Storyboard();
            s.Children.Add(da);

            // Set the target to the adorner itself, and target the opacity property.
            Storyboard.SetTarget(s, this);
            Storyboard.SetTargetProperty(da, new PropertyPath(UIElement.OpacityProperty));
            // The storyboard begins with the adorner as its containing object, so the animation
            // runs against it.
            s.Begin(this);
        }

        /// <summary>
        /// Bow out gracefully, dispose of the adorner!
        /// </summary>
        /// <param name="adorner">The adorner (outer window)</param>
        /// <param name="elementToAdorn">Element that was adorned</param>
        public static void RemoveOverlayContent(OverlayAdorner adorner, UIElement elementToAdorn)
        {
            // A null adorner, as when no overlay was ever shown, is ignored.
            if (adorner != null)
            {
                // Create a handy fade animation
                DoubleAnimation da = new DoubleAnimation();
                da.From = 1;
                da.To = 0;
                da.Duration = new Duration(TimeSpan.FromSeconds(0.5));

                Storyboard s = new Storyboard();
                s.Children.Add(da);

                // Target the storyboard to the adorner and animate its opacity
                Storyboard.SetTarget(s, adorner);
                Storyboard.SetTargetProperty(da, new PropertyPath(UIElement.OpacityProperty));

                // Find the adorner layer responsible for managing this adorner
                AdornerLayer parentAdorner = AdornerLayer.GetAdornerLayer(elementToAdorn);
                
                // When we're finished animating the adorner, we remove it from the layer and set
                // adorner to null
                s.Completed += delegate(object sender, EventArgs eArgs)
                {
                    // The adorner and its dialog stay in the layer until the 0.5 second fade ends,
                    // so they still cover the element while fading.
                    parentAdorner.Remove(adorner);
                    adorner = null;
                };

                // Start the animation!
                s.Begin(adorner);
            }
        }
        #endregion

        #region Visual Tree and Layout Modification
        /// <summary>
        /// Arranges the adorning element over the whole area of the adorned element
        /// </summary>
        /// <param name="finalSize">Default Arrange size</param>
        /// <returns>Final size, default</returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            if (_adorningElement != null)
            {
                Point location = new Point(0, 0);

                // The dialog is sized from the adorned element's RenderSize rather than finalSize,
                // so it covers the whole element from its top-left corner.
                _adorningElement.Arrange(new Rect(location, AdornedElement.RenderSize));
            }

            return finalSize;
        }

        /// <summary>
        /// Return the adorning element (Visual)
        /// </summary>
        /// <param name="index">Index to retrieve child at</param>
        /// <returns>The child at that index</returns>
        protected override Visual GetVisualChild(int index)
        {
            // Index 0 is our adorning element
            if (index == 0 && _adorningElement != null)
            {
                return _adorningElement;
            }
            else
            {
                // Other indexes fall back to the base class. VisualChildrenCount never reports
                // more than one child.
                return base.GetVisualChild(index);
            }
        }
        #endregion
    }
}
