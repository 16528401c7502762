/*
 * Orders tree nodes by text length, then by string comparison, so "9" sorts before "10"; arguments
 * that are not nodes compare equal.
 */
using System.Collections;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display.Internal
{
	public class NodeSorter : IComparer
	{
		public int Compare(object x, object y) 
		{
			TreeNode t1 = x as TreeNode;
			TreeNode t2 = y as TreeNode;

			if (t1 == null || t2 == null)
			{
				return 0;
			}

			if (t1.Text.Length != t2.Text.Length)
				return t1.Text.Length - t2.Text.Length;
			else
				return string.Compare(t1.Text, t2.Text);
		}
	}
}
