/// <summary>
/// Version joins the shared BaseVersion and BuildRevision: "3.8" + ".19076.18510" gives
/// "3.8.19076.18510".
/// </summary>
internal static class _XceedVersionInfo
{
  internal const string BaseVersion = "3.8";
  internal const string Version = _XceedVersionInfoCommon.BaseVersion + _XceedVersionInfoCommon.BuildRevision;
  internal const string PublicKeyToken = "ba83ff368b7563c6";
  internal const string PublicKey = _XceedVersionInfoCommon.PublicKey;
}
