namespace Cognex.Telvaren.Data
{
    /// <summary>
    /// Default defers to the binding's own mode, so direction cannot be read from this value alone
    /// when it is Default.
    /// </summary>
    public enum TelvarenBindingMode
    {
        /// <summary>
        /// A binding that uses whatever the default binding mode for the IComponentBinding is
        /// </summary>
        Default,

        /// <summary>
        /// One way from source to target.  Updates to the source will reflect in the binding, but changes to the binding do not affect the source
        /// </summary>
        OneWay,

        /// <summary>
        /// One way from target to source.  Changes to the target affect the source, but updates to the source do not reflect in the binding
        /// </summary>
        OneWayToSource,

        /// <summary>
        /// Updates to the binding affect the source and vise-versa
        /// </summary>
        TwoWay,
        OneTime
    }
}
