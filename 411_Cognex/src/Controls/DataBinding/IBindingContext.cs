/*
 * An internal binding-context contract whose only member is a parameterless Remove.
 */
namespace Cognex.Controls.DataBinding
{
    internal interface IBindingContext
    {
        void Remove();
    }
}
