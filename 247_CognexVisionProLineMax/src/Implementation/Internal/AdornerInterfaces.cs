using System;
using System.Windows;
using System.Windows.Documents;

namespace Cognex.VisionPro.LineMax.Implementation.Internal
{
    /// <summary>
    /// Makes the adorners that an adorner manager puts on its elements and tells its own adorners apart; no part held it:
    /// written from its callers (ManagedAdorner, AdornerManager, DragAdorner).
    /// </summary>
    public interface ICogManagedAdornerFactory
    {
        Adorner Create(UIElement adornedUIElement, Func<UIElement, bool> isStillAdorned);
        bool FactoryCreated(Adorner existing);
    }

    /// <summary>Gives the one shared instance of T (AdornerManager's implementation).</summary>
    public interface ICogOnlyProvider<T>
    {
        T Only { get; }
    }
}
