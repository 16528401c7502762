namespace Cognex.Designer.HMI.Internal
{
    /// <summary>
    /// Part 241's names of the saved element properties (no part held them; written from their caller,
    /// the page editor's paste command of part 180): each is the name the element's property is saved under.
    /// </summary>
    public static class ElementPropertyNames
    {
        /// <summary>The saved stacking order, Element.ZOrder.</summary>
        public const string ZOrder = "ZOrder";
    }
}
