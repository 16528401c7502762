/*
 * Exception with no members of its own, thrown by Snippet when pasted data lacks the expected copy
 * or cut header or cannot be pasted.
 */
namespace Cognex.InSight.Internal
{
  using System;
  using System.Runtime.InteropServices;

  /// <summary>
  /// The fixed GUID gives the class a stable COM identity.
  /// </summary>
  [Guid("99073A90-5DAA-4A42-AF0B-4125E50FE2B4")]
  public class BadSnippetException : Exception
  {
  }
}
