/*
 * Internal four-value enumeration in which None, the first, has the default value zero.
 */
namespace Cognex.InSight.Controls.UI.Internal
{
    internal enum ActionType
    {
        None,
        Added,
        Inserted,
        Temporary,
    }
}
