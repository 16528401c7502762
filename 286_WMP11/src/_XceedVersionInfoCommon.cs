/// <summary>
/// Holds the version parts and the public key as compile-time constants; BuildRevision is its own
/// literal, not built from Build and Revision, and is what _XceedVersionInfo appends to
/// BaseVersion.
/// </summary>
internal static class _XceedVersionInfoCommon
{
  internal const string BaseVersion = "3.8";
  internal const string Build = "19076";
  internal const string Revision = "1851";
  internal const string BuildRevision = ".19076.18510";
  internal const string PublicKey = @"002400000480000094000000060200000024000052534131000400000100010071E9D3E8FB4B521B04EA8F76D94C5FE657793FF51E88DD9DD1AD6D056525454770A74B63478A1B63ED2AD979E65BEE25DE44BA686242CE430F0C7DF1475C18BEB5467555F740961A969E5E411CA4567C73B471F32815041356C9A106309D46EF9F232CB4BB0B0746475B5DB8CE1D4FCF17D99A80A0F7205DFD03D43B109583C2";
}
