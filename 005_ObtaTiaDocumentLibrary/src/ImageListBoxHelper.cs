/*
 * Removes the selected items from a DevExpress image list box, and fills one from a string array,
 * optionally turning each string into another item value through a BuildItem delegate.
 */
using System.Collections.Generic;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ObtaTia.DocumentLibrary
{
    public static class ImageListBoxHelper
    {
        public static void DeleteSelectedItems(ImageListBoxControl listBox)
        {
            // The selection is copied first so the removal loop never enumerates SelectedItems
            // while Items changes.
            List<object> itemsToDelete = new List<object>();

            foreach (object item in listBox.SelectedItems)
            {
                if (item != null)
                {
                    itemsToDelete.Add(item);
                }
            }

            // Batching the removals between BeginUpdate and EndUpdate means the list is refreshed
            // once rather than once per item.
            listBox.Items.BeginUpdate();

            foreach (object item in itemsToDelete)
            {
                listBox.Items.Remove(item);
            }

            listBox.Items.EndUpdate();
        }

        public delegate object BuildItem(string stringItem);

        public static void AddRange(ImageListBoxControl listBox, string[] stringItems)
        {
            AddRange(listBox, stringItems, null);
        }

        public static void AddRange(ImageListBoxControl listBox, string[] stringItems, BuildItem builder)
        {
            // A null array adds nothing; an empty one adds an empty range.
            if (stringItems == null)
            {
                return;
            }
            
            var listBoxItems = new ImageListBoxItem[stringItems.Length];
            
            for (int i = 0; i < listBoxItems.Length; i++)
            {
                // Every item gets image index 0; without a builder, the string itself is the
                // item's value.
                listBoxItems[i] = new ImageListBoxItem(
                    builder == null ? stringItems[i] : builder(stringItems[i]), 
                    0);
            }
            listBox.Items.AddRange(listBoxItems);
        }
    }
}
