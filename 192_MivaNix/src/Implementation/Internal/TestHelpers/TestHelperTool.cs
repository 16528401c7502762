namespace MivaNix.Implementation.Internal.TestHelpers
{
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;
    using MivaNix.Meta;

    /// <summary>
    /// Test helper Tool object.
    /// </summary>
    public sealed partial class TestHelperTool : ToolBase, IObject
    {
        /// <summary>
        /// The FFI handle underlying the interop implementation
        /// </summary>
        private InteropHandle _interopHandle;

        /// <summary>
        /// Gets the Handle.
        /// </summary>
        /// <value>
        /// The Handle.
        /// </value>
        public override IInteropHandle Handle => _interopHandle;

        /// <summary>
        /// Initializes a new instance of the <see cref="TestHelperTool"/> class.
        /// </summary>
        public TestHelperTool()
        {
            // The native constructor returns a status and the new instance separately; the status
            // is checked before the instance is wrapped, so a failed construction never yields a
            // wrapper.
            InstanceData status = InteropSupport.MivaNix_Implementation_Internal_TestHelpers_TestHelperTool_Construct_(out InstanceData _OutResult_);
            status.ThrowIfError();
            // The wrapper takes the native instance as its handle; every member below calls into
            // native code through it.
            _interopHandle = new InteropHandle(_OutResult_);
        }

        /// <summary>
        /// Internal constructor for working with foreign handle.
        /// </summary>
        /// <param name="handle">The handle.</param>
        internal TestHelperTool(InteropHandle handle)
        {
            // The foreign handle is stored as given, without a status check or a null check.
            _interopHandle = handle;
        }
    }
}
