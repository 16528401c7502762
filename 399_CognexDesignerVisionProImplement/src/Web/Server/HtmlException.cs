/*
 * Exception that carries an HTTP status code, with an optional message, so a failed request can be
 * reported with that status.
 */
using System;

namespace Cognex.Designer.VisionPro.Implementation.Web.Server
{
   internal class HtmlException : Exception
   {
      public HtmlException(int statusCode)
      {
         this.StatusCode = statusCode;
      }

      public HtmlException(int statusCode, string message) : base(message)
      {
         this.StatusCode = statusCode;
      }

      public int StatusCode { get; }
   }
}
