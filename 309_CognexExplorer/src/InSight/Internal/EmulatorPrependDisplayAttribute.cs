/*
 * Attribute that carries one text string, fixed at construction because Text has no setter.
 */
using System;

namespace Cognex.Explorer.InSight.Internal
{
    public class EmulatorPrependDisplayAttribute : Attribute
    {
        public EmulatorPrependDisplayAttribute(string text)
        {
            Text = text;
        }

        public string Text { get; }
    }
}
