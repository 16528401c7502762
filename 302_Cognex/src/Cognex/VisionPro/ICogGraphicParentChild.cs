/*
 * Declares the contract for graphics linked into a tree. Each graphic can point up to a Parent of
 * the same interface type and expose its Children as a CogGraphicChildren collection, and
 * GetParentFromChildTransform supplies an ICogTransform2D relating the two. The interface extends
 * ICogChangedEvent, so every implementer also carries that interface's members.
 */
namespace Cognex.VisionPro
{
  using Cognex.VisionPro.Implementation.Internal;

  [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicParentChild\"]/CONTENT' />")]
  [CogDocSummary("Interface implemented by any graphic that can be a parent and/or child.")]
  public interface ICogGraphicParentChild : ICogChangedEvent
  {
    /// <summary>
    /// Settable and typed as this same interface, so repeated Parent reads walk up the tree one
    /// level at a time.
    /// </summary>
    [CogDocSummary("Parent of this graphic.")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicParentChild\"]/function[@vbname=\"Parent\"]/CONTENT' />")]
    [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicParentChild\"]/function[@vbname=\"Parent\"]/ERROR_HRESULTS' />")]
    [CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicParentChild\"]/function[@vbname=\"Parent\"]/parameter[@retval=\"1\"]/CONTENT' />")]
    [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicParentChild\"]/function[@vbname=\"Parent\"]/EVENTS' />")]
    ICogGraphicParentChild Parent{get;set;}

    /// <summary>
    /// Read-only: callers reach the child set through the returned CogGraphicChildren object rather
    /// than replacing it.
    /// </summary>
    [CogDocSummary("Children of this graphic.")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicParentChild\"]/function[@vbname=\"Children\"]/CONTENT' />")]
    [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicParentChild\"]/function[@vbname=\"Children\"]/ERROR_HRESULTS' />")]
    [CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicParentChild\"]/function[@vbname=\"Children\"]/parameter[@retval=\"1\"]/CONTENT' />")]
    [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicParentChild\"]/function[@vbname=\"Children\"]/EVENTS' />")]
    CogGraphicChildren Children{get;}

    /// <summary>
    /// Unlike the other members it has no doc attributes, so it takes no text from
    /// CognexCore.merged.xml. It takes no arguments, so its result comes from the graphic's own
    /// state.
    /// </summary>
    ICogTransform2D GetParentFromChildTransform();
  }
}
