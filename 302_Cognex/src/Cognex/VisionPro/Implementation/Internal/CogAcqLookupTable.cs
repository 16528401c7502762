/*
 * Holds an unmanaged pointer to the native ICogAcqLookupTable interface in a serializable managed
 * object, and adds one indexed LookupTable entry per table for property browsing. _com and
 * GetObjectData throw ObjectDisposedException once __disposed is true. Dispose(true) clears
 * __owner before the native release, which the disposing-false path also runs.
 */
namespace Cognex.VisionPro.Implementation.Internal
{
	#region Using directives

	using System;
	using System.ComponentModel;
	using System.Collections;
	using System.Drawing.Design;
	using System.Runtime;
	using System.Runtime.Serialization;
	using System.Runtime.Serialization.Formatters.Binary;
	using System.Runtime.InteropServices;
	using System.Runtime.ExceptionServices;
	using XMPNET = Cognex.VisionPro.Implementation.Internal.SerializationUtils.XmlMangledPassthroughNamesExtensions;
	using Cognex.VisionPro;
	using Cognex.VisionPro.Implementation;

	#endregion

	[Serializable]
	public partial class CogAcqLookupTable : CogSerializableObjectBase, ICogAcqLookupTable, IDeserializationCallback, IDisposable
	{
		[NonSerialized()]
		[CogDocNone()]
		private unsafe global::ICogAcqLookupTable* __ifc;
		[CogDocNone()]
		private Boolean __disposed = false;
		[CogDocNone()]
		private Object __owner = null;

		protected CogAcqLookupTable(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
		{
		}

		private void internalDispose()
		{
			__owner = null;
			internalFinalizerDispose();
		}

		/// <summary>
		/// Keeps the base descriptors and appends one CogMethodDescriptor for each index from 0 to
		/// NumLookupTables - 1, binding GetLookupTable and SetLookupTable with that index as the
		/// argument. With NumLookupTables 3 the list gains entries for indices 0, 1 and 2; with 0
		/// it gains none.
		/// </summary>
		protected override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			ArrayList list = new ArrayList(base.GetProperties(attributes));
			Type t = typeof(CogAcqLookupTable);
			int i;
			for (i = 0; i < NumLookupTables; i++)
			{
				// A new one-element array is made on each pass, so every descriptor keeps its own
				// index.
				object[] index = { i };
				list.Add(new CogMethodDescriptor("LookupTable", t.GetMethod("GetLookupTable"), index, t.GetMethod("SetLookupTable"), index, t));
			}
			// ToArray with the element type builds a typed array, so the as cast yields
			// PropertyDescriptor[].
			return new PropertyDescriptorCollection(list.ToArray(typeof(PropertyDescriptor)) as PropertyDescriptor[]);
		}

		protected override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			if (__disposed) throw new ObjectDisposedException("AcqLookupTable");
			base.GetObjectData(info, ctxt);
		}

		[CogDocNone()]
		private unsafe global::ICogAcqLookupTable* _com()
		{
			if (__disposed) throw new ObjectDisposedException("AcqLookupTable");
			return __ifc;
		}

		[HandleProcessCorruptedStateExceptions()]
		protected virtual void Dispose(
			[MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				internalDispose();
				return;
			}
			internalFinalizerDispose();
		}

		public override sealed void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
