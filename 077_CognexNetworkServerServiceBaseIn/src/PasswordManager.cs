/*
 * Defines three password complexity levels and a struct tallying lowercase, uppercase, digit and
 * other characters, plus length.
 */
using System.Security.Cryptography;

namespace Cognex.NetworkServer.ServiceBase.Internal
{
  public enum PasswordComplexityLevel
  {
    Low, Medium, High
  }

  struct PasswordMetrics
  {
    public int LowerCaseCharCount;
    public int UpperCaseCharCount;
    public int NumberCount;
    public int NonAlphaNumCount;
    public int Length;
  }
}
