/*
 * Pass or fail outcome of a result, with None as the zero default.
 */
namespace Cognex.InSight.Job.Ise
{
  public enum IsePassFailResultStatus
  {
    None = 0, Pass, Fail, Warn
  }
}
