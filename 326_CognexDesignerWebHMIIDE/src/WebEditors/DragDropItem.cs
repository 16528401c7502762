using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Cognex.Designer.WebHMI.IDE.WebEditors
{
    /// <summary>
    /// Processes drag and drop data.
    /// </summary>
    public class DragDropItem : IDataObject
    {
        private Type _designerType;
        private string _jsType;

        /// <summary>
        /// Designer type associated to the control.
        /// </summary>
        public Type DesignerType
        {
            get { return _designerType; }
            set { _designerType = value; }
        }

        /// <summary>
        /// JavaScript control type.
        /// </summary>
        public string JSType
        {
            get { return _jsType; }
            set { _jsType = value; }
        }

        /// <summary>
        /// Gets the data
        /// </summary>
        /// <param name="format">Data format</param>
        /// <param name="medium">Storage medium</param>
        public void GetData(ref FORMATETC format, out STGMEDIUM medium)
        {
            // With no release object, the receiver owns the HGLOBAL and frees it when it releases
            // the medium.
            medium.pUnkForRelease = null;
            switch (format.cfFormat)
            {
                case 1:
                    medium.tymed = TYMED.TYMED_HGLOBAL;
                    // DesignerType must be set before a drag starts, or this throws. Example text:
                    // "Control:TxAddControlMessage," followed by the type's assembly-qualified
                    // name and ",Cognex.Designer.WebHMI.IDE", stored as ANSI in newly allocated
                    // global memory.
                    medium.unionmember = Marshal.StringToHGlobalAnsi("Control:TxAddControlMessage," + DesignerType.AssemblyQualifiedName + ",Cognex.Designer.WebHMI.IDE");
                    return;
                default:
                    // Any other format gets an empty medium with nothing allocated, rather than an
                    // exception.
                    medium.tymed = TYMED.TYMED_NULL;
                    medium.unionmember = IntPtr.Zero;
                    return;
            }
        }

        /// <summary>
        /// Returns an IEnumFORMATETC object to iterate the FORMATETC.
        /// </summary>
        /// <param name="direction">Direction</param>
        /// <returns>null</returns>
        public IEnumFORMATETC EnumFormatEtc(DATADIR direction)
        {
            // No enumerator is offered, so a drop target can only find the format by probing with
            // QueryGetData.
            return null;
        }

        /// <summary>
        /// Determines whether the data object is capable of rendering the data.
        /// </summary>
        /// <param name="format">Data format</param>
        /// <returns>0 on success; otherwise, 1.</returns>
        public int QueryGetData(ref FORMATETC format)
        {
            // Only the format number is checked, not the medium or aspect. Keep this value in step
            // with the case in GetData.
            return format.cfFormat == 1 ? 0 : 1;
        }

        /// <summary>
        /// Do not call. Not implemented.
        /// </summary>
        /// <param name="format"></param>
        /// <param name="medium"></param>
        public void GetDataHere(ref FORMATETC format, ref STGMEDIUM medium)
        {
            // do nothing. not implemented for drag and drop.
        }

        /// <summary>
        /// Do not call. Not implemented.
        /// </summary>
        /// <param name="formatIn">Format in.</param>
        /// <param name="formatOut">Format out.</param>
        /// <returns>E_NOTIMPL</returns>
        public int GetCanonicalFormatEtc(ref FORMATETC formatIn, out FORMATETC formatOut)
        {
            // The out parameter must be assigned even though the call fails.
            formatOut = new FORMATETC();
            return -2147467263;
        }

        /// <summary>
        /// Do not call. Not implemented.
        /// </summary>
        /// <param name="formatIn"></param>
        /// <param name="medium"></param>
        /// <param name="release"></param>
        public void SetData(ref FORMATETC formatIn, ref STGMEDIUM medium, bool release)
        {
            // do nothing. not implemented for drag and drop.
        }

        /// <summary>
        /// Do not call. Not implemented.
        /// </summary>
        /// <param name="pFormatetc"></param>
        /// <param name="advf"></param>
        /// <param name="adviseSink"></param>
        /// <param name="connection"></param>
        /// <returns>OLE_E_ADVISENOTSUPPORTED</returns>
        public int DAdvise(ref FORMATETC pFormatetc, ADVF advf, IAdviseSink adviseSink, out int connection)
        {
            // Zero means no advise connection was made.
            connection = 0;
            return -2147221501;
        }

        /// <summary>
        /// Do not call. Not implemented.
        /// </summary>
        /// <param name="connection"></param>
        public void DUnadvise(int connection)
        {
            // do nothing. not implemented for drag and drop.
        }

        /// <summary>
        /// Do not call. Not implemented.
        /// </summary>
        /// <param name="enumAdvise"></param>
        /// <returns>OLE_E_ADVISENOTSUPPORTED</returns>
        public int EnumDAdvise(out IEnumSTATDATA enumAdvise)
        {
            enumAdvise = null;
            return -2147221501;
        }
    }
}
