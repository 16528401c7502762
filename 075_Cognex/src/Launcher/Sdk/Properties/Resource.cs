namespace Cognex.Launcher.Sdk.Properties
{
    /// <summary>
    /// The second string table of the launcher SDK (the socket, firmware and service messages).
    /// Its keys are looked up in the SDK's resource table like those of <see cref="Resources"/>;
    /// the texts are in no part.
    /// </summary>
    internal static class Resource
    {
        private static string Get(string key)
        {
            return Resources.ResourceManager.GetString(key, Resources.Culture);
        }

        internal static string IspSocket_ThrowIfStatusError_InSight_Locked { get { return Get("IspSocket_ThrowIfStatusError_InSight_Locked"); } }
        internal static string IspSocket_ThrowIfStatusError_Invalid_Username { get { return Get("IspSocket_ThrowIfStatusError_Invalid_Username"); } }
        internal static string IspSocket_ThrowIfStatusError_Invalid_Password { get { return Get("IspSocket_ThrowIfStatusError_Invalid_Password"); } }
        internal static string IspSocket_ThrowIfStatusError_Invalid_Certificate { get { return Get("IspSocket_ThrowIfStatusError_Invalid_Certificate"); } }
        internal static string IspSocket_ThrowIfStatusError_Already_connection_by__0__location__1_ { get { return Get("IspSocket_ThrowIfStatusError_Already_connection_by__0__location__1_"); } }
        internal static string IspSocket_ThrowIfStatusError_EasyBuilder_Only { get { return Get("IspSocket_ThrowIfStatusError_EasyBuilder_Only"); } }
        internal static string IspSocket_ThrowIfStatusError_Invalid_Version { get { return Get("IspSocket_ThrowIfStatusError_Invalid_Version"); } }
        internal static string IspSocket_ThrowIfStatusError_Socket_Exception { get { return Get("IspSocket_ThrowIfStatusError_Socket_Exception"); } }
        internal static string IspSocket_ThrowIfStatusError_Credentials_invalid__Access_Level { get { return Get("IspSocket_ThrowIfStatusError_Credentials_invalid__Access_Level"); } }
        internal static string IspSocket_ThrowIfStatusError_Internal_Connect_Error { get { return Get("IspSocket_ThrowIfStatusError_Internal_Connect_Error"); } }
        internal static string IspSocket_ThrowIfStatusError_Credentials_invalid__No_Directory_Server_information { get { return Get("IspSocket_ThrowIfStatusError_Credentials_invalid__No_Directory_Server_information"); } }
    }
}
