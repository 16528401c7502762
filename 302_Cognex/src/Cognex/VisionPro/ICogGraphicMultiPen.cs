/*
 * Declares a contract for a set of custom drawing pens, each addressed by an integer key. Callers
 * create simple pens from a color, line width and line style with AddSimplePen. They can then
 * build interactive pens from three simple pen keys with AddInteractivePen, and both calls hand
 * back an int key. PenCount and GetPenKey let a caller walk the keys by index, and GetPenType
 * tells which kind a key names, which decides whether the simple or the interactive Get/Set
 * attribute pair applies. The interface holds no state or logic of its own, and each member
 * carries doc attributes that pull text from sections of CognexCore.merged.xml.
 */
namespace Cognex.VisionPro
{
  using System;
  using Cognex.VisionPro.Implementation.Internal;

  /// <summary>
  /// The interface-level remarks come from the ICogGraphicMultiPen node of the XML file. Each
  /// member's attributes select a function node by its vbname string and then a CONTENT,
  /// ERROR_HRESULTS, EVENTS or parameter subnode. The vbname, not the C# member name, picks the
  /// entry, so a member renamed here keeps its text only while its vbname string is left unchanged.
  /// </summary>
  [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/CONTENT' />")]
  [CogDocSummary("A CogGraphicMultiPen is an object that can hold pens used to draw graphics that may have many multi-colored sub-parts.")]
  public interface ICogGraphicMultiPen
  {
    [CogDocSummary("Returns the number of custom pens that have been defined.")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"PenCount\"]/CONTENT' />")]
    [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"PenCount\"]/ERROR_HRESULTS' />")]
    [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"PenCount\"]/EVENTS' />")]
    [CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"PenCount\"]/parameter[@retval=\"1\"]/CONTENT' />")]
    int PenCount { get; }

    /// <summary>
    /// Maps a position to a key. Index and key are separate numbers, and GetPenType, RemovePen and
    /// the attribute getters and setters take the key, not the index. CogMethodDescriptor gives the
    /// name PenKey, matching the vbname in its doc attributes, while the C# method name adds the
    /// Get prefix.
    /// </summary>
    [CogDocSummary("Returns the key for the pen at the given Index. Index must be in the range from 0 to PenCount-1 (inclusive).")]
    [CogMethodDescriptor("PenKey")]
    [CogDocParam("index", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"PenKey\"]/parameter[@name=\"Index\"]/CONTENT' />")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"PenKey\"]/CONTENT' />")]
    [CogDocReturns("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"PenKey\"]/parameter[@retval=\"1\"]/CONTENT' />")]
    [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"PenKey\"]/ERROR_HRESULTS' />")]
    [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"PenKey\"]/EVENTS' />")]
    int GetPenKey(int index);

    /// <summary>
    /// Takes a key, not an index, so enumerating by position means calling GetPenKey first and
    /// passing its result here. The returned CogGraphicMultiPenPenTypeConstants value tells the
    /// caller whether GetSimplePenAttributes or GetInteractivePenAttributes fits that key.
    /// </summary>
    [CogDocSummary("Returns the type (simple or interactive) of the pen with the given Key.")]
    [CogDocParam("key", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"PenType\"]/parameter[@name=\"Key\"]/CONTENT' />")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"PenType\"]/CONTENT' />")]
    [CogDocReturns("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"PenType\"]/parameter[@retval=\"1\"]/CONTENT' />")]
    [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"PenType\"]/ERROR_HRESULTS' />")]
    [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"PenType\"]/EVENTS' />")]
    CogGraphicMultiPenPenTypeConstants GetPenType(int key);

    /// <summary>
    /// The three arguments are the same three values that GetSimplePenAttributes hands back through
    /// out parameters and that SetSimplePenAttributes replaces, so a pen's settings can be read,
    /// partly changed and written back under one key. The returned key is the handle that
    /// AddInteractivePen accepts for any of its three states.
    /// </summary>
    [CogDocSummary("Creates a simple pen with the specified attributes and returns the key.")]
    [CogDocParam("color", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"AddSimplePen\"]/parameter[@name=\"Color\"]/CONTENT' />")]
    [CogDocParam("lineWidth", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"AddSimplePen\"]/parameter[@name=\"LineWidth\"]/CONTENT' />")]
    [CogDocParam("lineStyle", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"AddSimplePen\"]/parameter[@name=\"LineStyle\"]/CONTENT' />")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"AddSimplePen\"]/CONTENT' />")]
    [CogDocReturns("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"AddSimplePen\"]/parameter[@retval=\"1\"]/CONTENT' />")]
    [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"AddSimplePen\"]/ERROR_HRESULTS' />")]
    [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"AddSimplePen\"]/EVENTS' />")]
    int AddSimplePen(CogColorConstants color, int lineWidth, CogGraphicLineStyleConstants lineStyle);

    /// <summary>
    /// The three arguments are simple pen keys, one per state in the order normal, selected,
    /// dragged. The simple pens are therefore created first with AddSimplePen, and their returned
    /// keys are passed in here. The interactive pen is described only by these keys, as
    /// GetInteractivePenAttributes shows, rather than by a color, width and style of its own.
    /// </summary>
    [CogDocSummary("Creates an interactive pen based on the specified simple pens and returns the key.  The specified simple pen keys must already exist, and zero is a valid key meaning 'use the pen properties of the graphic for the given state'.")]
    [CogDocParam("simplePenKeyWhenNormal", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"AddInteractivePen\"]/parameter[@name=\"SimplePenKeyWhenNormal\"]/CONTENT' />")]
    [CogDocParam("simplePenKeyWhenSelected", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"AddInteractivePen\"]/parameter[@name=\"SimplePenKeyWhenSelected\"]/CONTENT' />")]
    [CogDocParam("simplePenKeyWhenDragged", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"AddInteractivePen\"]/parameter[@name=\"SimplePenKeyWhenDragged\"]/CONTENT' />")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"AddInteractivePen\"]/CONTENT' />")]
    [CogDocReturns("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"AddInteractivePen\"]/parameter[@retval=\"1\"]/CONTENT' />")]
    [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"AddInteractivePen\"]/ERROR_HRESULTS' />")]
    [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"AddInteractivePen\"]/EVENTS' />")]
    int AddInteractivePen(int simplePenKeyWhenNormal, int simplePenKeyWhenSelected, int simplePenKeyWhenDragged);

    /// <summary>
    /// Takes a key of either kind, so one call serves simple and interactive pens alike. An
    /// interactive pen names simple pens by key. Removing the interactive pen first and then the
    /// simple pens it named therefore fits the rule that a key still in use may not be removed.
    /// </summary>
    [CogDocSummary("Removes the custom pen with the specified Key. The Key must be an existing simple or interactive pen key that is not in use.")]
    [CogDocParam("key", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"RemovePen\"]/parameter[@name=\"Key\"]/CONTENT' />")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"RemovePen\"]/CONTENT' />")]
    [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"RemovePen\"]/ERROR_HRESULTS' />")]
    [CogDocReturns("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"RemovePen\"]/parameter[@retval=\"1\"]/CONTENT' />")]
    [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"RemovePen\"]/EVENTS' />")]
    void RemovePen(int key);

    /// <summary>
    /// Returns nothing directly and fills all three out parameters, which the caller must receive
    /// even when only one value is wanted. The key given should name a simple pen, which GetPenType
    /// can confirm beforehand.
    /// </summary>
    [CogDocSummary("Returns the attributes of the simple pen with the given Key.")]
    [CogDocParam("simplePenKey", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"GetSimplePenAttributes\"]/parameter[@name=\"SimplePenKey\"]/CONTENT' />")]
    [CogDocParam("color", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"GetSimplePenAttributes\"]/parameter[@name=\"Color\"]/CONTENT' />")]
    [CogDocParam("lineWidth", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"GetSimplePenAttributes\"]/parameter[@name=\"LineWidth\"]/CONTENT' />")]
    [CogDocParam("lineStyle", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"GetSimplePenAttributes\"]/parameter[@name=\"LineStyle\"]/CONTENT' />")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"GetSimplePenAttributes\"]/CONTENT' />")]
    [CogDocReturns("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"GetSimplePenAttributes\"]/parameter[@retval=\"1\"]/CONTENT' />")]
    [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"GetSimplePenAttributes\"]/ERROR_HRESULTS' />")]
    [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"GetSimplePenAttributes\"]/EVENTS' />")]
    void GetSimplePenAttributes(int simplePenKey, out CogColorConstants color, out int lineWidth, out CogGraphicLineStyleConstants lineStyle);

    /// <summary>
    /// Replaces all three attributes in one call, and no member sets just one of them. To change
    /// only the width, read the pen with GetSimplePenAttributes and pass back the color and style
    /// it returned. The key itself is not changed, so interactive pens that list this key go on
    /// naming the same pen.
    /// </summary>
    [CogDocSummary("Sets the attributes of the simple pen with the given Key.")]
    [CogDocParam("simplePenKey", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"SetSimplePenAttributes\"]/parameter[@name=\"SimplePenKey\"]/CONTENT' />")]
    [CogDocParam("color", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"SetSimplePenAttributes\"]/parameter[@name=\"Color\"]/CONTENT' />")]
    [CogDocParam("lineWidth", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"SetSimplePenAttributes\"]/parameter[@name=\"LineWidth\"]/CONTENT' />")]
    [CogDocParam("lineStyle", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"SetSimplePenAttributes\"]/parameter[@name=\"LineStyle\"]/CONTENT' />")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"SetSimplePenAttributes\"]/CONTENT' />")]
    [CogDocReturns("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"SetSimplePenAttributes\"]/parameter[@retval=\"1\"]/CONTENT' />")]
    [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"SetSimplePenAttributes\"]/ERROR_HRESULTS' />")]
    [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"SetSimplePenAttributes\"]/EVENTS' />")]
    void SetSimplePenAttributes(int simplePenKey, CogColorConstants color, int lineWidth, CogGraphicLineStyleConstants lineStyle);

    /// <summary>
    /// Yields the three simple pen keys stored for the normal, selected and dragged states, in the
    /// same parameter order that AddInteractivePen and SetInteractivePenAttributes take. A returned
    /// key can then go to GetSimplePenAttributes to read that state's color, width and style.
    /// </summary>
    [CogDocSummary("Returns the attributes of the interactive pen with the given Key.")]
    [CogDocParam("interactivePenKey", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"GetInteractivePenAttributes\"]/parameter[@name=\"InteractivePenKey\"]/CONTENT' />")]
    [CogDocParam("simplePenKeyWhenNormal", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"GetInteractivePenAttributes\"]/parameter[@name=\"SimplePenKeyWhenNormal\"]/CONTENT' />")]
    [CogDocParam("simplePenKeyWhenSelected", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"GetInteractivePenAttributes\"]/parameter[@name=\"SimplePenKeyWhenSelected\"]/CONTENT' />")]
    [CogDocParam("simplePenKeyWhenDragged", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"GetInteractivePenAttributes\"]/parameter[@name=\"SimplePenKeyWhenDragged\"]/CONTENT' />")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"GetInteractivePenAttributes\"]/CONTENT' />")]
    [CogDocReturns("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"GetInteractivePenAttributes\"]/parameter[@retval=\"1\"]/CONTENT' />")]
    [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"GetInteractivePenAttributes\"]/ERROR_HRESULTS' />")]
    [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"GetInteractivePenAttributes\"]/EVENTS' />")]
    void GetInteractivePenAttributes(int interactivePenKey, out int simplePenKeyWhenNormal, out int simplePenKeyWhenSelected, out int simplePenKeyWhenDragged);

    /// <summary>
    /// Re-points an existing interactive pen at three simple pen keys without issuing a new key, so
    /// callers that kept the interactive key need no update. As with AddInteractivePen, the simple
    /// pens named here are created beforehand with AddSimplePen.
    /// </summary>
    [CogDocSummary("Sets the attributes of the interactive pen with the given Key.")]
    [CogDocParam("interactivePenKey", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"SetInteractivePenAttributes\"]/parameter[@name=\"InteractivePenKey\"]/CONTENT' />")]
    [CogDocParam("simplePenKeyWhenNormal", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"SetInteractivePenAttributes\"]/parameter[@name=\"SimplePenKeyWhenNormal\"]/CONTENT' />")]
    [CogDocParam("simplePenKeyWhenSelected", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"SetInteractivePenAttributes\"]/parameter[@name=\"SimplePenKeyWhenSelected\"]/CONTENT' />")]
    [CogDocParam("simplePenKeyWhenDragged", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"SetInteractivePenAttributes\"]/parameter[@name=\"SimplePenKeyWhenDragged\"]/CONTENT' />")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"SetInteractivePenAttributes\"]/CONTENT' />")]
    [CogDocReturns("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"SetInteractivePenAttributes\"]/parameter[@retval=\"1\"]/CONTENT' />")]
    [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"SetInteractivePenAttributes\"]/ERROR_HRESULTS' />")]
    [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogGraphicMultiPen\"]/function[@vbname=\"SetInteractivePenAttributes\"]/EVENTS' />")]
    void SetInteractivePenAttributes(int interactivePenKey, int simplePenKeyWhenNormal, int simplePenKeyWhenSelected, int simplePenKeyWhenDragged);
  }
}
