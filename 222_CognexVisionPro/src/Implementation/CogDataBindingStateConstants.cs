namespace Cognex.VisionPro.Implementation
{
    /// <summary>The state flags of a CogDataBinding's Changed event that the grid's cells test.</summary>
    public static class CogDataBindingStateConstants
    {
        /// <summary>Reading the value from the source failed (the binding's UpdateException is set).</summary>
        public const long SourceReadException = CogDataBinding.SfUpdateException;

        /// <summary>The binding's source object changed.</summary>
        public const long SourceConnectionChanged = CogDataBinding.SfSource;
    }
}
