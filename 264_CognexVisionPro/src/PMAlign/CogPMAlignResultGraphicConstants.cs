using System;
using System.Linq;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.PMAlign
{
    /// <summary>Constants used to specify desired result graphics.
    /// </summary>
    /// <seealso cref="Cognex.VisionPro.CogChangedEventArgs.Hint"/>
    /// <remarks><para>
    ///<include file='CognexPatmaxAlign.merged.xml' 
    ///    path='//enum[@name="CogPMAlignResultGraphicConstants"]/CONTENT' />
    ///</para>
    ///</remarks>
    [Flags]
    [CogDocRemarks("<include file='CognexPatmaxAlign.merged.xml' path='//enum[@name=\"CogPMAlignResultGraphicConstants\"]/CONTENT' />")]
    public enum CogPMAlignResultGraphicConstants
    {
        /// <summary>Draw no result graphics.
        /// </summary>
        /// <remarks>
        ///<include file='CognexPatmaxAlign.merged.xml' 
        ///    path='//enum[@name="CogPMAlignResultGraphicConstants"]/constant[@name="cogPMAlignResultGraphicNone"]/CONTENT' />
        /// </remarks>
        None = 0,

        /// <summary>Turn on tip text for result graphics.
        /// </summary>
        /// <remarks>
        ///<include file='CognexPatmaxAlign.merged.xml' 
        ///    path='//enum[@name="CogPMAlignResultGraphicConstants"]/constant[@name="cogPMAlignResultGraphicTipText"]/CONTENT' />
        /// </remarks>
        TipText = 0x1,

        /// <summary>Draw a cross at the pattern origin of this result.  The arms of the cross will be aligned with X &amp; Y axes of pattern space.
        /// </summary>
        /// <remarks>
        ///<include file='CognexPatmaxAlign.merged.xml' 
        ///    path='//enum[@name="CogPMAlignResultGraphicConstants"]/constant[@name="cogPMAlignResultGraphicOrigin"]/CONTENT' />
        /// </remarks>
        Origin = 0x2,

        /// <summary>Draw a bounding box around the match region for this result.  The bounding box will be aligned with the selected space of the run-time image.
        /// </summary>
        /// <remarks>
        ///<include file='CognexPatmaxAlign.merged.xml' 
        ///    path='//enum[@name="CogPMAlignResultGraphicConstants"]/constant[@name="cogPMAlignResultGraphicBoundingBox"]/CONTENT' />
        /// </remarks>
        BoundingBox = 0x4,

        /// <summary>Draw match features for this result.  Features drawn in red indicate poor matches, features drawn in yellow indicate fair matches, and features drawn in green indicate good matches.
        /// </summary>
        /// <remarks>
        ///<include file='CognexPatmaxAlign.merged.xml' 
        ///    path='//enum[@name="CogPMAlignResultGraphicConstants"]/constant[@name="cogPMAlignResultGraphicMatchFeatures"]/CONTENT' />
        /// </remarks>
        MatchFeatures = 0x10,

        /// <summary>Draw the match region for this result.  This is a mapped version of the TrainRegion indicating where the pattern was found in the run-time image.  If no TrainRegion is provided when training from shapes then TrainRegion is the bounding box of the shapes.
        /// </summary>
        /// <remarks>
        ///<include file='CognexPatmaxAlign.merged.xml' 
        ///    path='//enum[@name="CogPMAlignResultGraphicConstants"]/constant[@name="cogPMAlignResultGraphicMatchRegion"]/CONTENT' />
        /// </remarks>
        MatchRegion = 0x20,

        /// <summary>Draw the pattern origin coordinate axes.
        /// </summary>
        /// <remarks>
        ///<include file='CognexPatmaxAlign.merged.xml' 
        ///    path='//enum[@name="CogPMAlignResultGraphicConstants"]/constant[@name="cogPMAlignResultGraphicCoordinateAxes"]/CONTENT' />
        /// </remarks>
        CoordinateAxes = 0x40,
        
        /// <summary>Draw the matching shape models for this result.  This is a mapped version of the TrainShapeModels, clipped by TrainRegion if necessary, indicating where the pattern was found in the run-time image.
        /// </summary>
        /// <remarks>
        ///<include file='CognexPatmaxAlign.merged.xml' 
        ///    path='//enum[@name="CogPMAlignResultGraphicConstants"]/constant[@name="cogPMAlignResultGraphicMatchShapeModels"]/CONTENT' />
        /// </remarks>
        MatchShapeModels = 0x80,

        /// <summary>Draw the deformation grid for this result. This is the square, pixel aligned grid covering the training region in the training image, mapped through the deformation transform.
        /// </summary>
        /// <remarks>
        ///<include file='CognexPatmaxAlign.merged.xml' 
        ///    path='//enum[@name="CogPMAlignResultGraphicConstants"]/constant[@name="cogPMAlignResultGraphicFlexDeformationGrid"]/CONTENT' />
        /// </remarks>
        FlexDeformationGrid = 0x100,

        /// <summary>Draw all result graphics.
        /// </summary>
        /// <remarks>
        ///<include file='CognexPatmaxAlign.merged.xml' 
        ///    path='//enum[@name="CogPMAlignResultGraphicConstants"]/constant[@name="cogPMAlignResultGraphicAll"]/CONTENT' />
        /// </remarks>
        All = unchecked ((int)0xffffffff)
    };
}
