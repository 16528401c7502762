// The error codes of SegmentException that the registration names; zero means no error, as in the
// other tools' exception codes.
namespace MivaNix.MiroDor
{
  public enum SegmentExceptionCodes
  {
    NoException = 0,
  }
}
