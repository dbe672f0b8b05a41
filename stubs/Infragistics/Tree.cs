// Stand-in for Infragistics.Win.UltraWinTree: a TreeView whose nodes carry keys, data keys and check states.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinTree
{
    public enum NodeStyle { Default, Standard, CheckBox, CheckBoxTriState, OptionButton }
    public enum SortType { Default, None, Ascending, Descending }
    public enum UltraTreeAction { ExpandAll, CollapseAll }
    public enum ViewStyle { Default, Standard, Grid, OutlookExpress, FreeForm }

    public class UltraTreeOverride
    {
        private NodeStyle nodeStyle;
        internal UltraTree Tree;

        public SortType Sort { get; set; }
        public DefaultableBoolean ReserveCheckBoxSpace { get; set; }
        public NodeStyle NodeStyle
        {
            get { return nodeStyle; }
            set
            {
                nodeStyle = value;
                // Any style other than Default or Standard turns on check boxes for the whole
                // tree, whichever tree, collection or node the override belongs to. In
                // Infragistics a node style set through an override shows check boxes only on the
                // nodes that the override covers.
                if (Tree != null && value != NodeStyle.Default && value != NodeStyle.Standard) Tree.CheckBoxes = true;
            }
        }
    }

    public class ImagesCollection : IEnumerable<Image>
    {
        private readonly List<Image> images = new List<Image>();
        public int Count { get { return images.Count; } }
        public Image this[int index] { get { return images[index]; } }
        public void Add(Image image) { images.Add(image); }
        public void RemoveAt(int index) { images.RemoveAt(index); }
        public IEnumerator<Image> GetEnumerator() { return images.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return images.GetEnumerator(); }
    }

    // The nodes under a tree or a node, looked up by key.
    public class TreeNodesCollection : IEnumerable<UltraTreeNode>
    {
        private readonly TreeNodeCollection nodes;
        private readonly UltraTreeOverride overrideSettings = new UltraTreeOverride();

        internal TreeNodesCollection(TreeNodeCollection nodes, UltraTree tree)
        {
            this.nodes = nodes;
            overrideSettings.Tree = tree;
        }

        internal void SetTree(UltraTree tree) { overrideSettings.Tree = tree; }

        public int Count { get { return nodes.Count; } }
        public UltraTreeOverride Override { get { return overrideSettings; } }
        public UltraTreeNode this[int index] { get { return (UltraTreeNode)nodes[index]; } }
        public UltraTreeNode this[string key]
        {
            get
            {
                int index = IndexOf(key);
                if (index < 0) throw new KeyNotFoundException("No node with key '" + key + "'.");
                return (UltraTreeNode)nodes[index];
            }
        }

        public int IndexOf(string key) { return nodes.IndexOfKey(key); }
        public bool Exists(string key) { return nodes.IndexOfKey(key) >= 0; }
        public UltraTreeNode Add(string key) { return Insert(nodes.Count, key, key); }
        public UltraTreeNode Add(string key, string text) { return Insert(nodes.Count, key, text); }
        public UltraTreeNode Insert(int index, string key) { return Insert(index, key, key); }

        public UltraTreeNode Insert(int index, string key, string text)
        {
            UltraTreeNode node = new UltraTreeNode(key, text);
            nodes.Insert(index, node);
            return node;
        }

        public void Remove(UltraTreeNode node) { nodes.Remove(node); }
        public void Clear() { nodes.Clear(); }
        public IEnumerator<UltraTreeNode> GetEnumerator() { return nodes.Cast<UltraTreeNode>().ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class UltraTreeNode : TreeNode
    {
        private TreeNodesCollection nodes;
        private readonly UltraTreeOverride overrideSettings = new UltraTreeOverride();
        private readonly ImagesCollection leftImages = new ImagesCollection();

        public UltraTreeNode() : this("", "") { }
        public UltraTreeNode(string key, string text) : base(text)
        {
            Name = key;
        }

        public string Key { get { return Name; } }
        public object DataKey { get; set; }
        public ImagesCollection LeftImages { get { return leftImages; } }
        public UltraTreeOverride Override { get { overrideSettings.Tree = TreeView as UltraTree; return overrideSettings; } }
        public new UltraTreeNode Parent { get { return base.Parent as UltraTreeNode; } }
        public bool HasNodes { get { return base.Nodes.Count > 0; } }
        public bool HasExpansionIndicator { get { return base.Nodes.Count > 0; } }
        public bool IsRootLevelNode { get { return base.Parent == null; } }
        /// <summary>
        /// Only Checked and Unchecked are kept here, so setting Indeterminate reads back as
        /// Unchecked. Infragistics keeps the Indeterminate state, for example on CheckBoxTriState
        /// nodes.
        /// </summary>
        public CheckState CheckedState { get { return Checked ? CheckState.Checked : CheckState.Unchecked; } set { Checked = value == CheckState.Checked; } }

        public new TreeNodesCollection Nodes
        {
            get
            {
                if (nodes == null) nodes = new TreeNodesCollection(base.Nodes, TreeView as UltraTree);
                else nodes.SetTree(TreeView as UltraTree);
                return nodes;
            }
        }

        public bool Expanded
        {
            get { return IsExpanded; }
            set { if (value) Expand(); else Collapse(); }
        }

        public bool Selected
        {
            get { return TreeView != null && TreeView.SelectedNode == this; }
            set
            {
                if (TreeView == null) return;
                if (value) TreeView.SelectedNode = this;
                else if (TreeView.SelectedNode == this) TreeView.SelectedNode = null;
            }
        }

        // Texts from the root down, joined by the tree's PathSeparator.
        public new string FullPath
        {
            get
            {
                string separator = TreeView != null ? TreeView.PathSeparator : "\\";
                return Parent == null ? Text : Parent.FullPath + separator + Text;
            }
        }

        // The style that applies to this node: its parent's override, else the collection's or the tree's.
        internal NodeStyle EffectiveStyle
        {
            get
            {
                if (Parent != null && Parent.overrideSettings.NodeStyle != NodeStyle.Default) return Parent.overrideSettings.NodeStyle;
                UltraTree tree = TreeView as UltraTree;
                if (tree == null) return NodeStyle.Default;
                TreeNodesCollection siblings = Parent != null ? Parent.Nodes : tree.Nodes;
                return siblings.Override.NodeStyle != NodeStyle.Default ? siblings.Override.NodeStyle : tree.Override.NodeStyle;
            }
        }
    }

    public class SelectedNodesCollection : IEnumerable<UltraTreeNode>
    {
        private readonly List<UltraTreeNode> nodes = new List<UltraTreeNode>();

        internal SelectedNodesCollection(UltraTreeNode node)
        {
            if (node != null) nodes.Add(node);
        }

        public int Count { get { return nodes.Count; } }
        public UltraTreeNode this[int index] { get { return nodes[index]; } }
        public IEnumerator<UltraTreeNode> GetEnumerator() { return nodes.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return nodes.GetEnumerator(); }
    }

    public class UltraTreeNodeColumnLayoutInfo
    {
        public int OriginX { get; set; }
        public int OriginY { get; set; }
        public int SpanX { get; set; }
        public int SpanY { get; set; }
    }

    public class UltraTreeNodeColumn
    {
        private readonly UltraTreeNodeColumnLayoutInfo layoutInfo = new UltraTreeNodeColumnLayoutInfo();
        public string Key { get; set; }
        public UltraTreeNodeColumnLayoutInfo LayoutInfo { get { return layoutInfo; } }
        public SortType SortType { get; set; }
    }

    public class UltraTreeNodeColumnsCollection : IEnumerable<UltraTreeNodeColumn>
    {
        private readonly List<UltraTreeNodeColumn> columns = new List<UltraTreeNodeColumn>();
        public int Count { get { return columns.Count; } }
        public void Add(UltraTreeNodeColumn column) { columns.Add(column); }
        public IEnumerator<UltraTreeNodeColumn> GetEnumerator() { return columns.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return columns.GetEnumerator(); }
    }

    public class UltraTreeColumnSet
    {
        private readonly UltraTreeNodeColumnsCollection columns = new UltraTreeNodeColumnsCollection();
        public GridBagLayoutAllowMoving AllowColMoving { get; set; }
        public UltraTreeNodeColumnsCollection Columns { get { return columns; } }
    }

    public class UltraTreeColumnSettings
    {
        public UltraTreeColumnSet RootColumnSet { get; set; }
    }

    public class SelectEventArgs : EventArgs
    {
        public SelectEventArgs(SelectedNodesCollection newSelections) { NewSelections = newSelections; }
        public SelectedNodesCollection NewSelections { get; private set; }
    }

    public class BeforeSelectEventArgs : CancelEventArgs
    {
        public BeforeSelectEventArgs(SelectedNodesCollection newSelections) { NewSelections = newSelections; }
        public SelectedNodesCollection NewSelections { get; private set; }
    }

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(UltraTreeNode treeNode) { TreeNode = treeNode; }
        public UltraTreeNode TreeNode { get; private set; }
    }

    public delegate void AfterNodeSelectEventHandler(object sender, SelectEventArgs e);
    public delegate void BeforeNodeSelectEventHandler(object sender, BeforeSelectEventArgs e);
    public delegate void AfterNodeChangedEventHandler(object sender, NodeEventArgs e);

    public class UltraTree : TreeView, ISupportInitialize
    {
        private readonly TreeNodesCollection nodes;
        private readonly UltraTreeOverride overrideSettings = new UltraTreeOverride();
        private readonly UltraTreeColumnSettings columnSettings = new UltraTreeColumnSettings();
        private bool checking;

        public UltraTree()
        {
            nodes = new TreeNodesCollection(base.Nodes, this);
            overrideSettings.Tree = this;
        }

        public new TreeNodesCollection Nodes { get { return nodes; } }
        public UltraTreeOverride Override { get { return overrideSettings; } }
        public UltraTreeColumnSettings ColumnSettings { get { return columnSettings; } }
        public Color ExpansionIndicatorColor { get; set; }
        public ViewStyle ViewStyle { get; set; }
        /// <summary>
        /// Always holds at most the one node that TreeView.SelectedNode gives. The Infragistics
        /// tree can report several selected nodes.
        /// </summary>
        public SelectedNodesCollection SelectedNodes { get { return new SelectedNodesCollection(SelectedNode as UltraTreeNode); } }

        public new event AfterNodeSelectEventHandler AfterSelect;
        public new event BeforeNodeSelectEventHandler BeforeSelect;
        public new event AfterNodeChangedEventHandler AfterCheck;

        public void BeginInit() { }
        public void EndInit() { }

        public UltraTreeNode GetNodeByKey(string key)
        {
            TreeNode[] found = base.Nodes.Find(key, true);
            return found.Length > 0 ? (UltraTreeNode)found[0] : null;
        }

        public void PerformAction(UltraTreeAction action, bool shift, bool control)
        {
            if (action == UltraTreeAction.ExpandAll) ExpandAll();
            else CollapseAll();
        }

        // Sorts by text when any ascending sort is set on the tree or a node collection.
        public void RefreshSort()
        {
            // Only Ascending starts a sort, and then the whole tree is sorted by text; Descending
            // and column sort types are never acted on. Infragistics sorts descending when
            // Descending is set.
            if (overrideSettings.Sort == SortType.Ascending || nodes.Override.Sort == SortType.Ascending || nodes.Any(n => n.Nodes.Override.Sort == SortType.Ascending || n.Override.Sort == SortType.Ascending))
            {
                Sort();
            }
        }

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            base.OnBeforeSelect(e);
            BeforeSelectEventArgs args = new BeforeSelectEventArgs(new SelectedNodesCollection(e.Node as UltraTreeNode));
            if (BeforeSelect != null) BeforeSelect(this, args);
            e.Cancel = args.Cancel;
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            if (AfterSelect != null) AfterSelect(this, new SelectEventArgs(new SelectedNodesCollection(e.Node as UltraTreeNode)));
        }

        // Checking a node whose style is OptionButton unchecks its siblings.
        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);
            UltraTreeNode node = e.Node as UltraTreeNode;
            if (node == null || checking) return;
            if (node.Checked && node.EffectiveStyle == NodeStyle.OptionButton)
            {
                checking = true;
                try
                {
                    TreeNodeCollection siblings = node.Parent != null ? ((TreeNode)node.Parent).Nodes : base.Nodes;
                    foreach (TreeNode sibling in siblings)
                    {
                        if (sibling != node && sibling.Checked) sibling.Checked = false;
                    }
                }
                finally
                {
                    checking = false;
                }
            }
            if (AfterCheck != null) AfterCheck(this, new NodeEventArgs(node));
        }
    }
}
