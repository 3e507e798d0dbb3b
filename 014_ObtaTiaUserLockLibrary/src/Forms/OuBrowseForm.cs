using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using System.Windows.Forms;


using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using ObtaTia.DocumentLibrary;
using ObtaTia.DocumentLibrary.Forms;

namespace ObtaTia.UserLockLibrary.Forms
{
    /// <summary>
    /// Browse form for Organizational Units
    /// </summary>
    public partial class OuBrowseForm : DialogFormBase
    {
        /// <summary>
        /// Sorted list for the Organization Units Tree
        /// </summary>
        private SortedList<string, string> _OuTree;

        /// <summary>
        /// Currently Selected Organizational Unit
        /// </summary>
        private string _SelectedOu;
        
        /// <summary>
        /// Class Constructor
        /// </summary>
        public OuBrowseForm()
        {
            InitializeComponent();
        }

        private SortedList<string, TreeListNode> _Domains = new SortedList<string, TreeListNode>();

        /// <summary>
        /// Loads the form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OuBrowseForm_Load(object sender, EventArgs e)
        {
            // Keys are '/'-separated paths used to build the tree. Values are what SelectedOu
            // hands back.
            _OuTree = NativeLibrary.ComputerBrowser.GetOrganizationalUnits();

            TreeListNode parentNode;
            string build;
            foreach (KeyValuePair<string,string> kp in _OuTree)
            {
                parentNode = null;
                build = string.Empty;
                var nodes = kp.Key.SplitEx('/');

                for (int i = 0; i < nodes.Length; i++)
                {
                    
                    // build grows one part per pass. For example, "a/b/c" gives "a", then "a/b",
                    // then "a/b/c". _Domains caches a node per prefix so shared ancestors are
                    // created only once.
                    build += nodes[i];
                    TreeListNode ou = null;
                    if (!_Domains.TryGetValue(build, out ou))
                    {
                        string check;
                        bool hasCheck = _OuTree.TryGetValue(build, out check);
                        // Image 0 marks a root, 1 a prefix that is itself an entry in _OuTree, and
                        // 2 an intermediate path with no entry.
                        int imageIndex = i == 0 ? 0 : hasCheck ? 1 : 2;

                        if (imageIndex != 3)
                        {
                            // A parent Id of -1 appends the node at the top level.
                            ou = treeListOus.AppendNode(new object[] { nodes[i], CheckState.Unchecked, build }, (parentNode == null ? -1 : parentNode.Id), imageIndex, imageIndex, 0);
                        }
                        _Domains[build] = ou;
                    }
                    parentNode = ou;
                    build += "/";
                }
            }

			// _SelectedOu may hold either a key or a value. When both match, the value match is
			// applied second and wins.
			if (!string.IsNullOrEmpty(_SelectedOu))
			{
				if (_OuTree.IndexOfKey(_SelectedOu) != -1)
				{
					treeListOus.FocusedNode = _Domains[_SelectedOu];
				}

                if (_OuTree.IndexOfValue(_SelectedOu) != -1)
                {
                    treeListOus.FocusedNode = _Domains[_OuTree.Keys[_OuTree.IndexOfValue(_SelectedOu)]];
                }
			}
        }

        /// <summary>
        /// Gets or sets the selected organizational unit
        /// </summary>
        public string SelectedOu
        {
            get
            {
                if (treeListOus.FocusedNode != null)
                {
                    // The FullName column holds the path that was built, so it maps back to a key.
                    // Nodes with no entry return null.
                    string key = (string) treeListOus.FocusedNode.GetValue("FullName");
                    string value;
                    _OuTree.TryGetValue(key, out value);
                    return value;

                }

                return null;
            }
            set
            {
               // Only stored here. It takes effect when the form loads, so setting it afterwards
               // does not move the focus.
               _SelectedOu = value;
            }
        }


        /// <summary>
        /// Modifies the enabled state of the OK button when the focused node on the tree list is changed.
        /// OK is only enabled when the focused node is a valid organizational unit
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeListOus_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            if (treeListOus.FocusedNode != null)
            {
                string key = (string)treeListOus.FocusedNode.GetValue("FullName");
                // OK stays disabled for roots and intermediate paths that are not entries in
                // _OuTree.
                this.simpleButtonOk.Enabled = _OuTree.ContainsKey(key);
            }
            else
            {
                this.simpleButtonOk.Enabled = false;
            }
            
        }
    }
}
