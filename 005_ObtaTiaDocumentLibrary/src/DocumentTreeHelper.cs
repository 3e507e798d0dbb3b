/*
 * Keeps a process-wide registry that maps document configuration type names to the assemblies that
 * define them, and builds the DevExpress configuration tree from those types. Assemblies come from
 * a path, from the Plugins folder beside the executable or from a registry list. Their public,
 * non-abstract DocumentConfiguration subclasses are registered by full name. The tree-building
 * overload also adds folder nodes from FolderEnumeration types, and document nodes described by
 * Display and Icon attributes. Lookups go by the Key column, and all state is static, so
 * ConfigurationTree must be set before nodes are appended, found, renamed or selected, and
 * TreeImageList before icons load.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using System.Xml;

using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports;
using DevExpress.XtraReports.UI;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

using ObtaTia.DocumentLibrary.DocumentConfigurations;

using Microsoft.Win32;

namespace ObtaTia.DocumentLibrary
{
    public static class DocumentTreeHelper
    {
        #region Static Fields...

        /// <summary>
        /// Maps each registered type's full name to the assembly that defines it; registering the
        /// same name again replaces the earlier assembly, and GetConfigType and BuildDocumentConfig
        /// only find names listed here.
        /// </summary>
        public static SortedList<string, Assembly> DocumentTree = new SortedList<string, Assembly>();
        /// <summary>
        /// Set during tree loading to the node of a container type deriving from
        /// SchedulerConfiguration; a later such type replaces it.
        /// </summary>
        public static TreeListNode SchedulerNode = null;
        /// <summary>
        /// Image collection that AddTreeImage appends to; while it is null no image is loaded and
        /// AddTreeImage returns -1.
        /// </summary>
        public static DevExpress.Utils.ImageCollection TreeImageList = null;
        /// <summary>
        /// Tree that AppendNode, RemoveNode, RenameNode, FindNode and SelectNode work on; it must
        /// be assigned before any of them is called.
        /// </summary>
        public static TreeList ConfigurationTree = null;
        /// <summary>
        /// Last node focused through SelectNode; left unchanged when a key is not found.
        /// </summary>
        public static TreeListNode CurrentNode = null;
        /// <summary>
        /// Caches resource name to image index so each resource is added to TreeImageList only
        /// once.
        /// </summary>
        public static SortedList<string, int> ImagesKeys = new SortedList<string, int>();
        /// <summary>
        /// ChangeDocument sets this only while SelectNode runs and resets it to null afterwards.
        /// </summary>
        public static string NextDocConfigTreeListKey;  // Next Document we need to select after the tree gets refreshed.

        #endregion

        #region Public Methods...

        /// <summary>
        /// Adds an image to the tree list image collection.
        /// </summary>
        /// 
        /// <param name="iconName">The icon name</param>
        /// 
        /// <returns>The images index</returns>
        public static int AddTreeImage(string iconName)
        {
            //  There was a problem using Path.DirectorySeparatorChar.  
            //  There is no way that I can find to escape this character when it would be needed to be escaped
            //  and also the values coming in from the configuration will not be escaped.
            Assembly assembly = Assembly.GetCallingAssembly();
            // The resource name is built from the calling assembly's module file name, e.g.
            // "Reports.dll" with "a.ico" gives "ObtaTia.Reports.Resources.a.ico".
            return AddTreeImage(String.Format("ObtaTia.{0}.Resources.{1}", Path.GetFileNameWithoutExtension(assembly.ManifestModule.Name), iconName), assembly);
        }

        /// <summary>
        /// Loads the named manifest resource into TreeImageList on first request and returns the
        /// cached index after that. The extension test upper-cases the name, so ".ico" and ".ICO"
        /// both go through Icon and are converted to a bitmap, while any other extension is read
        /// directly as a Bitmap. The cache key is the exact resource name, so names that differ
        /// only in case get separate images.
        /// </summary>
        public static int AddTreeImage(string iconPath, Assembly assembly)
        {
            if (TreeImageList == null)
                return -1;

            int imageKey = -1;
            if (!ImagesKeys.TryGetValue(iconPath, out imageKey))
            {
                if (Path.GetExtension(iconPath.ToUpper()) == ".ICO")
                {
                    imageKey = TreeImageList.Images.Add(new Icon(assembly.GetManifestResourceStream(iconPath)).ToBitmap());
                }
                else
                {
                    imageKey = TreeImageList.Images.Add(new Bitmap(assembly.GetManifestResourceStream(iconPath)));
                }
                ImagesKeys[iconPath] = imageKey;
            }
            return imageKey;
        }

        /// <summary>
        /// True only for types that derive from DocumentConfiguration itself, directly or through
        /// their base classes.
        /// </summary>
        private static bool IsDocumentConfigurationType(Type MyType)
        {
            return IsAssignableTo(MyType, typeof(DocumentConfiguration));
        }

        /// <summary>
        /// Looks the interface up by its simple name and then compares it with the real
        /// IContainerConfiguration type, so a same-named interface from another namespace does not
        /// count.
        /// </summary>
        public static bool IsContainerType(Type MyType)
        {
            Type myTypeInterface = MyType.GetInterface(typeof(IContainerConfiguration).Name);

            if (myTypeInterface != null && myTypeInterface == typeof(IContainerConfiguration))
                return true;

            return false;
        }

        /// <summary>
        /// Walks the BaseType chain only, so interfaces are never matched; reaching null or object
        /// ends the walk with false, which also makes object itself never match.
        /// </summary>
        private static bool IsAssignableTo(Type myType, Type baseType)
        {
            if (myType == null || myType == typeof(object))
                return false;

            if (myType == baseType)
            {
                return true;
            }

            return IsAssignableTo(myType.BaseType, baseType);
        }

        /// <summary>
        /// Resolves the name through DocumentTree, so only registered type names can be looked up.
        /// </summary>
        public static int GetIconIndex(string configTypeName)
        {
            return GetIconIndex(GetConfigType(configTypeName));
        }

        /// <summary>
        /// Uses the first IconAttribute found, including inherited ones. Without one the result is
        /// -1. With one, IconIndex is returned unless IconPath is set; in that case the image is
        /// loaded from the type's own assembly and its collection index is returned instead, which
        /// is -1 while TreeImageList is unset.
        /// </summary>
        public static int GetIconIndex(Type documentConfigType)
        {
            int iconIndex = -1;

            object[] imageAttributes = documentConfigType.GetCustomAttributes(typeof(IconAttribute), true);

            if (imageAttributes.Length > 0)
            {
                string iconPath = ((IconAttribute)imageAttributes[0]).IconPath;
                iconIndex = ((IconAttribute)imageAttributes[0]).IconIndex;

                if (iconPath != null)
                    iconIndex = AddTreeImage(iconPath, documentConfigType.Assembly);
            }

            return iconIndex;
        }

        /// <summary>
        /// Fills the ref values from the type's first inherited DisplayAttribute and reports
        /// whether the type should get a tree node. A HiddenDisplayAttribute hides the type unless
        /// an UnHideAttribute is declared on the type itself, since inherited ones are not
        /// considered. A type with no DisplayAttribute is rejected too. iconIndex is assigned
        /// before these checks, so its image may already be loaded when false is returned.
        /// </summary>
        private static bool LoadDocCustomAttributes(
            Type myType, 
            Assembly assembly, 
            ref string key, 
            ref int iconIndex, 
            ref string displayName, 
            ref int sortIndex, 
            ref string parent,
            ref string description)
        {
            iconIndex = GetIconIndex(myType);

            object[] displayAttributes = myType.GetCustomAttributes(typeof(DisplayAttribute), true);

            if (displayAttributes.Length > 0)
            {
                DisplayAttribute attribute = (DisplayAttribute)displayAttributes[0];

                if (attribute is HiddenDisplayAttribute)
                {
                    object[] unHideAttributes = myType.GetCustomAttributes(typeof(UnHideAttribute), false);
                    if (unHideAttributes.Length == 0)
                    {
                        return false;
                    }
                }

                // A null DisplayName falls back to the short type name, without its namespace.
                displayName = attribute.DisplayName == null ? myType.Name : attribute.DisplayName;
                parent = attribute.Parent;
                sortIndex = attribute.SortIndex;
                description = attribute.Description;
            }
            else
                return false; //  our minimum requirement

            return true;
        }

        /// <summary>
        /// This is to fix an issue where the attribute is created by reflection, but others are not.
        /// </summary>
        public static string LoadDisplayName(Type myType)
        {
            return LoadDisplayName(myType, null);
        }

        /// <summary>
        /// This is to fix an issue where the attribute is created by reflection, but others are not.
        /// </summary>
        public static string LoadDisplayName(Type myType, DisplayAttribute attribute)
        {
            // Looks up the type's short name in this library's resources for the current UI
            // culture. A missing or empty entry falls back to the attribute's DisplayName; with no
            // attribute, the resource result is returned as is, possibly null.
            ResourceManager resourceManager = new ResourceManager("ObtaTia.DocumentLibrary.Properties.Resources", typeof(ObtaTia.DocumentLibrary.Properties.Resources).Assembly);
            string retval = resourceManager.GetString(myType.Name);
            if (string.IsNullOrEmpty(retval) && attribute != null)
                retval = attribute.DisplayName;
            return retval;
        }

        /// <summary>
        /// Registers every public, non-abstract class in the assembly that derives from
        /// DocumentConfiguration, without touching any tree; a null assembly is ignored.
        /// </summary>
        public static void LoadDocumentConfigurations(Assembly MyAssembly)
        {
            if (MyAssembly == null)
                return;

            foreach (Type myType in MyAssembly.GetTypes())
            {
                if (myType.IsClass 
                    && myType.IsPublic 
                    && !myType.IsAbstract 
                    && IsDocumentConfigurationType(myType))
                {
                    //  Load any known Assembly/Type config tree properties.

                    DocumentTree[myType.FullName] = MyAssembly;
                }
            }
        }

        /// <summary>
        /// A name containing a backslash is used as a full path; otherwise it is resolved beside
        /// the application, so "Reports.dll" becomes StartupPath + "\Reports.dll". Load failures
        /// reach the caller.
        /// </summary>
        public static void LoadDocumentConfigurations(string AssemblyName)
        {
            string assemblyPath = AssemblyName.Contains("\\") ? AssemblyName : Application.StartupPath + "\\" + AssemblyName;

            Assembly MyAssembly;
            MyAssembly = Assembly.LoadFrom(assemblyPath);

            LoadDocumentConfigurations(MyAssembly);
        }

        /// <summary>
        /// Returns null when the name was never registered; otherwise the registered assembly is
        /// asked for the type by its full name.
        /// </summary>
        public static Type GetConfigType(string configTypeName)
        {
            Assembly assembly;

            if (DocumentTree.TryGetValue(configTypeName, out assembly) == true)
            {
                return assembly.GetType(configTypeName);
            }
            return null;
        }

        /// <summary>
        /// Builds a document configuration, given a reference to the XML Node for the
        /// configured Document Configuration.
        /// </summary>
        /// <param name="documentXmlNode">The xml node for the document to build a config for.</param>
        /// <returns>The newly created document config class</returns>
        public static DocumentConfiguration BuildDocumentConfig(XmlNode documentXmlNode)
        {
            // SelectedDocument is read with a null default, and the string overload uses it as a
            // SortedList key, which must not be null, so the node must carry that value.
            String documentType = XmlDataHelper.ReadString(documentXmlNode, "SelectedDocument", null);
            return BuildDocumentConfig(documentType);
        }

        /// <summary>
        /// Builds a document configuration, given the selected document type.
        /// </summary>
        /// <param name="documentType">Document Selected.</param>
        public static DocumentConfiguration BuildDocumentConfig(string documentType)
        {
            DocumentConfiguration documentConfig = null;
            //  If a type is selected, see if we can create it.

            Assembly assembly;

            // Returns null for an unregistered name and for a registered type that is not a
            // DocumentConfiguration; CreateInstance uses the type's public parameterless
            // constructor.
            if (DocumentTree.TryGetValue(documentType, out assembly) == true)
            {
                documentConfig = assembly.CreateInstance(documentType) as DocumentConfiguration;
            }

            return documentConfig;
        }

        /// <summary>
        /// Registers the assembly's document configuration types and also adds them to the tree
        /// under RootNode2. Folder nodes from FolderEnumeration types are added first, so the
        /// document pass can find them as parents by Key. Container types are instantiated, bound
        /// to their node and appended to containers. Any exception is shown through
        /// Global.DisplayException and ends the load, leaving the nodes already added in place.
        /// </summary>
        public static void LoadDocumentConfigurations(
            Assembly MyAssembly,
            TreeListNode RootNode2,
            ref List<IContainerConfiguration> containers)
        {
            try
            {
                if (MyAssembly == null)
                    return;

                //  First search for containers.
                foreach (Type myType in MyAssembly.GetTypes())
                {
                    if (IsAssignableTo(myType, typeof(FolderEnumeration)))
                    {
                        FolderEnumeration folderEnumeration = Activator.CreateInstance(myType) as FolderEnumeration;
                        if (folderEnumeration != null)
                        {
                            // Folders are processed in array order, so a folder whose Parent
                            // appears later in the array, or nowhere, is attached to RootNode2.
                            for (int i = 0; i <= folderEnumeration.Folders.GetUpperBound(0); i++)
                            {
                                //  Create a parent TreeListNode where we left off.
                                TreeListNode parentNode = RootNode2;
                                // FindListNode leaves parentNode unchanged when Parent is null or
                                // no node has that Key, which is why parentNode starts as
                                // RootNode2.
                                FindListNode(RootNode2, folderEnumeration.Folders[i].Parent, ref parentNode);

                                // A folder whose InternalName already exists as a Key anywhere in
                                // the tree is skipped, so several assemblies can declare the same
                                // folder and only the first one creates it.
                                if (!FindListNode(parentNode, folderEnumeration.Folders[i].InternalName))
                                {
                                    string iconPath = folderEnumeration.Folders[i].IconPath;
                                    TreeListNode node = null;
                                    int iconIndex = folderEnumeration.Folders[i].IconIndex;

                                    int sortIndex = folderEnumeration.Folders[i].SortIndex;
                                    string description = folderEnumeration.Folders[i].Description;

                                    // Column order is Name, Key, Path, sort index, description;
                                    // Path stays empty here and is set once the node exists.
                                    Object[] fields = new Object[] {
                                                folderEnumeration.Folders[i].DisplayName,
                                                folderEnumeration.Folders[i].InternalName,
                                                String.Empty,
                                                sortIndex,
                                                description
                                              };

                                    // An explicit IconIndex takes precedence over IconPath. The
                                    // image is loaded from this assembly only when IconIndex is -1
                                    // and IconPath is set; otherwise the node keeps -1.
                                    if (iconIndex != -1)
                                    {
                                        node = parentNode.TreeList.AppendNode(fields, parentNode.Id, iconIndex, iconIndex, -1);
                                    }
                                    else if (!string.IsNullOrEmpty(iconPath))
                                    {
                                        iconIndex = AddTreeImage(iconPath, MyAssembly);
                                        node = parentNode.TreeList.AppendNode(fields, parentNode.Id, iconIndex, iconIndex, -1);
                                    }
                                    else
                                    {
                                        node = parentNode.TreeList.AppendNode(fields, parentNode.Id, iconIndex, iconIndex, -1);
                                    }

                                    // Path joins the parent's Path and this folder's DisplayName,
                                    // so a parent "/Reports" and "Sales" give "/Reports/Sales".
                                    node.SetValue("Path", String.Format("{0}/{1}", parentNode.GetValue("Path"), folderEnumeration.Folders[i].DisplayName));
                                }
                            }
                        }
                    }
                }

                // Second pass: each qualifying type is registered in DocumentTree before its
                // attributes are checked, so hidden types and types without a DisplayAttribute can
                // still be built by name but get no node.
                foreach (Type myType in MyAssembly.GetTypes())
                {
                    //  Let's make sure we can create this type.
                    if (myType.IsClass 
                        && myType.IsPublic 
                        && !myType.IsAbstract && 
                        IsDocumentConfigurationType(myType))
                    {
                        //  Load any known Assembly/Type config tree properties.
                        DocumentTree[myType.FullName] = MyAssembly;

                        //  let's now wedge this information into the static's in
                        //  this object 
                        string key = null;
                        string displayName = null;
                        string description = null;
                        string parent = null;
                        int iconIndex = -1;
                        int sortIndex = -1;
                        if (LoadDocCustomAttributes(
                            myType, 
                            MyAssembly, 
                            ref key, 
                            ref iconIndex, 
                            ref displayName,
                            ref sortIndex, 
                            ref parent, 
                            ref description))
                        {
                            //  Create a parent TreeListNode where we left off.
                            TreeListNode parentNode = RootNode2;
                            FindListNode(RootNode2, parent, ref parentNode);

                            //  Create a TreeListNode, assign an image and the extra information
                            //  needed for Document creation.

                            TreeListNode newNode = null;

                            // Document nodes always get an image index, defaulting to 0 when none
                            // is supplied.
                            if (iconIndex == -1)
                                iconIndex = 0;

                            // The Key column is the type's full name, the same string that
                            // DocumentTree, GetConfigType and BuildDocumentConfig use.
                            newNode = parentNode.TreeList.AppendNode(
                                            new Object[] { 
                                                displayName, 
                                                myType.FullName, 
                                                String.Empty, 
                                                sortIndex, 
                                                description }, 
                                            parentNode.Id, 
                                            iconIndex, 
                                            iconIndex,
                                            -1);

                            newNode.Tag = new DocConfigInfo(myType);

                            if (IsContainerType(myType))
                            {
                                // Each container gets its own new instance holding a reference to
                                // its tree node, and is passed back to the caller through
                                // containers.
                                IContainerConfiguration containerConfig = MyAssembly.CreateInstance(myType.FullName) as IContainerConfiguration;
                                containerConfig.TreeViewNode = newNode;
                                containers.Add(containerConfig);
                                // If several scheduler containers load, SchedulerNode ends up on
                                // the last one.
                                if (IsAssignableTo(myType, typeof(SchedulerConfiguration)))
                                {
                                    DocumentTreeHelper.SchedulerNode = newNode;
                                }
                            }

                            newNode.SetValue("Path", String.Format("{0}/{1}", parentNode.GetValue("Path"), displayName));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Global.DisplayException(ex);
            }
        }

        /// <summary>
        /// Uses the same path rule as the other string overload; LoadFrom runs outside the try
        /// block of the overload called next, so its failures reach the caller.
        /// </summary>
        public static void LoadDocumentConfigurations(
            string AssemblyName,
            TreeListNode RootNode2,
            ref List<IContainerConfiguration> containers)
        {
            string assemblyPath = AssemblyName.Contains("\\") ? AssemblyName : Application.StartupPath + "\\" + AssemblyName;

            Assembly MyAssembly;

            MyAssembly = Assembly.LoadFrom(assemblyPath);

            LoadDocumentConfigurations(MyAssembly, RootNode2, ref containers);
        }

        /// <summary>
        /// Loads every .dll in the Plugins folder beside the executable, then each entry of the
        /// machine registry value "Plugins". Only the registry part is inside the try block. A
        /// missing key returns early, while a wrong value type or a failing registry plugin is
        /// swallowed and the remaining entries are skipped. Failures in the folder pass propagate.
        /// Only DocumentTree is filled; no tree nodes are created.
        /// </summary>
        public static void LoadPlugins()
        {
            string pluginPath = Path.GetDirectoryName(Application.ExecutablePath) + "\\Plugins";
            if (Directory.Exists(pluginPath))
            {
                string[] plugins = Directory.GetFileSystemEntries(pluginPath, "*.dll");

                foreach (string plugin in plugins)
                {
                    LoadDocumentConfigurations(plugin);
                }
            }

            //  Load any known Assembly/Type config tree properties.
            try
            {
                if (Global.MachineApplicationKey == null)
                    return;

                Object oSubKey = Global.MachineApplicationKey.GetValue("Plugins");

                if (oSubKey != null)
                {
                    // The value must be a multi-string so it casts to string[]; entries may be
                    // full paths or names relative to the startup folder.
                    string[] plugins = (string[])oSubKey;

                    foreach (string plugin in plugins)
                    {
                        LoadDocumentConfigurations(plugin);
                    }
                }
            }
            catch
            {
                //  Just ignoring this.
            }
        }

        /// <summary>
        /// Reports whether any node in RootNode's TreeList has nodeName in its Key column.
        /// </summary>
        public static bool FindListNode(TreeListNode RootNode, string nodeName)
        {
            TreeListNode TempNode = null;
            return FindListNode(RootNode, nodeName, ref TempNode);
        }

        /// <summary>
        /// Searches the whole TreeList that RootNode belongs to, not only RootNode's subtree. On a
        /// match, ParentNode receives the found node and true is returned. On null arguments or no
        /// match, ParentNode keeps what the caller passed in, so callers preset it to a fallback.
        /// </summary>
        public static bool FindListNode(TreeListNode RootNode, string nodeName, ref TreeListNode ParentNode)
        {
            if (nodeName == null || RootNode == null)
                return false;

            TreeListNode searchNode = RootNode.TreeList.FindNodeByFieldValue("Key", nodeName);

            if (searchNode != null)
            {
                ParentNode = searchNode;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Passes an empty key, so the key is derived from the parent's Key and internalName.
        /// </summary>
        public static TreeListNode AppendNode(
            TreeListNode parentNode,
            string displayName,
            string internalName,
            int iconIndex,
            DocumentConfigInfo configInformation)
        {
            return AppendNode(parentNode, displayName, String.Empty, internalName, iconIndex, configInformation);
        }

        /// <summary>
        /// Adds a node under parentNode in ConfigurationTree with Name, Key and Path columns, and
        /// links it both ways with configInformation: the node's Tag holds it and its TreeViewNode
        /// points back. configInformation must be non-null.
        /// </summary>
        public static TreeListNode AppendNode(
            TreeListNode parentNode,
            string displayName,
            string key,
            string internalName,
            int iconIndex,
            DocumentConfigInfo configInformation)
        {
            string path = String.Format("{0}/{1}", parentNode.GetValue("Path"), displayName);

            //Set the key
            if (String.IsNullOrEmpty(key))
            {
                // For example, a parent Key "Tasks" and internalName "Daily" give "Tasks.Daily";
                // Path is built the same way from the parent's Path and displayName, joined by
                // "/".
                key = String.Format("{0}.{1}", parentNode.GetValue("Key"), internalName);
            }

            TreeListNode node = ConfigurationTree.AppendNode(
                                                    new Object[] { 
                                                        displayName, 
                                                        key, 
                                                        path },
                                                    parentNode);

            node.Tag = configInformation;
            // The same index is used for the selected and unselected states, so the icon does not
            // change on focus.
            node.SelectImageIndex = iconIndex;
            node.ImageIndex = iconIndex;

            configInformation.TreeViewNode = node;

            return node;
        }

        /// <summary>
        /// Deletes the node with that Key from ConfigurationTree; an unknown key does nothing.
        /// </summary>
        public static void RemoveNode(string key)
        {
            TreeListNode nodeToRemove = FindNode(key);

            if (nodeToRemove != null)
            {
                ConfigurationTree.DeleteNode(nodeToRemove);
            }
        }

        /// <summary>
        /// Auto updates all the TreeListNode Paths fields.
        /// </summary>
        /// <param name="node">What this does is get the parent paths, and updates the
        /// standard paths of the entire sub-tree of nodes path.</param>
        private static void RecurseTreeListNodes(TreeListNode node)
        {
            // node must have a parent node. Its Path becomes the parent's Path + "/" + its own
            // Name, so "/Tasks" and "Weekly" give "/Tasks/Weekly", and each child is then rebuilt
            // from it, top-down.
            String path = String.Format("{0}/{1}", node.ParentNode.GetValue("Path"), node.GetValue("Name"));
            node.SetValue("Path", path);
            //  Get a list of nodes first, because GET: ChildrenNode changes every time the Path field is 
            //  changed.  Fun yet.

            List<TreeListNode> nodeList = new List<TreeListNode>();
            foreach (TreeListNode childNode in node.Nodes)
            {
                nodeList.Add(childNode);
            }

            foreach (TreeListNode childNode in nodeList)
            {
                RecurseTreeListNodes(childNode);
            }
        }

        /// <summary>
        /// Changing only the Name would leave stale Path values in this node and every descendant,
        /// so the whole subtree is recomputed. The Key is not changed, so lookups by key keep
        /// working; an unknown key does nothing.
        /// </summary>
        public static void RenameNode(string key, string newName)
        {
            TreeListNode nodeToRename = FindNode(key);

            if (nodeToRename != null)
            {
                nodeToRename.SetValue("Name", newName);
                RecurseTreeListNodes(nodeToRename);
            }
        }

        /// <summary>
        /// Returns null when no node in ConfigurationTree has that Key.
        /// </summary>
        public static TreeListNode FindNode(string key)
        {
            return ConfigurationTree.FindNodeByFieldValue("Key", key);
        }

        /// <summary>
        /// Starts from the first root node, and FindListNode widens the search to the whole tree;
        /// callers check Nodes.Count first because an empty tree has no Nodes[0].
        /// </summary>
        private static void SafeFindListNode(TreeList treeView, string nodeName, ref TreeListNode localFoundNode)
        {
            DocumentTreeHelper.FindListNode(treeView.Nodes[0], nodeName, ref localFoundNode);
        }

        /// <summary>
        /// The target key is readable through NextDocConfigTreeListKey only by code reached while
        /// SelectNode runs, and is reset to null once it returns.
        /// </summary>
        public static void ChangeDocument(string docConfigTreeListKey)
        {
            if (String.IsNullOrEmpty(docConfigTreeListKey))
            {
                NextDocConfigTreeListKey = docConfigTreeListKey;
                SelectNode(docConfigTreeListKey);
            }
            else
            {
                NextDocConfigTreeListKey = docConfigTreeListKey;
                SelectNode(docConfigTreeListKey);
            }
            NextDocConfigTreeListKey = null;
        }

        /// <summary>
        /// Change the current Document to the document selected
        /// </summary>
        /// <param name="key">The InternalName (ID) of the document you want to selectg</param>
        public static void SelectNode(string key)
        {
            TreeListNode searchNode = FindNode(key);

            if (searchNode != null)
            {
                // CurrentNode is updated only when the key is found, and before focus moves.
                CurrentNode = searchNode;
                ConfigurationTree.SetFocusedNode(searchNode);
            }
        }

        /// <summary>
        /// Focuses the node whose Key is nodeName, falling back to defaultNodeName when no node has
        /// that key. An empty tree or an empty nodeName does nothing, and if neither key is found
        /// the focus is left unchanged.
        /// </summary>
        public static void SelectListNode(TreeList treeView, string nodeName, string defaultNodeName = null)
        {
            if (treeView.Nodes.Count == 0 || string.IsNullOrEmpty(nodeName))
                return;

            TreeListNode foundNode = null;
            SafeFindListNode(treeView, nodeName, ref foundNode);

            if (foundNode == null && defaultNodeName != null)
            {
                SafeFindListNode(treeView, defaultNodeName, ref foundNode);
            }

            if (foundNode != null)
            {
                treeView.SetFocusedNode(foundNode);
            }
        }

        /// <summary>
        /// Expands only the found node itself; its ancestors are not expanded here.
        /// </summary>
        public static void ExpandListNode(TreeList treeView, string nodeName)
        {
            if (treeView.Nodes.Count == 0 || string.IsNullOrEmpty(nodeName))
                return;

            TreeListNode foundNode = null;
            DocumentTreeHelper.FindListNode(treeView.Nodes[0], nodeName, ref foundNode);

            if (foundNode != null)
            {
                foundNode.Expanded = true;
            }
        }

        /// <summary>
        /// Collects the Name of every expanded node of a WinForms TreeView in depth-first order,
        /// descending into collapsed nodes as well.
        /// </summary>
        private static void GetExpandedNodes(StringCollection expandedNodes, TreeNodeCollection TreeNodes)
        {
            foreach (TreeNode treeNode in TreeNodes)
            {
                if (treeNode.IsExpanded)
                    expandedNodes.Add(treeNode.Name);

                if (treeNode.Nodes.Count > 0)
                {
                    GetExpandedNodes(expandedNodes, treeNode.Nodes);
                }
            }
        }

        /// <summary>
        /// Collects the Key of each expanded node in depth-first order but descends only into
        /// expanded nodes, so an expanded node under a collapsed parent is not listed. Keys are
        /// cast to string, so the Key column must hold strings or null.
        /// </summary>
        private static void GetExpandedListNodes(StringCollection expandedNodes, TreeListNodes TreeNodes)
        {
            foreach (TreeListNode treeNode in TreeNodes)
            {
                if (treeNode.Expanded)
                {
                    expandedNodes.Add((string)treeNode.GetValue("Key"));

                    if (treeNode.Nodes.Count > 0)
                    {
                        GetExpandedListNodes(expandedNodes, treeNode.Nodes);
                    }
                }
            }
        }

        public static StringCollection GetExpandedNodes(TreeView treeView)
        {
            StringCollection expandedNodes = new StringCollection();

            GetExpandedNodes(expandedNodes, treeView.Nodes);

            return expandedNodes;
        }

        public static StringCollection GetExpandedListNodes(TreeList treeView)
        {
            StringCollection expandedNodes = new StringCollection();

            GetExpandedListNodes(expandedNodes, treeView.Nodes);

            return expandedNodes;
        }

        /// <summary>
        /// Copies the keys into an array in the same depth-first order; a tree with nothing
        /// expanded yields an empty array.
        /// </summary>
        public static string[] GetExpandedListNodesTab(TreeList treeView)
        {
            StringCollection expandedNodes = DocumentTreeHelper.GetExpandedListNodes(treeView);
            string[] exp = new string[expandedNodes.Count];
            for (int i = 0; i < expandedNodes.Count; i++)
            {
                exp[i] = expandedNodes[i];
            }
            return exp;
        }

        #endregion
    }
}
