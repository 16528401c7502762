/*
 * Delegate type that hands back a configuration object once editing ends.
 */
namespace Cognex.Explorer.Common
{
    public delegate void ConfigureFinishedDelegate(object configuration);
}
