namespace Cognex.VisionPro
{
    using System;
    using Cognex.VisionPro.Interop;

    /// <exclude />
    /// <summary>
    /// A class to pass a CogTransform2DLinearEdit.Changed event from "C" to our
    /// underlying C# object.
    /// </summary>
    public class CogTransform2DLinEditEventMulticaster : __CogTransform2DLinEdit
    {
        /// <summary>
        /// The class constructor.  Initialize the parent.
        /// </summary>
        /// <param name="parent">The owner of this multicaster.</param>
        public CogTransform2DLinEditEventMulticaster(CogTransform2DLinearEdit parent)
        {
            // A null owner is accepted here and only fails when Change runs.
            this.parent = parent;
        }

        /// <summary>
        /// Override the Change method to raise our underlying C# Changed event.
        /// </summary>
        public virtual void Change()
        {
            System.EventArgs args = new System.EventArgs();
            // The editor is passed as sender so handlers receive it rather than this adapter; the
            // event arguments carry no data.
            parent.RaiseOnChange(parent, args);
        }

        /// <summary>
        /// A reference to the class which owns this multicaster.
        /// </summary>
        private CogTransform2DLinearEdit parent;
    }
}
