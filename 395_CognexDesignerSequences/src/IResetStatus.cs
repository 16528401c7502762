/*
 * Declares an internal, assembly-only contract with one parameterless void ResetStatus method.
 */
namespace Cognex.Designer.Sequences {
    internal interface IResetStatus {
        void ResetStatus();
    }
}
