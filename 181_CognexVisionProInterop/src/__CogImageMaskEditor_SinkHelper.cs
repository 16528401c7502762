/*
 * Implements the editor's event source interface as a hidden sink, with m_dwCookie starting at
 * zero when the sink is constructed.
 */
namespace Cognex.VisionPro.Interop {
    using System.Runtime.InteropServices;
    
    
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class __CogImageMaskEditor_SinkHelper : __CogImageMaskEditor {
        
        public int m_dwCookie;
        
        internal __CogImageMaskEditor_SinkHelper() {
            this.m_dwCookie = 0;
        }
    }
}
