/*
 * Sets the IsExpanded flag of tree nodes, mostly starting from a tree view's selected item. When
 * the view is null, nothing is selected or the item is not an INode, the TreeView overloads do
 * nothing.
 */
using System.Windows.Controls;
using DraneDex.Model.Interfaces.Electrical;

namespace DraneDex.UI.MainWindow.ElectricalDataView.Helpers
{
    public class TreeViewHelper
    {
        public static void Collapse(TreeView treeView)
        {
            if (treeView?.SelectedItem is INode node)
                node.IsExpanded = false;
        }

        public static void Expand(TreeView treeView)
        {
            if (treeView?.SelectedItem is INode node)
                node.IsExpanded = true;
        }

        public static void ExpandAll(TreeView treeView)
        {
            if (treeView?.SelectedItem is INode node)
                ExpandAll(node);
        }

        public static void ExpandAll(INode node)
        {
            node.IsExpanded = true;
            // Besides node itself, only the nodes in AllChildren are expanded.
            foreach (var innerNode in node.AllChildren)
                innerNode.IsExpanded = true;
        }

        public static void ExpandAllParents(INode node)
        {
            // Climbs from the parent until Parent is null, then expands the node itself, so every
            // ancestor and the node end up open.
            var innerNode = node.Parent;
            while (innerNode != null)
            {
                innerNode.IsExpanded = true;
                innerNode = innerNode.Parent;
            }
            node.IsExpanded = true;
        }
    }
}
