/*
 * Acts as a COM data object for drag-and-drop that gives out the designer type's
 * assembly-qualified name plus a semicolon as ANSI text. QueryGetData and GetData only answer
 * format 1, and any other format gets an empty medium. JSType is stored but no method here reads
 * it, and the advise methods return fixed negative codes.
 */
using Cognex.Designer.Core;
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Cognex.Designer.WebHMI.IDE
{
	public class DragDropItem : IDataObject
	{
		private Type mDesignerType;

		private string mJSType;

		public Type DesignerType
		{
			get
			{
				return mDesignerType;
			}
			set
			{
				mDesignerType = value;
			}
		}

		public string JSType
		{
			get
			{
				return mJSType;
			}
			set
			{
				mJSType = value;
			}
		}

		public void GetData(ref FORMATETC format, out STGMEDIUM medium)
		{
			string s = null;
			// A null release object leaves freeing the global memory to whoever receives the
			// medium.
			medium.pUnkForRelease = null;
			if (format.cfFormat == 1) // CF_TEXT
			{
				medium.tymed = TYMED.TYMED_HGLOBAL;
				// DesignerType must be set before format 1 is requested, because its name is read
				// here.
				s = DesignerType.AssemblyQualifiedName + ";";
				medium.unionmember = Marshal.StringToHGlobalAnsi(s);
			}
			else
			{
				medium.tymed = TYMED.TYMED_NULL;
				medium.unionmember = IntPtr.Zero;
			}
		}

		public IEnumFORMATETC EnumFormatEtc(DATADIR direction)
		{
			return null;
		}

		public int QueryGetData(ref FORMATETC format)
		{
			if (format.cfFormat != 1) { return 1; }
			return 0;
		}

		public void GetDataHere(ref FORMATETC format, ref STGMEDIUM medium)
		{
		}

		public int GetCanonicalFormatEtc(ref FORMATETC formatIn, out FORMATETC formatOut)
		{
			formatOut = default;
			return -2147467263;
		}

		public void SetData(ref FORMATETC formatIn, ref STGMEDIUM medium, bool release)
		{
		}

		public int DAdvise(ref FORMATETC pFormatetc, ADVF advf, IAdviseSink adviseSink, out int connection)
		{
			connection = 0;
			return -2147221501;
		}

		public void DUnadvise(int connection)
		{
		}

		public int EnumDAdvise(out IEnumSTATDATA enumAdvise)
		{
			enumAdvise = null;
			return -2147221501;
		}
	}
}
