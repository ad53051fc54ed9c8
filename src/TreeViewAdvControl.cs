/*
 * Shows a parsed groupformations file as a tree, and lets the user rearrange its nodes by drag and
 * drop. RefreshTree empties the TreeModel that the constructor created and adds one root node
 * named after the file. Each formation goes under that root with leaf nodes for its fields, a
 * faction list and a block subtree, which the private Add* helpers build through the two scratch
 * string fields. The drag handlers move only the Node objects inside the TreeModel: DragOver
 * rejects a drop that would put a node under itself, and DragDrop reparents or reinserts the
 * nodes. The right-button mouse handlers select the clicked node so the context menu set in the
 * designer acts on it.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Aga.Controls.Tree;

namespace ETW_Formations_Extractor
{
    public partial class TreeViewAdvControl : UserControl
    {
        /// <summary>
        /// Scratch label and value strings shared by every Add* helper. Each helper assigns both
        /// before it reads either, so nothing carries over from one call to the next.
        /// </summary>
        private string formationItem;
        private string formationValue;
        /// <summary>
        /// One TreeModel lives for the life of the control; RefreshTree clears and refills it
        /// rather than replacing it.
        /// </summary>
        private TreeModel model;

        public TreeViewAdvControl()
        {
            // This must run first: it creates formationTreeView, and the designer leaves its Model
            // null until the next line attaches the shared model.
            InitializeComponent();
            model = new TreeModel();
            formationTreeView.Model = model;
        }

        /// <summary>
        /// Rebuilds the whole tree from the given data. Any earlier nodes, including ones the user
        /// moved by dragging, are discarded.
        /// </summary>
        public void RefreshTree(Groupformations groupformations, FormationsList formations)
        {
            // Suspends repainting while many nodes are added; the matching EndUpdate at the end of
            // the method repaints once.
            formationTreeView.BeginUpdate();
            model.Nodes.Clear();
            // The root has to exist before the loop, because AddFormation attaches every formation
            // to model.Root.Nodes[0], which is this node.
            AddRoot(groupformations);

            foreach (Formation formation in formations)
            {
                // Each helper below takes formationNode as parent, so its fields appear as
                // children in call order: priority, type, the three unit counts, factions, then
                // blocks.
                var formationNode = AddFormation(formation);

                AddFormationPriority(formationNode, formation);
                AddFormationType(formationNode, formation);
                AddCountArtillery(formationNode, formation);
                AddCountCavalry(formationNode, formation);
                AddCountInfantry(formationNode, formation);
                // The count node is always shown, even when it reads 0; individual faction nodes
                // are hung under it only when the count is nonzero.
                var allowedFactionsCountNode = AddAllowedFactionsCount(formationNode, formation);
                if (formation.AllowedFactionsCount != 0)
                    AddAllowedFactions(allowedFactionsCountNode, formation);

                // Each block is nested under the blocks count node, and AddFormationBlocksList
                // adds no guard for an empty list.
                var formationBlocksCountNode = AddFormationBlocksCount(formationNode, formation);
                AddFormationBlocksList(formationBlocksCountNode, formation);
            }

            // Reassigns the same model object the constructor already attached.
            formationTreeView.Model = model;
            // Opens every level, so the whole formation file is visible after each refresh.
            formationTreeView.ExpandAll();
            formationTreeView.EndUpdate();
        }

        /// <summary>
        /// The node text is only the file name, for example "groupformations.bin" for a path ending
        /// in that name; the full path is kept in formationItem but is not put on any node.
        /// </summary>
        Node AddRoot(Groupformations groupformations)
        {
            Node rootNode = new MyTextNode(Path.GetFileName(groupformations.Filepath));
            model.Root.Nodes.Add(rootNode);
            formationItem = "Bin Filepath: " + groupformations.Filepath;
            return rootNode;
        }

        /// <summary>
        /// The formation node shows the bare name without its label, so the tree reads as a list of
        /// names under the file node.
        /// </summary>
        Node AddFormation(Formation formation)
        {
            formationItem = "Formation Name: ";
            formationValue = formation.FormationName;
            Node formationNode = new MyTextNode(formationValue);
            // Index 0 is the root that AddRoot added in the same RefreshTree call; calling this
            // without it would fail on an empty Nodes list.
            model.Root.Nodes[0].Nodes.Add(formationNode);
            return formationNode;
        }

        /// <summary>
        /// Formation-level helpers put a space between label and value: a priority of 5 becomes
        /// "Formation Priority: 5".
        /// </summary>
        Node AddFormationPriority(Node parent, Formation formation)
        {
            formationItem = "Formation Priority:";
            formationValue = " ";
            formationValue = formationValue + formation.FormationPriority;
            Node formationPriorityNode = new MyTextNode(formationItem + formationValue);
            parent.Nodes.Add(formationPriorityNode);
            return formationPriorityNode;
        }

        Node AddFormationType(Node parent, Formation formation)
        {
            formationItem = "Formation Type:";
            formationValue = " ";
            formationValue = formationValue + formation.FormationType;
            Node formationTypeNode = new MyTextNode(formationItem + formationValue);
            parent.Nodes.Add(formationTypeNode);
            return formationTypeNode;
        }

        Node AddCountArtillery(Node parent, Formation formation)
        {
            formationItem = "CountArtillery:";
            formationValue = " ";
            formationValue = formationValue + formation.CountArtillery;
            Node countArtilleryNode = new MyTextNode(formationItem + formationValue);
            parent.Nodes.Add(countArtilleryNode);
            return countArtilleryNode;
        }

        Node AddCountCavalry(Node parent, Formation formation)
        {
            formationItem = "Count Cavalry:";
            formationValue = " ";
            formationValue = formationValue + formation.CountCavalry;
            Node countCavalryNode = new MyTextNode(formationItem + formationValue);
            parent.Nodes.Add(countCavalryNode);
            return countCavalryNode;
        }

        Node AddCountInfantry(Node parent, Formation formation)
        {
            formationItem = "Count Infantry:";
            formationValue = " ";
            formationValue = formationValue + formation.CountInfantry;
            Node countInfantryNode = new MyTextNode(formationItem + formationValue);
            parent.Nodes.Add(countInfantryNode);
            return countInfantryNode;
        }

        /// <summary>
        /// Returns the count node so the caller can attach the faction entries beneath it.
        /// </summary>
        Node AddAllowedFactionsCount(Node parent, Formation formation)
        {
            formationItem = "Allowed Factions Count:";
            formationValue = " ";
            formationValue = formationValue + formation.AllowedFactionsCount;
            Node allowedfactionscountNode = new MyTextNode(formationItem + formationValue);
            parent.Nodes.Add(allowedfactionscountNode);
            return allowedfactionscountNode;
        }

        /// <summary>
        /// One child per entry in formation.AllowedFactions, in enumeration order, all under the
        /// count node.
        /// </summary>
        void AddAllowedFactions(Node parent, Formation formation)
        {
            AllowedFactions allowedFactions = formation.AllowedFactions;
            foreach (AllowedFaction af in allowedFactions)
            {
                AddAllowedFaction(parent, formation, af);
            }
        }

        /// <summary>
        /// The node text is whatever the AllowedFaction converts to as a string, with no label in
        /// front.
        /// </summary>
        Node AddAllowedFaction(Node parent, Formation formation, AllowedFaction af)
        {
            formationItem = "Allowed Faction:";
            formationValue = "";
            formationValue = formationValue + af;
            Node allowedFactionNode = new MyTextNode(formationValue);
            parent.Nodes.Add(allowedFactionNode);
            return allowedFactionNode;
        }

        /// <summary>
        /// Returns the count node, which becomes the parent of every block node.
        /// </summary>
        Node AddFormationBlocksCount(Node parent, Formation formation)
        {
            formationItem = "Blocks Count:";
            formationValue = " ";
            formationValue = formationValue + formation.FormationBlocksCount;
            Node formationBlocksCountNode = new MyTextNode(formationItem + formationValue);
            parent.Nodes.Add(formationBlocksCountNode);
            return formationBlocksCountNode;
        }

        /// <summary>
        /// Builds one subtree per block. Every block gets a number node with a type node under it.
        /// A block of type 3 also gets a node listing the block numbers it contains. The detailed
        /// fields follow only when UnknownInt2sCount is 0. A type-3 block with a zero count
        /// therefore shows both parts, while a block of another type with a nonzero count shows
        /// only its number and type.
        /// </summary>
        void AddFormationBlocksList(Node parent, Formation formation)
        {
            FormationBlocks formationBlocks = formation.FormationBlocksList;

            foreach (FormationBlock fb in formationBlocks)
            {
                Node formationBlockNode = AddBlock(parent, formation, fb);
                AddBlockType(formationBlockNode, formation, fb);

                // Type 3 blocks list the block numbers stored in fb.UnknownInt2s under a count
                // node.
                if (fb.BlockType == 3)
                {
                    var virtualBlockCount = AddVirtualBlock(formationBlockNode, formation, fb);
                    AddVirtualBlockList(virtualBlockCount, formation, fb);
                }

                // Blocks with any entries in UnknownInt2s get none of the position, spacing or
                // allowed-unit nodes.
                if (fb.UnknownInt2sCount == 0)
                {
                    AddBlockPriority(formationBlockNode, formation, fb);
                    // Block number 0 gets no "Block Relative To" node; every other block shows
                    // one.
                    if (fb.BlockNumber != 0)
                    {
                        AddBlockRelativeTo(formationBlockNode, formation, fb);
                    }
                    AddUnknownInt4b(formationBlockNode, formation, fb);
                    AddInterunitSpacing(formationBlockNode, formation, fb);
                    AddUnknownFloat6(formationBlockNode, formation, fb);
                    AddXPosition(formationBlockNode, formation, fb);
                    AddYPosition(formationBlockNode, formation, fb);
                    AddUnknownFloat9(formationBlockNode, formation, fb);
                    AddUnknownBoolean10(formationBlockNode, formation, fb);
                    // The count node returned here becomes the parent of the individual
                    // allowed-unit nodes.
                    var allowedUnitsCount = AddAllowedUnitsCount(formationBlockNode, formation, fb);

                    AddAllowedUnits(allowedUnitsCount, formation, fb);
                }
            }
        }

        /// <summary>
        /// Block-level helpers concatenate with an empty string, so there is no space after the
        /// colon: block number 2 shows as "Block Number:2".
        /// </summary>
        Node AddBlock(Node parent, Formation formation, FormationBlock fb)
        {
            formationItem = "Block Number:";
            formationValue = "";
            formationValue = formationValue + fb.BlockNumber;
            Node formationBlockNode = new MyTextNode(formationItem + formationValue);
            parent.Nodes.Add(formationBlockNode);
            return formationBlockNode;
        }

        Node AddBlockType(Node parent, Formation formation, FormationBlock fb)
        {
            formationItem = "Block Type:";
            formationValue = "";
            formationValue = formationValue + fb.BlockType;
            Node formationBlockTypeNode = new MyTextNode(formationItem + formationValue);
            parent.Nodes.Add(formationBlockTypeNode);
            return formationBlockTypeNode;
        }

        /// <summary>
        /// The value shown is UnknownInt2sCount, the same count that decides in
        /// AddFormationBlocksList whether the detailed fields appear.
        /// </summary>
        Node AddVirtualBlock(Node parent, Formation formation, FormationBlock fb)
        {
            formationItem = "Blocks in Virtual Block:";
            formationValue = "";
            formationValue = formationValue + fb.UnknownInt2sCount;
            Node virtualBlockNode = new MyTextNode(formationItem + formationValue);
            parent.Nodes.Add(virtualBlockNode);
            return virtualBlockNode;
        }

        /// <summary>
        /// One "Included Block Number:" child per entry in fb.UnknownInt2s, under the virtual block
        /// count node.
        /// </summary>
        void AddVirtualBlockList(Node parent, Formation formation, FormationBlock fb)
        {
            UnknownInt2s includedBlocks = fb.UnknownInt2s;
            foreach (UnknownInt2 ui2 in includedBlocks)
            {
                AddUnknownInt2(parent, formation, fb, ui2);
            }
        }

        /// <summary>
        /// The number shown is the string form of the UnknownInt2 entry itself.
        /// </summary>
        Node AddUnknownInt2(Node parent, Formation formation, FormationBlock fb, UnknownInt2 ui2)
        {
            formationItem = "Included Block Number:";
            formationValue = "";
            formationValue = formationValue + ui2;
            Node includedBlockNode = new MyTextNode(formationItem + formationValue);
            parent.Nodes.Add(includedBlockNode);
            return includedBlockNode;
        }

        /// <summary>
        /// This and the helpers down to AddAllowedUnitsCount share one pattern: set the label,
        /// convert the field to a string by concatenation, and add one leaf under the block node.
        /// </summary>
        Node AddBlockPriority(Node parent, Formation formation, FormationBlock fb)
        {
            formationItem = "Block Priority:";
            formationValue = "";
            formationValue = formationValue + fb.BlockPriority;
            Node blockPriorityNode = new MyTextNode(formationItem + formationValue);
            parent.Nodes.Add(blockPriorityNode);
            return blockPriorityNode;
        }

        Node AddBlockRelativeTo(Node parent, Formation formation, FormationBlock fb)
        {
            formationItem = "Block Relative To:";
            formationValue = "";
            formationValue = formationValue + fb.BlockRelativeTo;
            Node blockRelativeToNode = new MyTextNode(formationItem + formationValue);
            parent.Nodes.Add(blockRelativeToNode);
            return blockRelativeToNode;
        }

        Node AddUnknownInt4b(Node parent, Formation formation, FormationBlock fb)
        {
            formationItem = "UnknownInt4b:";
            formationValue = "";
            formationValue = formationValue + fb.UnknownInt4b;
            Node unknownInt4bNode = new MyTextNode(formationItem + formationValue);
            parent.Nodes.Add(unknownInt4bNode);
            return unknownInt4bNode;
        }

        Node AddInterunitSpacing(Node parent, Formation formation, FormationBlock fb)
        {
            formationItem = "Interunit Spacing:";
            formationValue = "";
            formationValue = formationValue + fb.InterunitSpacing;
            Node interUnitSpacingNode = new MyTextNode(formationItem + formationValue);
            parent.Nodes.Add(interUnitSpacingNode);
            return interUnitSpacingNode;
        }

        Node AddUnknownFloat6(Node parent, Formation formation, FormationBlock fb)
        {
            formationItem = "UnknownFloat6:";
            formationValue = "";
            formationValue = formationValue + fb.UnknownFloat6;
            Node unknownFloat6Node = new MyTextNode(formationItem + formationValue);
            parent.Nodes.Add(unknownFloat6Node);
            return unknownFloat6Node;
        }

        Node AddXPosition(Node parent, Formation formation, FormationBlock fb)
        {
            formationItem = "X Position:";
            formationValue = "";
            formationValue = formationValue + fb.XPosition;
            Node xPositionNode = new MyTextNode(formationItem + formationValue);
            parent.Nodes.Add(xPositionNode);
            return xPositionNode;
        }

        Node AddYPosition(Node parent, Formation formation, FormationBlock fb)
        {
            formationItem = "Y Position:";
            formationValue = "";
            formationValue = formationValue + fb.YPosition;
            Node yPositionNode = new MyTextNode(formationItem + formationValue);
            parent.Nodes.Add(yPositionNode);
            return yPositionNode;
        }

        Node AddUnknownFloat9(Node parent, Formation formation, FormationBlock fb)
        {
            formationItem = "UnknownFloat9:";
            formationValue = "";
            formationValue = formationValue + fb.UnknownFloat9;
            Node unknownFloat9Node = new MyTextNode(formationItem + formationValue);
            parent.Nodes.Add(unknownFloat9Node);
            return unknownFloat9Node;
        }

        Node AddUnknownBoolean10(Node parent, Formation formation, FormationBlock fb)
        {
            formationItem = "Unknown 10 Number:";
            formationValue = "";
            formationValue = formationValue + fb.UnknownBoolean10;
            Node unknownBoolean10Node = new MyTextNode(formationItem + formationValue);
            parent.Nodes.Add(unknownBoolean10Node);
            return unknownBoolean10Node;
        }

        Node AddAllowedUnitsCount(Node parent, Formation formation, FormationBlock fb)
        {
            formationItem = "Allowed Units Count:";
            formationValue = "";
            formationValue = formationValue + fb.AllowedUnitsCount;
            Node allowedUnitsCountNode = new MyTextNode(formationItem + formationValue);
            parent.Nodes.Add(allowedUnitsCountNode);
            return allowedUnitsCountNode;
        }

        /// <summary>
        /// Adds one child per AllowedUnit under the allowed units count node, in enumeration order.
        /// </summary>
        void AddAllowedUnits(Node parent, Formation formation, FormationBlock fb)
        {
            AllowedUnits allowedUnits = fb.AllowedUnits;
            foreach (AllowedUnit au in allowedUnits)
            {
                AddAllowedUnit(parent, formation, fb, au);
            }
        }

        /// <summary>
        /// Maps the numeric unit class to its display name; the trailing tabs pad names of
        /// different lengths so the ":    priority" suffix lines up in a column. IDs 45 and
        /// anything above 46 have no branch, so their name is blank.
        /// </summary>
        Node AddAllowedUnit(Node parent, Formation formation, FormationBlock fb, AllowedUnit au)
        {
            // The "Allowed Unit:" label is not written into the node; only the class name and
            // priority appear.
            formationItem = "Allowed Unit:";
            formationValue = "";
            // These are separate if statements, not else-if, so every comparison runs; at most one
            // can match because the IDs are distinct.
            if (au.UnitClassID == 0) { formationValue = "artillery_fixed\t\t"; }
            if (au.UnitClassID == 1) { formationValue = "artillery_foot\t\t"; }
            if (au.UnitClassID == 2) { formationValue = "artillery_horse\t\t"; }
            if (au.UnitClassID == 3) { formationValue = "cavalry_camels\t\t"; }
            if (au.UnitClassID == 4) { formationValue = "cavalry_heavy\t\t"; }
            if (au.UnitClassID == 5) { formationValue = "cavalry_irregular\t"; }
            if (au.UnitClassID == 6) { formationValue = "cavalry_lancers\t\t"; }
            if (au.UnitClassID == 7) { formationValue = "cavalry_light\t\t"; }
            if (au.UnitClassID == 8) { formationValue = "cavalry_missile\t\t"; }
            if (au.UnitClassID == 9) { formationValue = "cavalry_standard\t"; }
            if (au.UnitClassID == 10) { formationValue = "dragoons\t\t"; }
            if (au.UnitClassID == 11) { formationValue = "elephants\t\t"; }
            if (au.UnitClassID == 12) { formationValue = "general\t\t\t"; }
            if (au.UnitClassID == 13) { formationValue = "infantry_berserker\t"; }
            if (au.UnitClassID == 14) { formationValue = "infantry_elite\t\t"; }
            if (au.UnitClassID == 15) { formationValue = "infantry_grenadiers\t"; }
            if (au.UnitClassID == 16) { formationValue = "infantry_irregulars\t"; }
            if (au.UnitClassID == 17) { formationValue = "infantry_light\t\t"; }
            if (au.UnitClassID == 18) { formationValue = "infantry_line\t\t"; }
            if (au.UnitClassID == 19) { formationValue = "infantry_melee\t\t"; }
            if (au.UnitClassID == 20) { formationValue = "infantry_militia\t"; }
            if (au.UnitClassID == 21) { formationValue = "infantry_mob\t\t"; }
            if (au.UnitClassID == 22) { formationValue = "infantry_skirmishers\t"; }
            if (au.UnitClassID == 23) { formationValue = "naval_admiral\t\t"; }
            if (au.UnitClassID == 24) { formationValue = "naval_bomb_ketch\t"; }
            if (au.UnitClassID == 25) { formationValue = "naval_brig\t\t"; }
            if (au.UnitClassID == 26) { formationValue = "naval_dhow\t\t"; }
            if (au.UnitClassID == 27) { formationValue = "naval_fifth_rate\t"; }
            if (au.UnitClassID == 28) { formationValue = "naval_first_rate\t"; }
            if (au.UnitClassID == 29) { formationValue = "naval_fourth_rate\t"; }
            if (au.UnitClassID == 30) { formationValue = "naval_galleon\t\t"; }
            if (au.UnitClassID == 31) { formationValue = "naval_heavy_galley\t"; }
            if (au.UnitClassID == 32) { formationValue = "naval_indiaman\t\t"; }
            if (au.UnitClassID == 33) { formationValue = "naval_light_galley\t"; }
            if (au.UnitClassID == 34) { formationValue = "naval_lugger\t\t"; }
            if (au.UnitClassID == 35) { formationValue = "naval_medium_galley\t"; }
            if (au.UnitClassID == 36) { formationValue = "naval_over_first_rate\t"; }
            if (au.UnitClassID == 37) { formationValue = "naval_razee\t\t"; }
            if (au.UnitClassID == 38) { formationValue = "naval_rocket_ship\t"; }
            if (au.UnitClassID == 39) { formationValue = "naval_second_rate\t"; }
            if (au.UnitClassID == 40) { formationValue = "naval_sixth_rate\t"; }
            if (au.UnitClassID == 41) { formationValue = "naval_sloop\t\t"; }
            if (au.UnitClassID == 42) { formationValue = "naval_steam_ship\t"; }
            if (au.UnitClassID == 43) { formationValue = "naval_third_rate\t"; }
            if (au.UnitClassID == 44) { formationValue = "naval_xebec\t\t"; }
            if (au.UnitClassID == 46) { formationValue = "any\t\t\t"; }

            // Example: UnitClassID 18 with priority 2 gives "infantry_line", two tabs, then ":
            // 2".
            Node allowedUnitNode = new MyTextNode(formationValue + ":    " + au.UnitPriority);
            parent.Nodes.Add(allowedUnitNode);
            return allowedUnitNode;
        }

        /// <summary>
        /// Starts a move drag of all selected nodes; the data object carries them as a
        /// TreeNodeAdv[], which is the format DragOver and DragDrop check for.
        /// </summary>
        private void formationTreeView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            formationTreeView.DoDragDropSelectedNodes(DragDropEffects.Move);
        }

        /// <summary>
        /// Sets the drop effect that the cursor shows and that decides whether DragDrop fires. Data
        /// of any other type, or a position with no target node, leaves the effect untouched here.
        /// </summary>
        private void formationTreeView_DragOver(object sender, DragEventArgs e)
        {

            // DropPosition reflects where the cursor is over the tree at this moment; a null Node
            // means no node is under the cursor.
            if (e.Data.GetDataPresent(typeof(TreeNodeAdv[])) && formationTreeView.DropPosition.Node != null)
            {
                TreeNodeAdv[] nodes = e.Data.GetData(typeof(TreeNodeAdv[])) as TreeNodeAdv[];

                TreeNodeAdv parentNode = formationTreeView.DropPosition.Node;
                // For Before or After the dragged nodes would become siblings of the target, so
                // the ancestor check starts from the target's parent instead of the target itself.
                if (formationTreeView.DropPosition.Position != NodePosition.Inside)
                    parentNode = parentNode.Parent;

                // One dragged node that would land inside its own subtree rejects the whole drop.
                foreach (TreeNodeAdv node in nodes)
                {
                    if (!CheckNodeParent(parentNode, node))
                    {
                        e.Effect = DragDropEffects.None;
                        return;
                    }
                }
                // Accepts with whatever effect the source offered; ItemDrag offers only Move.
                e.Effect = e.AllowedEffect;
            }
        }

        /// <summary>
        /// Returns false when node is parent itself or any ancestor of it. Example: dropping
        /// formation F inside its own "Block Type:" node walks Block Type, then Block Number, then
        /// Blocks Count, then F, finds F and returns false.
        /// </summary>
        private bool CheckNodeParent(TreeNodeAdv parent, TreeNodeAdv node)
        {
            // Walks up until the top of the tree, where Parent is null; a null start returns true
            // at once.
            while (parent != null)
            {
                if (node == parent)
                    return false;
                else
                    parent = parent.Parent;
            }
            return true;
        }

        /// <summary>
        /// Applies the move to the underlying Node objects; the view redraws from the model after
        /// EndUpdate.
        /// </summary>
        private void formationTreeView_DragDrop(object sender, DragEventArgs e)
        {
            formationTreeView.BeginUpdate();
            TreeNodeAdv[] nodes = (TreeNodeAdv[])e.Data.GetData(typeof(TreeNodeAdv[]));

            // Each TreeNodeAdv wraps a model Node in its Tag, so moves are made on Node objects,
            // not on the view nodes.
            Node dropNode = formationTreeView.DropPosition.Node.Tag as Node;
            // Inside: each dragged node becomes a child of the target by reassigning its Parent.
            // The target is then expanded so the moved nodes are visible.
            if (formationTreeView.DropPosition.Position == NodePosition.Inside)
            {
                foreach (TreeNodeAdv n in nodes)
                    (n.Tag as Node).Parent = dropNode;
                formationTreeView.DropPosition.Node.IsExpanded = true;
            }
            else
            {
                // Before or After: the dragged nodes become siblings of dropNode under its parent,
                // starting at nextItem's position.
                Node parent = dropNode.Parent;
                Node nextItem = dropNode;
                // For After, insertion goes in front of the node that follows the target; if there
                // is none, IndexOf below finds nothing and the nodes are appended.
                if (formationTreeView.DropPosition.Position == NodePosition.After)
                    nextItem = dropNode.NextNode;

                // All dragged nodes are detached before the index is looked up. Otherwise nodes
                // removed from earlier in the same list would shift the position that IndexOf
                // reports.
                foreach (TreeNodeAdv n in nodes)
                    (n.Tag as Node).Parent = null;

                int index = -1;
                // If nextItem was itself one of the dragged nodes, it has just been detached, so
                // IndexOf returns -1 and the nodes go to the end of the list.
                index = parent.Nodes.IndexOf(nextItem);

                foreach (TreeNodeAdv n in nodes)
                {
                    Node item = n.Tag as Node;
                    // With -1 every node is appended. Otherwise each one is inserted at the
                    // growing index, so they keep their array order: dragging [A, B] to index 2
                    // puts A at 2 and B at 3.
                    if (index == -1)
                        parent.Nodes.Add(item);
                    else
                    {
                        parent.Nodes.Insert(index, item);
                        index++;
                    }
                }
            }
            formationTreeView.EndUpdate();
        }

        /// <summary>
        /// A right click would otherwise open the context menu without changing the selection;
        /// selecting the node under the cursor first makes the menu act on the clicked node.
        /// </summary>
        private void formationTreeView_MouseDown(object sender, MouseEventArgs e)
        {
            TreeNodeAdv thisTreeViewAdvNode = formationTreeView.GetNodeAt(e.Location);
            if ((thisTreeViewAdvNode != null) && (e.Button == MouseButtons.Right))
                formationTreeView.SelectedNode = thisTreeViewAdvNode;
        }

        /// <summary>
        /// Same selection rule as MouseDown, applied on a right-button double click; double clicks
        /// with other buttons do nothing here.
        /// </summary>
        private void formationTreeView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            TreeNodeAdv thisTreeViewAdvNode = formationTreeView.GetNodeAt(e.Location);
            if ((thisTreeViewAdvNode != null) && (e.Button == MouseButtons.Right))
                formationTreeView.SelectedNode = thisTreeViewAdvNode;
        }
    }
}
