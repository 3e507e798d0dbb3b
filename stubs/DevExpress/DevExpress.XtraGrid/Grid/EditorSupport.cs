// Stand-in for the DevExpress XtraGrid in-place editors (not served by any registry here): how a grid cell shows
// a value through the repository item of its column (check box, hyperlink, image combo or text).
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraGrid
{
    internal static class EditorSupport
    {
        public static bool IsCheck(RepositoryItem item) { return item is RepositoryItemCheckEdit; }

        public static bool IsHyperLink(RepositoryItem item) { return item is RepositoryItemHyperLinkEdit; }

        public static bool IsImageCombo(RepositoryItem item) { return item is RepositoryItemImageComboBox; }

        /// <summary>The text the editor shows for a value (null: the column's own formatting applies).</summary>
        public static string GetDisplayText(RepositoryItem item, object value)
        {
            if (item == null) return null;
            if (item is RepositoryItemImageComboBox || item is RepositoryItemHyperLinkEdit || item is RepositoryItemCheckEdit)
                return item.GetDisplayText(value);
            if (!item.DisplayFormat.IsEmpty) return item.GetDisplayText(value);
            if (value == null || value is DBNull) return string.IsNullOrEmpty(item.NullText) ? null : item.NullText;
            return null;
        }

        public static CheckState GetCheckState(RepositoryItem item, object value)
        {
            RepositoryItemCheckEdit check = item as RepositoryItemCheckEdit;
            if (check != null) return check.GetStateByValue(value);
            if (value is bool) return (bool)value ? CheckState.Checked : CheckState.Unchecked;
            if (value is CheckState) return (CheckState)value;
            return CheckState.Indeterminate;
        }

        /// <summary>The value a click on a check cell gives (checked ⇄ unchecked).</summary>
        public static object NextCheckValue(RepositoryItem item, object value)
        {
            CheckState next = GetCheckState(item, value) == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
            RepositoryItemCheckEdit check = item as RepositoryItemCheckEdit;
            if (check != null) return check.GetValueByState(next);
            return next == CheckState.Checked;
        }

        /// <summary>The image of an image combo item for a value (null without images).</summary>
        public static Image GetImage(RepositoryItem item, object value)
        {
            RepositoryItemImageComboBox combo = item as RepositoryItemImageComboBox;
            if (combo == null) return null;
            ImageComboBoxItem comboItem = combo.Items.GetItem(value);
            if (comboItem == null || comboItem.ImageIndex < 0) return null;
            return ImageCollection.GetImageListImage(combo.SmallImages, comboItem.ImageIndex);
        }

        /// <summary>The view info of a cell shown with the item (a HyperLinkEditViewInfo for hyperlinks).</summary>
        public static object CreateViewInfo(RepositoryItem item)
        {
            return item != null ? item.CreateViewInfo() : null;
        }
    }
}
