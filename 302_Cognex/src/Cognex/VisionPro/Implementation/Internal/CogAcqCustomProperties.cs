/*
 * Holds an unmanaged pointer to the native ICogAcqCustomProperties interface in a serializable
 * managed object, and exposes its custom properties as a list parsed from, and written back to,
 * the CustomPropsAsString text. Each read of CustomProps builds a fresh list, so changes reach the
 * object only when a list is assigned back. Both pointer access and serialization throw
 * ObjectDisposedException once __disposed is true.
 */
namespace Cognex.VisionPro.Implementation.Internal
{
	#region Using directives

	using System;
	using System.Drawing.Design;
	using System.Runtime;
	using System.Runtime.Serialization;
	using System.Runtime.Serialization.Formatters.Binary;
	using System.Runtime.InteropServices;
	using System.Runtime.ExceptionServices;
	using XMPNET = Cognex.VisionPro.Implementation.Internal.SerializationUtils.XmlMangledPassthroughNamesExtensions;
	using System.Collections.Generic;
	using Cognex.VisionPro;
	using Cognex.VisionPro.Implementation;

	#endregion

	[Serializable]
	public partial class CogAcqCustomProperties : CogSerializableObjectBase, ICogAcqCustomProperties, IDeserializationCallback, IDisposable
	{
		/// <summary>
		/// NonSerialized, so the pointer is never written out, and the serialization constructor
		/// leaves it unset.
		/// </summary>
		[NonSerialized()]
		[CogDocNone()]
		private unsafe global::ICogAcqCustomProperties* __ifc;
		[CogDocNone()]
		private Boolean __disposed = false;
		[CogDocNone()]
		private Object __owner = null;

		protected CogAcqCustomProperties(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
		{
		}

		private void internalDispose()
		{
			__owner = null;
			internalFinalizerDispose();
		}

		[CogDocSummary("Read or set custom properties as a collection.")]
		public virtual List<Cognex.VisionPro.CogAcqCustomProperty> CustomProps
		{
			get
			{
				int i = 0;
				List<Cognex.VisionPro.CogAcqCustomProperty> properties = new List<Cognex.VisionPro.CogAcqCustomProperty>();
				// Splitting on both '\r' and '\n' with empty entries removed turns each CRLF into
				// a single break. Each line is then split on tabs: "x\tGain\t5" becomes name
				// "Gain", value "5", TypeUnknown, and "x\tReset" becomes a TypeCommand named
				// "Reset" with an empty value. The first field is ignored, and lines with any
				// other field count are dropped.
				string[] tempArray = CustomPropsAsString.Split("\r\n".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);

				if (tempArray != null)
				{
					for (i = 0; i < tempArray.Length; i++)
					{
						string[] individualName = tempArray[i].Split("\t".ToCharArray());
						int lengthOfName = individualName.Length;

						if (lengthOfName == 2)
						{
							properties.Add(new Cognex.VisionPro.CogAcqCustomProperty(@individualName[1], "", Cognex.VisionPro.CogCustomPropertyTypeConstants.TypeCommand));
						}
						else if (lengthOfName == 3)
						{
							properties.Add(new Cognex.VisionPro.CogAcqCustomProperty(@individualName[1], @individualName[2], Cognex.VisionPro.CogCustomPropertyTypeConstants.TypeUnknown));
						}
					}
				}
				return properties;
			}
			set
			{
				int i = 0;
				string tempStr = "";
				// A null list throws on value.Count, and an empty list stores an empty string.
				// Elements are joined with no separator, so the getter can read them back only if
				// each element's string form carries its own tab and line-break delimiters.
				for (i = 0; i < value.Count; i++)
				{
					tempStr += @value[i];
				}
				CustomPropsAsString = tempStr;
			}
		}

		protected override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			if (__disposed) throw new ObjectDisposedException("AcqCustomProperties");
			base.GetObjectData(info, ctxt);
		}

		[CogDocNone()]
		private unsafe global::ICogAcqCustomProperties* _com()
		{
			if (__disposed) throw new ObjectDisposedException("AcqCustomProperties");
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
