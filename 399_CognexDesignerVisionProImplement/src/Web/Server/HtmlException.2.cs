using System;

namespace Cognex.Designer.VisionPro.Implementation.Web.Server
{
  /// <summary>
  /// Exception type, that carries an HTTP status code.
  /// </summary>
  internal class HtmlException : Exception
  {
    private readonly int _statusCode;

    public HtmlException(int statusCode) 
    {
      _statusCode = statusCode;
    }

    public HtmlException(int statusCode, string message) : base(message)
    {
      _statusCode = statusCode;
    }

    public int StatusCode => _statusCode;
  }
}
