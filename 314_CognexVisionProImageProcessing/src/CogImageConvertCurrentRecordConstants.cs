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
  /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogImageConvertCurrentRecordConstants"]/CONTENT' />
  [CogDocSummaryAttribute("Enumeration of data that can be included in the tool's CurrentRecord.")]
  [Flags]
  public enum CogImageConvertCurrentRecordConstants 
  {
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogImageConvertCurrentRecordConstants"]/constant[@name="None"]/CONTENT' />
    [CogDocSummaryAttribute("Do not include any records in the CurrentRecord.")]
    None = 0,
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogImageConvertCurrentRecordConstants"]/constant[@name="InputImage"]/CONTENT' />
    [CogDocSummaryAttribute("Include the input image in the CurrentRecord.")]
    InputImage,
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogImageConvertCurrentRecordConstants"]/constant[@name="Region"]/CONTENT' />
    [CogDocSummaryAttribute("Include the region to be processed in the CurrentRecord.")]
    Region,
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogImageConvertCurrentRecordConstants"]/constant[@name="All"]/CONTENT' />
    [CogDocSummaryAttribute("Include all possible records in the CurrentRecord.")]
    All = -1
  }







}
