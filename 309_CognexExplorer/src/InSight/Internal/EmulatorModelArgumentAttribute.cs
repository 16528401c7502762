/*
 * Attribute that carries one string, given to its constructor and read back through Argument.
 */
using System;

namespace Cognex.Explorer.InSight.Internal
{
    public class EmulatorModelArgumentAttribute : Attribute
    {
        public EmulatorModelArgumentAttribute(string argument)
        {
            Argument = argument;
        }

        public string Argument { get; private set; }
    }
}
