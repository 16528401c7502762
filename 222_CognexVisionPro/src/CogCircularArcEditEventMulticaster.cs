namespace Cognex.VisionPro
{
    using System;
    using Cognex.VisionPro.Interop;

    /// <exclude />
    /// <summary>
    /// A class to pass a CogCircularArcEdit.Changed event from "C" to our
    /// underlying C# object.
    /// </summary>
    public class CogCircularArcEditEventMulticaster : __CogCircularArcEdit
    {
        /// <summary>
        /// The class constructor.  Initialize the parent.
        /// </summary>
        /// <param name="parent">The owner of this multicaster.</param>
        public CogCircularArcEditEventMulticaster(CogCircularArcEdit parent)
        {
            // A null owner is not checked here; Change would then throw.
            this.parent = parent;
        }

        /// <summary>
        /// Override the Change method to raise our underlying C# Changed event.
        /// </summary>
        public virtual void Change()
        {
            System.EventArgs args = new System.EventArgs();
            // The arc editor itself is the sender, so handlers never see this multicaster.
            parent.RaiseOnChange(parent, args);
        }

        /// <summary>
        /// A reference to the class which owns this multicaster.
        /// </summary>
        private CogCircularArcEdit parent;
    }
}
