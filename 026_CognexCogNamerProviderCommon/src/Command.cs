/*
 * Pairs a command name with parameters of any shape, held as a plain object.
 */
namespace Cognex.CogNamerProvider.Common
{
    public class Command
    {
        public string Name { get; set; }
        public object Parameters { get; set; }
    }
}
