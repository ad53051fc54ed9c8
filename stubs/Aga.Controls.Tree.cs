// Stand-in for the Aga.Controls.Tree library (TreeViewAdv and its model), which no package
// registry here serves. It holds only the members the program calls, built on the framework's
// TreeView: the view shows the model's nodes by their Text and is rebuilt from the model whenever
// the model changes (once, at EndUpdate, while an update is running).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace Aga.Controls.Tree
{
    public enum NodePosition { Before, Inside, After }

    public struct DropPosition
    {
        public DropPosition(TreeNodeAdv node, NodePosition position) : this()
        {
            Node = node;
            Position = position;
        }

        public TreeNodeAdv Node { get; private set; }
        public NodePosition Position { get; private set; }
    }

    public class Node
    {
        private string text;
        private Node parent;
        internal TreeModel model;

        public Node() : this(null) { }

        public Node(string text)
        {
            Nodes = new NodeCollection(this);
            Text = text;
        }

        public virtual string Text
        {
            get { return text; }
            set { text = value; OnChanged(); }
        }

        public Collection<Node> Nodes { get; private set; }

        /// <summary>Setting the parent moves the node to the end of the new parent's nodes.</summary>
        public Node Parent
        {
            get { return parent; }
            set
            {
                if (parent == value)
                    return;
                if (parent != null)
                    parent.Nodes.Remove(this);
                if (value != null)
                    value.Nodes.Add(this);
            }
        }

        public Node NextNode
        {
            get
            {
                if (parent == null)
                    return null;
                int index = parent.Nodes.IndexOf(this) + 1;
                return index < parent.Nodes.Count ? parent.Nodes[index] : null;
            }
        }

        internal void OnChanged()
        {
            Node root = this;
            while (root.parent != null)
                root = root.parent;
            if (root.model != null)
                root.model.OnStructureChanged();
        }

        private class NodeCollection : Collection<Node>
        {
            private readonly Node owner;

            public NodeCollection(Node owner) { this.owner = owner; }

            protected override void InsertItem(int index, Node item)
            {
                item.Parent = null;
                base.InsertItem(index, item);
                item.parent = owner;
                owner.OnChanged();
            }

            protected override void RemoveItem(int index)
            {
                this[index].parent = null;
                base.RemoveItem(index);
                owner.OnChanged();
            }

            protected override void ClearItems()
            {
                foreach (Node node in this)
                    node.parent = null;
                base.ClearItems();
                owner.OnChanged();
            }
        }
    }

    public class TreeModel
    {
        public TreeModel()
        {
            Root = new Node();
            Root.model = this;
        }

        public Node Root { get; private set; }

        public Collection<Node> Nodes { get { return Root.Nodes; } }

        internal event EventHandler StructureChanged;

        internal void OnStructureChanged()
        {
            if (StructureChanged != null)
                StructureChanged(this, EventArgs.Empty);
        }
    }

    /// <summary>A shown node; Tag holds the model node it shows.</summary>
    public class TreeNodeAdv : TreeNode
    {
        internal TreeNodeAdv(Node node) : base(node.Text)
        {
            Tag = node;
            foreach (Node child in node.Nodes)
                Nodes.Add(new TreeNodeAdv(child));
        }

        public new TreeNodeAdv Parent { get { return base.Parent as TreeNodeAdv; } }

        public new bool IsExpanded
        {
            get { return base.IsExpanded; }
            set { if (value) Expand(); else Collapse(); }
        }
    }

    public class TreeViewAdv : TreeView
    {
        private TreeModel model;
        private int updateCount;
        private bool changed;

        public TreeViewAdv()
        {
            NodeControls = new Collection<NodeControls.NodeTextBox>();
        }

        /// <summary>
        /// CurrentEditor through LoadOnDemand only hold their values in this stub and change
        /// nothing on screen. In the library, for instance, DragDropMarkColor colours the drop mark
        /// drawn while dragging, and LoadOnDemand makes children load when a node is expanded.
        /// </summary>
        public Control CurrentEditor { get; set; }
        public object CurrentEditorOwner { get; set; }
        public object DefaultToolTipProvider { get; set; }
        public bool DisplayDraggingNodes { get; set; }
        public Color DragDropMarkColor { get; set; }
        public bool LoadOnDemand { get; set; }
        public Collection<NodeControls.NodeTextBox> NodeControls { get; private set; }
        public DropPosition DropPosition { get; private set; }

        public TreeModel Model
        {
            get { return model; }
            set
            {
                if (model != null)
                    model.StructureChanged -= Model_StructureChanged;
                model = value;
                if (model != null)
                    model.StructureChanged += Model_StructureChanged;
                Rebuild();
            }
        }

        public new TreeNodeAdv SelectedNode
        {
            get { return base.SelectedNode as TreeNodeAdv; }
            set { base.SelectedNode = value; }
        }

        public new void BeginUpdate()
        {
            updateCount++;
            base.BeginUpdate();
        }

        public new void EndUpdate()
        {
            if (updateCount > 0 && --updateCount == 0 && changed)
                Rebuild();
            base.EndUpdate();
        }

        public new TreeNodeAdv GetNodeAt(Point point)
        {
            return base.GetNodeAt(point) as TreeNodeAdv;
        }

        public void DoDragDropSelectedNodes(DragDropEffects allowedEffects)
        {
            if (SelectedNode != null)
                DoDragDrop(new DataObject(new TreeNodeAdv[] { SelectedNode }), allowedEffects);
        }

        /// <summary>The dragged node is selected first, as a mouse-down on it selects it.</summary>
        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            SelectedNode = e.Item as TreeNodeAdv;
            base.OnItemDrag(e);
        }

        protected override void OnDragOver(DragEventArgs drgevent)
        {
            SetDropPosition(drgevent);
            base.OnDragOver(drgevent);
        }

        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            SetDropPosition(drgevent);
            base.OnDragDrop(drgevent);
        }

        /// <summary>
        /// The top quarter of a node's row drops before it, the bottom quarter after it, and the
        /// rest inside it.
        /// </summary>
        private void SetDropPosition(DragEventArgs e)
        {
            Point point = PointToClient(new Point(e.X, e.Y));
            TreeNodeAdv node = GetNodeAt(point);
            NodePosition position = NodePosition.Inside;
            if (node != null && point.Y < node.Bounds.Top + node.Bounds.Height / 4)
                position = NodePosition.Before;
            else if (node != null && point.Y >= node.Bounds.Bottom - node.Bounds.Height / 4)
                position = NodePosition.After;
            DropPosition = new DropPosition(node, position);
        }

        private void Model_StructureChanged(object sender, EventArgs e)
        {
            // Any change, even to one node's Text, rebuilds the whole view here, which drops the
            // selection. The library's model instead raises separate NodesChanged, NodesInserted,
            // NodesRemoved and StructureChanged events.
            changed = true;
            if (updateCount == 0)
                Rebuild();
        }

        /// <summary>Shows the model again, keeping expanded the nodes that were expanded.</summary>
        private void Rebuild()
        {
            changed = false;
            HashSet<object> expanded = new HashSet<object>();
            CollectExpanded(Nodes, expanded);
            Nodes.Clear();
            if (model == null)
                return;
            foreach (Node node in model.Nodes)
                Nodes.Add(new TreeNodeAdv(node));
            Expand(Nodes, expanded);
        }

        private static void CollectExpanded(TreeNodeCollection nodes, HashSet<object> expanded)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.IsExpanded)
                    expanded.Add(node.Tag);
                CollectExpanded(node.Nodes, expanded);
            }
        }

        private static void Expand(TreeNodeCollection nodes, HashSet<object> expanded)
        {
            foreach (TreeNode node in nodes)
            {
                if (expanded.Contains(node.Tag))
                    node.Expand();
                Expand(node.Nodes, expanded);
            }
        }
    }
}

namespace Aga.Controls.Tree.NodeControls
{
    /// <summary>Names the node property a column shows; the stand-in always shows Node.Text.</summary>
    public class NodeTextBox
    {
        public string DataPropertyName { get; set; }
        /// <summary>
        /// These three are only stored here; in the library they switch on keyboard search, set the
        /// text's left indent and place the control in a column.
        /// </summary>
        public bool IncrementalSearchEnabled { get; set; }
        public int LeftMargin { get; set; }
        public object ParentColumn { get; set; }
    }
}
