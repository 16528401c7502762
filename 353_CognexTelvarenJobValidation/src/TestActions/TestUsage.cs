using Cognex.Telvaren.Services;
using Cognex.Telvaren.Controls;

namespace Cognex.Telvaren.JobValidation.TestActions
{
    /// <summary>
    /// TestUsage is an enumeration of the possible usages for a test. Strictly speaking, it is not necessary to use this
    /// but it is provided to help characterize scripts, for the purposes of calling them into validation. Tests are either
    /// ValueCheck types (which return numbers, strings or booleans) or Defect types (which return non-numerics)
    /// </summary>
    public enum TestUsage
    {
        /// <summary>
        /// Default value, used when a script has not been characterized.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Scripts returning numbers, strings or booleans.
        /// </summary>
        ValueCheck = 1,
        /// <summary>
        /// Scripts returning non-numeric results.
        /// </summary>
        Defect = 2
    }
}
