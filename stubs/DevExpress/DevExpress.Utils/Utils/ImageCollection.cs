// Stand-in for DevExpress.Utils.ImageCollection (not served by any registry here): a component holding a
// list of images addressed by index or key, filled from the designer's streamer or by code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>The serialized images of an ImageCollection (what the designer stores in resources).</summary>
    [Serializable]
    public partial class ImageCollectionStreamer
    {
        public ImageCollectionStreamer() { Images = new List<Image>(); Keys = new List<string>(); }

        public ImageCollectionStreamer(ImageCollection collection) : this()
        {
            if (collection == null) return;
            for (int i = 0; i < collection.Images.Count; i++)
            {
                Images.Add(collection.Images[i]);
                Keys.Add(collection.Images.Keys[i]);
            }
        }

        public List<Image> Images { get; private set; }

        public List<string> Keys { get; private set; }
    }

    /// <summary>The images of an ImageCollection, with an optional key per image.</summary>
    public partial class Images : IEnumerable<Image>, IList
    {
        readonly List<Image> images = new List<Image>();
        readonly List<string> keys = new List<string>();
        readonly ImageCollection owner;

        public Images(ImageCollection owner) { this.owner = owner; }

        public int Count { get { return images.Count; } }

        internal List<string> Keys { get { return keys; } }

        public Image this[int index]
        {
            get { return index >= 0 && index < images.Count ? images[index] : null; }
            set { images[index] = value; owner.OnChanged(); }
        }

        public Image this[string key]
        {
            get
            {
                int index = IndexOf(key);
                return index < 0 ? null : images[index];
            }
        }

        public int Add(Image image)
        {
            return Add(image, string.Empty);
        }

        public int Add(Image image, string key)
        {
            images.Add(image);
            keys.Add(key ?? string.Empty);
            owner.OnChanged();
            return images.Count - 1;
        }

        public void Insert(int index, Image image)
        {
            images.Insert(index, image);
            keys.Insert(index, string.Empty);
            owner.OnChanged();
        }

        public void SetKeyName(int index, string key)
        {
            while (keys.Count <= index)
            {
                images.Add(null);
                keys.Add(string.Empty);
            }
            keys[index] = key ?? string.Empty;
        }

        public int IndexOf(string key)
        {
            if (string.IsNullOrEmpty(key)) return -1;
            return keys.FindIndex(k => string.Equals(k, key, StringComparison.Ordinal));
        }

        public void RemoveAt(int index)
        {
            images.RemoveAt(index);
            keys.RemoveAt(index);
            owner.OnChanged();
        }

        public void Clear()
        {
            images.Clear();
            keys.Clear();
            owner.OnChanged();
        }

        public IEnumerator<Image> GetEnumerator() { return images.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return images.GetEnumerator(); }

        int IList.Add(object value) { return Add((Image)value); }
        bool IList.Contains(object value) { return value is Image && images.Contains((Image)value); }
        int IList.IndexOf(object value) { return value is Image ? images.IndexOf((Image)value) : -1; }
        void IList.Insert(int index, object value) { Insert(index, (Image)value); }
        void IList.Remove(object value) { int i = ((IList)this).IndexOf(value); if (i >= 0) RemoveAt(i); }
        object IList.this[int index] { get { return this[index]; } set { this[index] = (Image)value; } }
        bool IList.IsFixedSize { get { return false; } }
        bool IList.IsReadOnly { get { return false; } }
        void ICollection.CopyTo(Array array, int index) { ((ICollection)images).CopyTo(array, index); }
        bool ICollection.IsSynchronized { get { return false; } }
        object ICollection.SyncRoot { get { return images; } }
    }

    /// <summary>A component holding images for menus, grids, tree lists and editors.</summary>
    [ToolboxItem(false)]
    public partial class ImageCollection : Component, ISupportInitialize
    {
        Size imageSize = new Size(16, 16);
        ImageList imageList;

        public ImageCollection()
        {
            Images = new Images(this);
        }

        public ImageCollection(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        public Images Images { get; private set; }

        public Size ImageSize
        {
            get { return imageSize; }
            set { imageSize = value; OnChanged(); }
        }

        /// <summary>The designer's serialized images; setting it replaces the content (null leaves it empty).</summary>
        public ImageCollectionStreamer ImageStream
        {
            get { return new ImageCollectionStreamer(this); }
            set
            {
                Images.Clear();
                if (value == null) return;
                for (int i = 0; i < value.Images.Count; i++)
                    Images.Add(value.Images[i], i < value.Keys.Count ? value.Keys[i] : string.Empty);
            }
        }

        /// <summary>A WinForms ImageList with the same images, for the WinForms controls the stand-ins are built on.</summary>
        public ImageList ImageList
        {
            get
            {
                if (imageList == null)
                {
                    imageList = new ImageList();
                    imageList.ColorDepth = ColorDepth.Depth32Bit;
                    FillImageList();
                }
                return imageList;
            }
        }

        void FillImageList()
        {
            imageList.Images.Clear();
            imageList.ImageSize = new Size(Math.Max(1, Math.Min(256, imageSize.Width)), Math.Max(1, Math.Min(256, imageSize.Height)));
            for (int i = 0; i < Images.Count; i++)
            {
                Image image = Images[i] ?? new Bitmap(imageList.ImageSize.Width, imageList.ImageSize.Height);
                string key = Images.Keys[i];
                if (string.IsNullOrEmpty(key)) imageList.Images.Add(image);
                else imageList.Images.Add(key, image);
            }
        }

        internal void OnChanged()
        {
            if (imageList != null) FillImageList();
        }

        /// <summary>Returns the image at <paramref name="index"/> of an ImageCollection or ImageList, or null.</summary>
        public static Image GetImageListImage(object images, int index)
        {
            ImageCollection collection = images as ImageCollection;
            if (collection != null) return collection.Images[index];
            ImageList list = images as ImageList;
            if (list != null && index >= 0 && index < list.Images.Count) return list.Images[index];
            return null;
        }

        /// <summary>
        /// BeginInit is empty in this stub, so while the collection is being initialized every
        /// change still rebuilds an ImageList that already exists, and EndInit only rebuilds it
        /// once more; DevExpress holds back change handling until EndInit.
        /// </summary>
        public void BeginInit() { }

        public void EndInit() { OnChanged(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing && imageList != null)
            {
                imageList.Dispose();
                imageList = null;
            }
            base.Dispose(disposing);
        }
    }
}
