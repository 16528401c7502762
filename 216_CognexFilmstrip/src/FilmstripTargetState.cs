/*
 * Three states a filmstrip target can be in, with explicit values.
 */
namespace Cognex.Filmstrip
{
    public enum FilmstripTargetState
    {
        Idle = 0,
        Playing = 1,
        Recording = 2
    };
}
