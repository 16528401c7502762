// The error codes of ImageFileException that the registration names; zero means no error, as in the
// other tools' exception codes.
namespace MivaNix.ImageFile
{
  public enum ImageFileExceptionCodes
  {
    NoException = 0,
  }
}
