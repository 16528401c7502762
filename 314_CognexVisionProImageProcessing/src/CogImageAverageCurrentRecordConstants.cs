using System;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;
using System.Drawing;
using System.ComponentModel.Design;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.ImageProcessingDev;
using Cognex.VisionPro.ImageProcessingDev.Internal;




namespace Cognex.VisionPro.ImageProcessing
{
  /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogImageAverageCurrentRecordConstants"]/CONTENT' />
  [Flags]
  [CogDocSummaryAttribute("Enumeration of data that can be included in the tool's CurrentRecord.")]
  [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogImageAverageCurrentRecordConstants\"]/CONTENT' />")]
  public enum CogImageAverageCurrentRecordConstants 
  {
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogImageAverageCurrentRecordConstants"]/constant[@name="cogImageAverageCurrentRecordNone"]/CONTENT' />
    [CogDocSummaryAttribute("Do not include any records in the CurrentRecord.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogImageAverageCurrentRecordConstants\"]/constant[@name=\"cogImageAverageCurrentRecordNone\"]/CONTENT' />")]
    None = 0,
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogImageAverageCurrentRecordConstants"]/constant[@name="cogImageAverageCurrentRecordInputImage"]/CONTENT' />
    [CogDocSummaryAttribute("Include the input image in the CurrentRecord.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogImageAverageCurrentRecordConstants\"]/constant[@name=\"cogImageAverageCurrentRecordInputImage\"]/CONTENT' />")]
    InputImage = 0x02,
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogImageAverageCurrentRecordConstants"]/constant[@name="cogImageAverageCurrentRecordRegion"]/CONTENT' />
    [CogDocSummaryAttribute("Include the (interactive) region to be processed in the CurrentRecord.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogImageAverageCurrentRecordConstants\"]/constant[@name=\"cogImageAverageCurrentRecordRegion\"]/CONTENT' />")]
    Region = 0x04,
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogImageAverageCurrentRecordConstants"]/constant[@name="cogImageAverageCurrentRecordAll"]/CONTENT' />
    [CogDocSummaryAttribute("Include all possible records in the CurrentRecord.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogImageAverageCurrentRecordConstants\"]/constant[@name=\"cogImageAverageCurrentRecordAll\"]/CONTENT' />")]
    All = -1
  }





}
