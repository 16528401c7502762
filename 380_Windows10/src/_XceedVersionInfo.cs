/// <summary>
/// Version constants: Version appends the shared BuildRevision suffix to BaseVersion, and PublicKey
/// is taken from the shared class.
/// </summary>
internal static class _XceedVersionInfo
{
  public const string BaseVersion = "3.8";
  public const string Version = BaseVersion + _XceedVersionInfoCommon.BuildRevision;

  public const string PublicKeyToken = "ba83ff368b7563c6";
  public const string PublicKey      = _XceedVersionInfoCommon.PublicKey;
}
