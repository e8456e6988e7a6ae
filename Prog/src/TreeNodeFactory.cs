/*
 * Stores binomial lattice nodes in one flat ArrayList. createNode sets each node's price from the
 * start price and the up and down factors, then appends it. getNode finds a node by step and rank
 * through a full scan, so each lookup costs time proportional to the node count. It returns the
 * last match, or null when none exists. ResetNodes replaces the list, so nodes from earlier builds
 * are no longer reachable through it.
 */
using System;
using System.Collections;

namespace Prog
{
    public class TreeNodeFactory
    {
        private const bool DEBUG = false;

        private ArrayList allNodesList = null;

        public TreeNodeFactory()
        {
            allNodesList = new ArrayList();
        }

        public BiTreeNode createNode(
            int step,
            int verticalRank,
            double u,
            double d,
            double Szero,
            double deltaT)
        {
            BiTreeNode tmp = new BiTreeNode(step, verticalRank);
            // Price is Szero*u^rank*d^(step-rank). Example: Szero 100, u 1.1, d 0.9, step 2 and
            // rank 1 give 99.
            tmp.stockPrice = Szero * Math.Pow(u, verticalRank) * Math.Pow(d, step - verticalRank);
            allNodesList.Add(tmp);

            return tmp;
        }

        public BiTreeNode getNode(int step, int verticalRank)
        {
            BiTreeNode blnode = null;
            BiTreeNode tmp = null;

            // The scan never stops early, so every call visits all nodes, and a duplicate key
            // resolves to the one added last.
            foreach (object o in allNodesList)
            {
                tmp = (BiTreeNode)o;
                if (tmp.step == step && tmp.verticalRank == verticalRank)
                {
                    blnode = tmp;
                }
            }

            return blnode;
        }

        public bool ResetNodes()
        {
            allNodesList = null;
            allNodesList = new ArrayList();
            return true;
        }

        private bool deleteNode(int step, int verticalRank)
        {
            BiTreeNode tmp = null;
            bool deleted = false;
            // Walks backwards so RemoveAt does not shift entries still to be visited, removing
            // every node with the key.
            for (int i = allNodesList.Count - 1; i >= 0; i--)
            {
                tmp = (BiTreeNode)allNodesList[i];
                if (tmp.step == step && tmp.verticalRank == verticalRank)
                {
                    allNodesList.RemoveAt(i);
                    deleted = true;
                }
            }
            return deleted;
        }
    }
}
