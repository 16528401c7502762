namespace Cognex.CameraConfig.NetCfg
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// These flags are used to indicate which upper or lower bindings components we want.
    /// </summary>
    internal enum ENUM_BINDING_PATHS_FLAGS
    {
        /// <summary>
        /// retieve the group of upper interfaces
        /// </summary>
        EBP_ABOVE = 1, /*0x00000001*/

        /// <summary>
        /// retieve the group of lower interfaces
        /// </summary>
        EBP_BELOW = 2 /*0x00000002*/
    }

    /// <summary>
    /// The INetCfgBindingInterface interface is implemented by each of the data objects representing an INetCfgBindingInterface element and is usually queried through
    /// the IEnumNetCfgComponent, IEnumNetCfgBindingInterface, or INetCfgComponentBindings interface.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("C0E8AE94-306E-11D1-AACF-00805FC1270E")]
    internal interface INetCfgBindingInterface
    {
        /// <summary>
        /// This method returns the name of the binding interface.
        /// </summary>
        /// <param name="ppszwInterfaceName">Receives the unicode name of the binding interface, allocated by the callee.</param>
        /// <returns>
        /// microsoft recommends returning HRESULTs and negative values to signal errors. Returns S_OK if the method succeeds.
        /// </returns>
        int GetName([MarshalAs(UnmanagedType.LPWStr)] out string ppszwInterfaceName);

        /// <summary>
        /// This method returns the upper component of the binding interface.
        /// </summary>
        /// <param name="ppnccItem">A pointer to the address of an <see cref="INetCfgComponent">INetCfgComponent</see> interface.</param>
        /// <returns>Returns S_OK if the method succeeds.</returns>
        int GetUpperComponent([MarshalAs(UnmanagedType.IUnknown)] out object ppnccItem);

        /// <summary>
        /// This method returns the lower component of the binding interface.
        /// </summary>
        /// <param name="ppnccItem">A pointer to the address of an <see cref="INetCfgComponent">INetCfgComponent</see> interface.</param>
        /// <returns>Returns S_OK if the method succeeds.</returns>
        int GetLowerComponent([MarshalAs(UnmanagedType.IUnknown)] out object ppnccItem);
    }
}
