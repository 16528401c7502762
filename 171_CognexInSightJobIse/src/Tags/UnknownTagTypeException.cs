/*
 * Raised for an unrecognised tag type code so that the reader can skip that record.
 */
using Cognex.InSight.Job.Common;

namespace Cognex.InSight.Job.Ise.Tags
{
  public class UnknownTagTypeException: JobLoadException
  {
    public UnknownTagTypeException( string message ): base( message ) { }
  }
}
