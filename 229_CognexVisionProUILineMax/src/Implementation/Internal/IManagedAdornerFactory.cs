using System;
using System.Windows;
using System.Windows.Documents;

namespace Cognex.VisionProUI.LineMax.Implementation.Internal
{
    /// <summary>Provides semantic for automatically adding and re-adding an Adorners provided by
    /// this instance to all elements for which its predicate evaluates TRUE.</summary>
    public interface IManagedAdornerFactory
    {
        /// <summary>Gets an adorner adorining the provided item.</summary>
        /// <remarks>When this method is provided an item that constitutes an entity the legitimacy
        /// of an <see cref="Adorner"/> that wraps it, it should create a distinct instance adorning
        /// that item.  Otherwise, clients should assume that when this method is provided an item
        /// they've never seen before, it should produce a null <see cref="Adorner"/> instance.</remarks>
        /// <param name="adornedUIElement">The UI element that may be adorned by the new instance of
        /// <see cref="Adorner"/>.</param>
        /// <param name="isStillAdorned">Method that returns true if the provided
        /// <see cref="UIElement"/> should be adorned by the returned instance of
        /// <see cref="Adorner"/>.</param>
        /// <returns>An instance of <see cref="Adorner"/> to be paired with the provided UIElement
        /// according to this factory's semantic rules, or null if this factory does not apply.</returns>
        Adorner Create(UIElement adornedUIElement, Func<UIElement, bool> isStillAdorned);

        /// <summary>Returns true when a previously-created instance of <see cref="Adorner"/> was
        /// created by this factory.</summary>
        /// <param name="existing">A potentially-null instance of <see cref="Adorner"/> that may have
        /// been created by this factory previously</param>
        /// <returns>True if the provided <see cref="Adorner"/> was created by this factory,
        /// otherwise false.</returns>
        bool FactoryCreated(Adorner existing);
    }
}
