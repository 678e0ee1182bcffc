/*
 * Orders TreeNode objects by their Text using String.Compare, ascending by default; any SortOrder
 * other than Ascending reverses the order by swapping the arguments.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using miroLio;

namespace TelsaTia
{    
    public class CTreeViewComparer : IComparer
    {
	    private SortOrder m_eSortOrder;

        public SortOrder SortOrder
	    {
		    get { return m_eSortOrder; }
		    set { m_eSortOrder = value; }
	    }

        public CTreeViewComparer()
        {
            m_eSortOrder = SortOrder.Ascending;
        }

        #region IComparer 멤버

        public int Compare(object x, object y)
        {
		    TreeNode tx = x as TreeNode;
		    TreeNode ty = y as TreeNode;

		    // Anything that is not a TreeNode, null included, compares as equal.
		    if (tx == null || ty == null)	return 0;
		    if (SortOrder == SortOrder.Ascending)	return String.Compare(tx.Text, ty.Text);
		    return String.Compare(ty.Text, tx.Text);           
        }

        #endregion
    }    
}
