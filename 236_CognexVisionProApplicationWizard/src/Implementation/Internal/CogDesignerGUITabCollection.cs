/*
 * Stores CogDesignerGUITab items in a typed list built on CogSerializableCollectionBase, with
 * copy, array and serialization constructors. Writes (Add, Insert, Remove and the indexer setter)
 * go through List, while reads (IndexOf, Contains and the indexer getter) and the array
 * constructor use InnerList directly.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Runtime.Serialization;

using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.ApplicationWizard.Implementation.Internal
{
	/// <summary>
	/// CogDesignerGUITabCollection
	/// </summary>
	public class CogDesignerGUITabCollection : CogSerializableCollectionBase
	{
		public CogDesignerGUITabCollection ()
		{
		}

		public CogDesignerGUITabCollection (CogDesignerGUITabCollection other) : base (other)
		{
		}

		public CogDesignerGUITabCollection ( CogDesignerGUITab[] items)
		{
			// insert all input CogDesignerGUITab (non-null) to the collection
			if (items != null)
			{
				foreach (CogDesignerGUITab item in items)
				{
					if (item != null)
					{
						// Null entries are skipped and a null array yields an empty collection;
						// for example {a, null, b} gives two items, a at index 0 and b at index 1.
						// Adding through InnerList bypasses whatever List does on insert.
						InnerList.Add (item);
					}
				}
			}		
		}

		///	<summary>
		///	Creates a CogDesignerGUITabCollection from serialization info
		///	</summary>
		///	<param name="info">Serialization info for the collection</param>
		///	<param name="context">Serialization context of the collection</param>
		protected CogDesignerGUITabCollection(SerializationInfo info, StreamingContext context) : base (info, context)
		{
		}

		protected override object Clone ()
		{
			// Builds the clone through the copy constructor.
			return new CogDesignerGUITabCollection (this);
		}

		public void Add ( CogDesignerGUITab item)
		{
			this.List.Add (item);
		}

		public void Insert ( int index, CogDesignerGUITab item)
		{
			this.List.Insert (index, item);
		}

		public void Remove ( CogDesignerGUITab item)
		{
			this.List.Remove (item);
		}

		public int IndexOf ( CogDesignerGUITab item )
		{
			return this.InnerList.IndexOf (item);
		}

		public bool Contains (CogDesignerGUITab item)
		{
			return this.InnerList.Contains (item);
		}

		public CogDesignerGUITab this[int index]
		{
			get
			{
				return (CogDesignerGUITab)this.InnerList[index];
			}
			set
			{
				this.List[index]= value;
			}
		}

	}

}
