// Stand-in for DevExpress.Web.ASPxGridView.GridViewSelection (not served here): the selected rows of a grid,
// kept by row key across pages and postbacks (the select check boxes post them back).
using System;
using System.Collections.Generic;

namespace DevExpress.Web.ASPxGridView
{
    public class GridViewSelection
    {
        readonly List<string> keys = new List<string>();

        internal GridViewSelection(ASPxGridView grid)
        {
        }

        internal event EventHandler Changed;

        internal List<string> Keys
        {
            get { return keys; }
        }

        /// <summary>The number of selected rows.</summary>
        public int Count
        {
            get { return keys.Count; }
        }

        public void SelectRowByKey(object keyValue)
        {
            SetSelectionByKeyString(ASPxGridView.KeyToString(keyValue), true);
        }

        public void UnselectAll()
        {
            if (keys.Count == 0)
            {
                return;
            }
            keys.Clear();
            OnChanged();
        }

        internal void SetSelectionByKeyString(string key, bool selected)
        {
            if (selected && !keys.Contains(key))
            {
                keys.Add(key);
                OnChanged();
            }
            else if (!selected && keys.Remove(key))
            {
                OnChanged();
            }
        }

        void OnChanged()
        {
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }
    }
}
