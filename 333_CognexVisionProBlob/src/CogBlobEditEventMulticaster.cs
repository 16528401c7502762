/*
 * Forwards a resize notification from the interop blob edit base type to the owning CogBlobEdit.
 * Resize builds an empty EventArgs and calls the parent's RaiseOnResizeEvent with the parent as
 * sender.
 */
using System;
using System.Windows.Forms;
using Cognex.VisionPro.Blob;
using Cognex.VisionPro.Display;
using Cognex.VisionPro.Interop.Blob;
using Cognex.VisionPro.Interop.BlobCtl;
using Cognex.VisionPro.Exceptions;

namespace Cognex.VisionPro.Blob
{
	public class CogBlobEditEventMulticaster : Cognex.VisionPro.Interop.__CogBlobEdit
	{
		private CogBlobEdit parent;
		public CogBlobEditEventMulticaster(CogBlobEdit parent):base()
		{
			this.parent = parent;
		}
	
        public virtual void Resize()
        {
            EventArgs args = new EventArgs();
            // The parent, not this multicaster, is passed as sender, so handlers see the
            // CogBlobEdit that owns it.
            parent.RaiseOnResizeEvent(parent, args);
        }
    }
} 
