/*
 * Walks WinForms TreeNode trees: it builds a node's path text, steps to the next node in
 * depth-first pre-order, and searches forward from a node by case-insensitive substring.
 */
using System;

namespace Jaldavik.Net;
    class TreeRoutines
    {
        // Helpful routines for testing and manipulating treeControl TreeNodes.
        // This list is in no way exhaustive.

        //********************************************************************************************

        public static string GetTreePath(System.Windows.Forms.TreeNode node, string pathSeparator)
        {
            string result;

            result = "";

            // The loop stops at the top-level node, so its text is left out: for Root > Docs >
            // Work with "\", Work gives "Docs\Work".
            while (node.Parent != null)
            {
                // Each name is reversed and appended leaf first, so reversing the whole string at
                // the end restores root-first order.
                string path = StringRoutines.StrRev(node.Text);

                if (!string.IsNullOrWhiteSpace(result))
                {
                    result = result + pathSeparator;
                }

                result = result + path;

                node = node.Parent;
            }

            return StringRoutines.StrRev(result);
        }

        //********************************************************************************************

        public static System.Windows.Forms.TreeNode GetNextNodeRecursive(System.Windows.Forms.TreeNode node)
        {
            // Recurse child nodes if there are any
            if (node.Nodes.Count > 0) return node.Nodes[0];

            // Look for next sibling
            if (node.NextNode != null) return node.NextNode;

            // Find grandmother
            while (node.Parent != null)
            {
                // Return next sibling in crawl
                if (node.Parent.NextNode != null) return node.Parent.NextNode;

                // Crawl up parent
                node = node.Parent;
            }

            // Null means node was last in pre-order, with no later sibling on itself or on any
            // ancestor.
            return null;
        }

        //********************************************************************************************

        public static System.Windows.Forms.TreeNode FindTreeNode(System.Windows.Forms.TreeNode startNode, string findString)
        {
            // The search begins after startNode, so startNode itself is never tested and the
            // search doesn't wrap back to the top; an empty findString matches the very next node.
            System.Windows.Forms.TreeNode node = GetNextNodeRecursive(startNode);

            while (node != null)
            {
                if (node.Text.IndexOf(findString, StringComparison.OrdinalIgnoreCase) != -1) return node;
                node = GetNextNodeRecursive(node);
            }

            return null;
        }
    }
