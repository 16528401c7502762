/*
 * Exposes one license key as a hex string constant on a class with no instance state.
 */
namespace Cognex.Telvaren
{
  /// <summary>
  /// Key is a const, so any assembly compiled against it copies the value in and must be rebuilt if
  /// it changes.
  /// </summary>
  public sealed class TelvarenLicense
  {
    /// <summary>The license key.</summary>
    public const string Key =
      "0024000004800000940000000602000000240000525341310004000001000100839ae"
    + "ab3f2264a7e45e7af7de3569159f851f91d5f3bca6117ab4f1a274fbd97158e6d2d83b"
    + "b348a5a5481e11dd8a4f23ce9219eb29dd3b67b3e026532a524dee1ec847b3c606591a"
    + "d2ae6f51dc88f77e71ab09b4fa79d18f9f47c3448f263b026dc4c1d610698a63fb7688"
    + "49b86f240b470487a00d6d991c2c3f8932705d49d";
  }
}
