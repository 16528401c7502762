/*
 * A list of affine rectangles whose copy constructor can either share the source's rectangles or
 * clone each one.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;


namespace Cognex.VisionPro.OCRMax
{
	[Serializable()]
	[DefaultMember("Item")]
    public class CogRectangleAffineCollection : CogSerializableCollectionBase<CogRectangleAffine>
	{
		/// <summary>
		/// With deepCopy, each non-null rectangle is cloned and null entries stay null. Without it,
		/// the same objects are shared, so editing a rectangle shows in both lists.
		/// </summary>
		public CogRectangleAffineCollection(CogRectangleAffineCollection other, [MarshalAs(UnmanagedType.U1)] bool deepCopy)
		{
			if (other == null) 
			{
				throw new ArgumentNullException("other");
			}
			foreach (CogRectangleAffine item in other)
			{
				if (deepCopy)
				{
					if (item != null)
					{
						this.Add(new CogRectangleAffine(item));
					}
					else
					{
						this.Add(item);
					}
				}
				else
				{
					this.Add(item);
				}
			}
		}
		public CogRectangleAffineCollection(params CogRectangleAffine[] items)
		{
			for (int i=0;i<items.Length;++i)
			{
				this.Add(items[i]);
			}
		}
	
		protected CogRectangleAffineCollection(SerializationInfo info,StreamingContext ctxt) : base(info,ctxt)
		{
		}
	}
}
