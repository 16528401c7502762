/// <summary>
/// Compile-time version and strong-name constants. Version joins BaseVersion with the shared build
/// revision.
/// </summary>
internal static class _XceedVersionInfo
{
	public const string BaseVersion = "3.8";
	public const string Version = BaseVersion + _XceedVersionInfoCommon.BuildRevision;
	public const string PublicKeyToken = "ba83ff368b7563c6";
	public const string PublicKey = _XceedVersionInfoCommon.PublicKey;
}
