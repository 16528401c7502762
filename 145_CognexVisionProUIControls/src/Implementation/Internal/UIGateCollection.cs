namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
    /// <remarks>
    /// Collection of UIGates.
    /// </remarks>
    /// 
    /// <typeparam name="T">
    /// The result type returned from a call to SmartCast.  
    /// </typeparam>
    public class UIGateCollection<T> : GateCollectionBase<T>
    {
        /// <summary>
        /// Base collection wiring that builds each gate as a UiGate over the same edit control,
        /// subject and paths.
        /// </summary>
        public UIGateCollection(EditControlBase editControl,
                                Cognex.Rbbt.ICollectionEvents<T> subject,
                                params string[] paths)
            : base(editControl,
                   subject,
                   delegate(EditControlBase c, object s, string[] p)
                   {
                       return new UiGate(c, s, p);
                   },
                   paths)
        { }
    };
}
