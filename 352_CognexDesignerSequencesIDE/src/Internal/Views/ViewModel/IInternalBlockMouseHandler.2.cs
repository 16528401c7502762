namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    //
    // Summary:
    //     Provides an interface to disable the block's internal mouse button handler.
    public interface IInternalBlockMouseHandler
    {
        /// <summary>
        /// Set to false to turn off the block's own mouse button handling.
        /// </summary>
        bool InternalMouseHandlerEnabled { get; set; }
    }
}
