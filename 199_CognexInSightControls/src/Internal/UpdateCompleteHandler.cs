/*
 * Callback raised with ThreadCompleteArgs when a threaded update finishes.
 */
namespace Cognex.InSight.Controls.Internal
{
  public delegate void UpdateCompleteHandler(object sender, ThreadCompleteArgs e);
}
