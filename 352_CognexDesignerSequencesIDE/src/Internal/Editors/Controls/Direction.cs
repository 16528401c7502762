/*
 * Declares the two directions, inward and outward, for editor controls.
 */
namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Controls
{
    enum Direction { In, Out };
}
