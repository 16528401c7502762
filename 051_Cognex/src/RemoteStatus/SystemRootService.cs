namespace RemoteStatus
{
    /// <summary>
    /// The service of the system root that starts the runtime. RuntimeModeStateEntry keeps a field of
    /// this type but calls no member of it, so it has none here.
    /// </summary>
    internal class SystemRootService
    {
    }
}
