/*
 * Lists the five kinds of text a search can look in, numbered zero to four.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    internal enum LookIn
    {
        Formulas = 0,
        Values = 1,
        Comments = 2,
        OpcTags = 3,
        EasyTags = 4,
    }
}
