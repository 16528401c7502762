namespace Cognex.VisionProUI.Controls.ValueConverters
{
  /// <summary>
  /// Provides a static class help by which converter chain links can be established.
  /// </summary>
  public class PropertyValueConverterChainBuilder
  {
    /// <summary>
    /// Creates a chain link between the supplied <see cref="ChainablePropertyValueConverter"/> objects.
    /// </summary>
    /// <param name="link1">Reference to the link that will first run the set method
    /// on the chain and last run the get method on the chain.</param>
    /// <param name="link2">Reference to the link that will be attached after
    /// <paramref name="link1"/> in the chain.</param>
    public static void ConnectChainLinks(ChainablePropertyValueConverter link1,
      ChainablePropertyValueConverter link2)
    {
      // Both links are required.
      if (link1 == null) {
        throw new global::System.ArgumentNullException (nameof (link1));
      }

      if (link2 == null) {
        throw new global::System.ArgumentNullException (nameof (link2));
      }
      // link2 must be unlinked, or AttachNext throws NotSupportedException. It is inserted
      // directly after link1, ahead of whatever followed link1 before.
      link1.AttachNext (link2);
    }
    /// <summary>
    /// Creates a chain link of multiple <see cref="ChainablePropertyValueConverter"/>
    /// objects.
    /// </summary>
    /// <param name="links">Array of <see cref="ChainablePropertyValueConverter"/>
    /// objects in the order in which they the converters will be called when
    /// setting the final converter's raw value and getting it from the converter.
    /// </param>
    public static void ConnectChainLinks( ChainablePropertyValueConverter[] links )
    {
      if (links == null) {
        throw new global::System.ArgumentNullException(nameof(links));
      }

      // Index 0 is checked here because the loop below starts at 1. An empty or one-element array
      // links nothing.
      if (links.Length != 0 && links[0] == null) {
        throw new global::System.ArgumentNullException(nameof(links) + "[0]");
      }

      for (int i = 1; i < links.Length; i++) {
        if (links[i] == null) {
          throw new global::System.ArgumentNullException(string.Format("{0}[{1}]", nameof(links), i));
        }
        // Links are joined pairwise in array order. A null found partway through throws after the
        // earlier pairs are already attached.
        links[i - 1].AttachNext(links[i]);
      }
    }

    /// <summary>
    /// Detaches the supplied chain link from its previous link and its
    /// next link.
    /// </summary>
    /// <param name="link">Reference to the converter to detach from the
    /// chain.  The unlinked converter's PreviousConverter and NextConverter
    /// properties will both be null when this method returns.</param>
    public static void DetachChainLink(ChainablePropertyValueConverter link)
    {
      if (link == null) {
        throw new global::System.ArgumentNullException(nameof(link));
      }

      // Only one neighbour detaches the link. Its previous link removes it and joins to the link's
      // next; failing that, its next does. Either way both of its references end null. An isolated
      // link is left as is.
      if (link.PreviousConverter != null) {
        ((ChainablePropertyValueConverter)link.PreviousConverter).DetachNext();
      }
      else if (link.NextConverter != null) {
        ((ChainablePropertyValueConverter)link.NextConverter).DetachPrevious();
      }
    }

    /// <summary>
    /// Detaches the supplied chain links from its previous links and their
    /// next links.
    /// </summary>
    /// <remarks>
    /// This method uses an array as the parameter so that users can detach a
    /// long list of links with a single LINQ-syle expression.  The array indices
    /// can be arbitrary.
    /// </remarks>
    /// <param name="links">Reference to the converters to detach from the
    /// chain.  The unlinked converter's PreviousConverter and NextConverter
    /// properties will both be null when this method returns.</param>
    public static void DetachChainLinks(ChainablePropertyValueConverter [] links)
    {
      if (links == null) {
        throw new global::System.ArgumentNullException(nameof(links));
      }

      if (links.Length != 0 && links[0] == null) {
        throw new global::System.ArgumentNullException(nameof(links) + "[0]");
      }

      // Links are detached one at a time in array order. A null found partway through throws after
      // the earlier links are already detached.
      for (int i = 0; i < links.Length; i++) {
        if (links[i] == null) {
          throw new global::System.ArgumentNullException(string.Format("{0}[{1}]", nameof(links), i)); 
        }

        DetachChainLink(links[i]);
      }
    }
  }
}
