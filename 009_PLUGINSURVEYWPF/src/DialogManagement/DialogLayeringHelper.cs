/*
 * Keeps a stack of dialog layers over one content control: each ShowDialog saves the control's
 * current content and active overlay adorner on two parallel lists, then overlays the new dialog;
 * HideDialog pops both lists in the same order, restoring the content and fading out the top
 * overlay.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace PLUGIN_SURVEY_WPF.DialogManagement
{
    /// <summary>
    /// This class is the one that stores the content of the view (form) that is currently 
    /// displayed while a dialog is shown, and obviously changes the content to the dialog
    /// </summary>
    class DialogLayeringHelper : DialogManagement.Interface.IDialogHost
    {

        public bool HasDialogLayers
        {
            get { return _layerStack.Any(); }
        }

        readonly List<object> _layerStack = new List<object>();
        readonly ContentControl _parent;
        OverlayAdorner _adorner;
        readonly List<OverlayAdorner> _adornerStack = new List<OverlayAdorner>();


        public DialogLayeringHelper(ContentControl parent)
        {
            this._parent = parent;
        }


        public void ShowDialog(DialogBaseControl dialog)
        {
            this._layerStack.Add(this._parent.Content);
            // The first dialog pushes a null adorner, so hiding the last dialog leaves _adorner
            // null again.
            this._adornerStack.Add(_adorner);
            _adorner = OverlayAdorner.Overlay(this._parent, dialog);
        }


        public void HideDialog()
        {
            // With no layers, hiding does nothing.
            if (this._layerStack.Count() > 0)
            {
                object lastContent = this._layerStack.Last();
                this._layerStack.Remove(lastContent);
                this._parent.Content = lastContent;
                // The current overlay is faded out and removed before the previous one becomes
                // current again.
                OverlayAdorner.RemoveOverlayContent(_adorner, _parent);
                _adorner = this._adornerStack[this._adornerStack.Count - 1];
                this._adornerStack.RemoveAt(this._adornerStack.Count - 1);
            }
        }

        public FrameworkElement GetCurrentContent()
        {
            return this._parent;
        }
    }
}
