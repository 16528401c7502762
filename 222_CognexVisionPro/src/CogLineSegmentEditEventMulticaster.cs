namespace Cognex.VisionPro
{
    using System;
    using Cognex.VisionPro.Interop;

    /// <exclude />
    /// <summary>
    /// A class to pass a CogLineSegmentEdit.Changed event from "C" to our
    /// underlying C# object.
    /// </summary>
    public class CogLineSegmentEditEventMulticaster : __CogLineSegmentEdit
    {
        /// <summary>
        /// The class constructor.  Initialize the parent.
        /// </summary>
        /// <param name="parent">The owner of this multicaster.</param>
        public CogLineSegmentEditEventMulticaster(CogLineSegmentEdit parent)
        {
            // A null owner is not rejected here; it only fails later, when Change is called.
            this.parent = parent;
        }

        /// <summary>
        /// Override the Change method to raise our underlying C# Changed event.
        /// </summary>
        public virtual void Change()
        {
            System.EventArgs args = new System.EventArgs();
            // The owner, not this multicaster, goes out as sender, so handlers see the editor that
            // changed.
            parent.RaiseOnChange(parent, args);
        }

        /// <summary>
        /// A reference to the class which owns this multicaster.
        /// </summary>
        private CogLineSegmentEdit parent;
    }
}
