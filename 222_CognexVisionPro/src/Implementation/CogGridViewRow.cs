/*
 * Grid row that carries a change-event subject and an arbitrary item object. Clone copies both
 * references onto the new row, because the base clone knows nothing of them.
 */
using System.Windows.Forms;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Implementation
{
	/// <exclude />
	public class CogGridViewRow : DataGridViewRow
	{
		ICogChangedEvent mSubject;
		object mItem;

		/// <exclude />
		public CogGridViewRow()
			: base()
		{
		}

		/// <exclude />
		public override object Clone()
		{
			CogGridViewRow co = base.Clone() as CogGridViewRow;

			// A base clone of another type yields null, and null is returned unchanged.
			if (co != null)
			{
				co.Subject = this.Subject;
				co.Item = this.Item;
			}

			return co;
		}

		/// <exclude />
		public ICogChangedEvent Subject
		{
			get { return mSubject; }
			set { mSubject = value; }
		}

		/// <exclude />
		public object Item
		{
			get	{ return mItem; }
			set	{ mItem = value; }
		}


		///<exclude />
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}
	}
}
