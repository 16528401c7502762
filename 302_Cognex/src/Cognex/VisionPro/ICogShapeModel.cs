/*
 * Declares a model feature that wraps one shape for use as a synthetic model. It adds the display
 * settings that shape needs as a graphic: visibility, selectability, color, line style and width,
 * tool-tip text and a polarity adornment. The wrapped shape is reached only through the read-only
 * Shape and is edited through its own ICogShape members. Subfeatures are reached by a count and by
 * an iterator created at a chosen start position, with no indexer. Boolean properties cross
 * interop as single bytes.
 */
namespace Cognex.VisionPro
{
    using System.Runtime.InteropServices;
    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro.Implementation.Internal;

    /// <summary>
    /// Extending ICogModelFeature lets any shape model be handled wherever a model feature is
    /// expected.
    /// </summary>
    [ CogDocSummaryAttribute("A CogShapeModel is an object that holds the weight and polarity information that should be applied to a shape (and its subfeatures, if any) when it is used as a synthetic model.")]
    [ CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShapeModel\"]/CONTENT' />" )]
    public interface ICogShapeModel :
        ICogModelFeature
    {
        /// <summary>
        /// Shape has a getter only, so the shape tied to a model cannot be reassigned through this
        /// interface. Changes go through the returned object's own members.
        /// </summary>
        [ CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShapeModel\"]/function[@vbname=\"Shape\"]/CONTENT' />" ) ]
        [ CogDocSummaryAttribute("Returns a reference to the shape object associated with this model feature. The Weight and Polarity are applied to this shape when it is used as a synthetic model.")]
        [ CogDocExceptionAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShapeModel\"]/function[@vbname=\"Shape\"]/ERROR_HRESULTS' />" ) ]
        [ CogDocEventAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShapeModel\"]/function[@vbname=\"Shape\"]/EVENTS' />" ) ]
        [ CogDocValueAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShapeModel\"]/function[@vbname=\"Shape\"]/parameter[@retval=\"1\"]/CONTENT' />" ) ]
        ICogShape Shape { get; }
        
        
        /// <summary>
        /// MarshalAs U1 on both the getter's return and the setter's parameter makes the bool cross
        /// interop as one byte instead of the default four-byte Win32 BOOL. Both accessors must
        /// keep the same setting, or reads and writes would disagree with the native side about the
        /// value's size.
        /// </summary>
        [ CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShapeModel\"]/function[@vbname=\"Interactive\"]/CONTENT' />" ) ]
        [ CogDocExceptionAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShapeModel\"]/function[@vbname=\"Interactive\"]/ERROR_HRESULTS' />" ) ]
        [ CogDocSummaryAttribute("Interactive property allow this graphic object to be selected. See GraphicDOFEnable for information on governing interactive manipulation of an object.")]
        [ CogDocEventAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShapeModel\"]/function[@vbname=\"Interactive\"]/EVENTS' />" ) ]
        [ CogDocValueAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShapeModel\"]/function[@vbname=\"Interactive\"]/parameter[@retval=\"1\"]/CONTENT' />" ) ]
        bool Interactive { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

        /// <summary>
        /// This is a read-write string. Nothing declared here limits its content, so any length or
        /// character limits are whatever implementations enforce.
        /// </summary>
        [ CogDocValueAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShapeModel\"]/function[@vbname=\"TipText\"]/parameter[@retval=\"1\"]/CONTENT' />" ) ]
        [ CogDocEventAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShapeModel\"]/function[@vbname=\"TipText\"]/EVENTS' />" ) ]
        [ CogDocExceptionAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShapeModel\"]/function[@vbname=\"TipText\"]/ERROR_HRESULTS' />" ) ]
        [ CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShapeModel\"]/function[@vbname=\"TipText\"]/CONTENT' />" ) ]
        [ CogDocSummaryAttribute("Text to describe this graphic in a tool tip.")]
        string TipText { get; set; }


        /// <summary>
        /// This is declared on the model itself, apart from the SelectedSpaceName on the object
        /// that Shape returns. Nothing here says whether setting one changes the other, so check
        /// the implementation before relying on them matching.
        /// </summary>
        [ CogDocValueAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShapeModel\"]/function[@vbname=\"SelectedSpaceName\"]/parameter[@retval=\"1\"]/CONTENT' />" ) ]
        [ CogDocEventAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShapeModel\"]/function[@vbname=\"SelectedSpaceName\"]/EVENTS' />" ) ]
        [ CogDocExceptionAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShapeModel\"]/function[@vbname=\"SelectedSpaceName\"]/ERROR_HRESULTS' />" ) ]
        [ CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShapeModel\"]/function[@vbname=\"SelectedSpaceName\"]/CONTENT' />" ) ]
        [ CogDocSummaryAttribute("Coordinate space in which this shape is to be interpreted.")]
        string SelectedSpaceName { get; set; }


        /// <summary>
        /// Visible uses the same one-byte bool marshalling as Interactive, on both accessors, for
        /// the same reason.
        /// </summary>
        [ CogDocExceptionAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShapeModel\"]/function[@vbname=\"Visible\"]/ERROR_HRESULTS' />" ) ]
        [ CogDocEventAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShapeModel\"]/function[@vbname=\"Visible\"]/EVENTS' />" ) ]
        [ CogDocValueAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShapeModel\"]/function[@vbname=\"Visible\"]/parameter[@retval=\"1\"]/CONTENT' />" ) ]
        [ CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShapeModel\"]/function[@vbname=\"Visible\"]/CONTENT' />" ) ]
        [ CogDocSummaryAttribute("Visible property of this graphic.")]
        bool Visible { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }


        /// <summary>
        /// The type is the CogColorConstants enumeration. A C# enum variable can hold any value of
        /// its underlying type through a cast, so a value outside the named constants can still be
        /// assigned.
        /// </summary>
        [ CogDocExceptionAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShapeModel\"]/function[@vbname=\"Color\"]/ERROR_HRESULTS' />" ) ]
        [ CogDocEventAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShapeModel\"]/function[@vbname=\"Color\"]/EVENTS' />" ) ]
        [ CogDocValueAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShapeModel\"]/function[@vbname=\"Color\"]/parameter[@retval=\"1\"]/CONTENT' />" ) ]
        [ CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShapeModel\"]/function[@vbname=\"Color\"]/CONTENT' />" ) ]
        [ CogDocSummaryAttribute("Color of this graphic. Can be any OLE_COLOR.")]
        CogColorConstants Color { get; set; }


        /// <summary>
        /// Like Color, this is an enumeration property. No range check is declared here.
        /// </summary>
        [ CogDocEventAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShapeModel\"]/function[@vbname=\"LineStyle\"]/EVENTS' />" ) ]
        [ CogDocExceptionAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShapeModel\"]/function[@vbname=\"LineStyle\"]/ERROR_HRESULTS' />" ) ]
        [ CogDocValueAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShapeModel\"]/function[@vbname=\"LineStyle\"]/parameter[@retval=\"1\"]/CONTENT' />" ) ]
        [ CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShapeModel\"]/function[@vbname=\"LineStyle\"]/CONTENT' />" ) ]
        [ CogDocSummaryAttribute("Line style of this graphic.")]
        CogGraphicLineStyleConstants LineStyle { get; set; }


        /// <summary>
        /// The type is int, so only whole-pixel widths can be set. A value of 2 means two screen
        /// pixels, not two units of the selected coordinate space.
        /// </summary>
        [ CogDocEventAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShapeModel\"]/function[@vbname=\"LineWidthInScreenPixels\"]/EVENTS' />" ) ]
        [ CogDocValueAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShapeModel\"]/function[@vbname=\"LineWidthInScreenPixels\"]/parameter[@retval=\"1\"]/CONTENT' />" ) ]
        [ CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShapeModel\"]/function[@vbname=\"LineWidthInScreenPixels\"]/CONTENT' />" ) ]
        [ CogDocExceptionAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShapeModel\"]/function[@vbname=\"LineWidthInScreenPixels\"]/ERROR_HRESULTS' />" ) ]
        [ CogDocSummaryAttribute("Line width (in screen pixels) of this graphic.")]
        int LineWidthInScreenPixels { get; set; }


        /// <summary>
        /// This is read-only. Together with CreateSubFeatureIterator, it is the only way this
        /// interface gives to reach subfeatures, since there is no indexer. A count of 0 means
        /// there is nothing to visit.
        /// </summary>
        [ CogDocEventAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShapeModel\"]/function[@vbname=\"SubFeatureCount\"]/EVENTS' />" ) ]
        [ CogDocExceptionAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShapeModel\"]/function[@vbname=\"SubFeatureCount\"]/ERROR_HRESULTS' />" ) ]
        [ CogDocValueAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShapeModel\"]/function[@vbname=\"SubFeatureCount\"]/parameter[@retval=\"1\"]/CONTENT' />" ) ]
        [ CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShapeModel\"]/function[@vbname=\"SubFeatureCount\"]/CONTENT' />" ) ]
        [ CogDocSummaryAttribute("Returns the number of subfeatures of this CogShapeModel. The subfeatures can be iterated by calling CreateSubFeatureIterator.")]
        int SubFeatureCount { get; }


        /// <summary>
        /// This is read-write and typed by its own enumeration, set apart from Color and LineStyle.
        /// It chooses how polarity is marked on the graphic.
        /// </summary>
        [ CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShapeModel\"]/function[@vbname=\"PolarityAdornment\"]/CONTENT' />" ) ]
        [ CogDocValueAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShapeModel\"]/function[@vbname=\"PolarityAdornment\"]/parameter[@retval=\"1\"]/CONTENT' />" ) ]
        [ CogDocSummaryAttribute("Returns/sets the polarity adornment of this CogShapeModel.")]
        [ CogDocExceptionAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShapeModel\"]/function[@vbname=\"PolarityAdornment\"]/ERROR_HRESULTS' />" ) ]
        [ CogDocEventAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShapeModel\"]/function[@vbname=\"PolarityAdornment\"]/EVENTS' />" ) ]
        CogShapeModelPolarityAdornmentConstants PolarityAdornment { get; set; }

        /// <summary>
        /// initialIndex sets the start position. With a SubFeatureCount of 3, passing -1 starts the
        /// iterator just past the third subfeature, at the end. Each call returns a separate
        /// object, so several iterators can be held over the same model at once.
        /// </summary>
        [ CogDocSummaryAttribute("Returns a newly created iterator for iterating over all subfeatures.  The iterator is positioned at the subfeature specified by InitialIndex.  A value of -1 creates an iterator that is positioned just after the last valid subfeature.")]
        [ CogDocReturnsAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShapeModel\"]/function[@vbname=\"CreateSubFeatureIterator\"]/parameter[@retval=\"1\"]/CONTENT' />" ) ]
        [ CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShapeModel\"]/function[@vbname=\"CreateSubFeatureIterator\"]/CONTENT' />" ) ]
        [ CogDocParamAttribute("initialIndex", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShapeModel\"]/function[@vbname=\"CreateSubFeatureIterator\"]/parameter[@name=\"InitialIndex\"]/CONTENT' />" ) ]
        [ CogDocEventAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShapeModel\"]/function[@vbname=\"CreateSubFeatureIterator\"]/EVENTS' />" ) ]
        [ CogDocExceptionAttribute("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogShapeModel\"]/function[@vbname=\"CreateSubFeatureIterator\"]/ERROR_HRESULTS' />" ) ]
        ICogModelFeatureIterator CreateSubFeatureIterator(int initialIndex);   
    }
}
