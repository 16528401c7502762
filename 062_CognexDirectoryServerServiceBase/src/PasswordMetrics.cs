/*
 * Defines three password complexity levels, ordered Low, Medium, High by their default values 0 to
 * 2, and a struct that counts each character class and the total length.
 */
namespace Cognex.DirectoryServer.ServiceBase.Internal
{
    public enum PasswordComplexityLevel
    {
        Low,
        Medium,
        High
    }


    internal struct PasswordMetrics
    {
        public int LowerCaseCharCount;
        public int UpperCaseCharCount;
        public int NumberCount;
        public int NonAlphaNumCount;
        public int Length;
    }
}
