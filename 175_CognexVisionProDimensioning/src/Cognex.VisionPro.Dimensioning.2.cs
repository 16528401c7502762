namespace Cognex.VisionPro.Dimensioning {
    
    /// <summary>
    /// Enumeration of diagnostic data that can be provided in the Tool's
    /// LastRunRecord.
    /// </summary>
    /// <remarks>
    /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateLineParallelLastRunRecordDiagConstants&quot;]/CONTENT' />
    /// </remarks>
    [System.FlagsAttribute]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Enumeration of diagnostic data that can be provided in the Tool\'s LastRunRecord.")]
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateLinePara" +
        "llelLastRunRecordDiagConstants\"]/CONTENT\' />")]
    public enum CogCreateLineParallelLastRunRecordDiagConstants {
        
        /// <summary>
        /// No diagnostic data available for LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateLineParallelLastRunRecordDiagConstants&quot;]/constant[@name=&quot;cogCreateLineParallelLastRunRecordDiagNone&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateLi" +
            "neParallelLastRunRecordDiagConstants\"]/constant[@name=\"cogCreateLinePar" +
            "allelLastRunRecordDiagNone\"]/CONTENT\' />")]
        None = 0,
        
        /// <summary>
        /// Include a reference to the input image in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateLineParallelLastRunRecordDiagConstants&quot;]/constant[@name=&quot;cogCreateLineParallelLastRunRecordDiagInputImageByReference&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a reference to the input image in the LastRunRecord.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateLi" +
            "neParallelLastRunRecordDiagConstants\"]/constant[@name=\"cogCreateLinePar" +
            "allelLastRunRecordDiagInputImageByReference\"]/CONTENT\' />")]
        InputImageByReference = 1,
        
        /// <summary>
        /// Include a deep copy of the input image in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateLineParallelLastRunRecordDiagConstants&quot;]/constant[@name=&quot;cogCreateLineParallelLastRunRecordDiagInputImageDeepCopy&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a deep copy of the input image in the LastRunRecord.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateLi" +
            "neParallelLastRunRecordDiagConstants\"]/constant[@name=\"cogCreateLinePar" +
            "allelLastRunRecordDiagInputImageDeepCopy\"]/CONTENT\' />")]
        InputImageDeepCopy = 4,
        
        /// <summary>
        /// Include a copy of the given point graphic in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateLineParallelLastRunRecordDiagConstants&quot;]/constant[@name=&quot;cogCreateLineParallelLastRunRecordDiagPoint&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a copy of the given point graphic in the LastRunRecord.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateLi" +
            "neParallelLastRunRecordDiagConstants\"]/constant[@name=\"cogCreateLinePar" +
            "allelLastRunRecordDiagPoint\"]/CONTENT\' />")]
        Point = 16,
        
        /// <summary>
        /// Include a copy of the given line graphic in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateLineParallelLastRunRecordDiagConstants&quot;]/constant[@name=&quot;cogCreateLineParallelLastRunRecordDiagLine&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a copy of the given line graphic in the LastRunRecord.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateLi" +
            "neParallelLastRunRecordDiagConstants\"]/constant[@name=\"cogCreateLinePar" +
            "allelLastRunRecordDiagLine\"]/CONTENT\' />")]
        Line = 32,
        
        /// <summary>
        /// Include a reference to the result line in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateLineParallelLastRunRecordDiagConstants&quot;]/constant[@name=&quot;cogCreateLineParallelLastRunRecordDiagOutputLine&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a reference to the result line in the LastRunRecord.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateLi" +
            "neParallelLastRunRecordDiagConstants\"]/constant[@name=\"cogCreateLinePar" +
            "allelLastRunRecordDiagOutputLine\"]/CONTENT\' />")]
        OutputLine = 64,
        
        /// <summary>
        /// Include all available diagnostic data for LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateLineParallelLastRunRecordDiagConstants&quot;]/constant[@name=&quot;cogCreateLineParallelLastRunRecordDiagAll&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateLi" +
            "neParallelLastRunRecordDiagConstants\"]/constant[@name=\"cogCreateLinePar" +
            "allelLastRunRecordDiagAll\"]/CONTENT\' />")]
        All = -1,
    }
    
    /// <summary>
    /// Enumeration of data that can be provided in the Tool's CurrentRecord.
    /// </summary>
    /// <remarks>
    /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateLinePerpendicularCurrentRecordConstants&quot;]/CONTENT' />
    /// </remarks>
    [System.FlagsAttribute]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Enumeration of data that can be provided in the Tool\'s CurrentRecord.")]
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateLine" +
        "PerpendicularCurrentRecordConstants\"]/CONTENT\' />")]
    public enum CogCreateLinePerpendicularCurrentRecordConstants {
        
        /// <summary>
        /// No anchor geometries in the CurrentRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateLinePerpendicularCurrentRecordConstants&quot;]/constant[@name=&quot;cogCreateLinePerpendicularCurrentRecordNone&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateLine" +
            "PerpendicularCurrentRecordConstants\"]/constant[@name=\"cogCreateLinePerp" +
            "endicularCurrentRecordNone\"]/CONTENT\' />")]
        None = 0,
        
        /// <summary>
        /// Include a reference to the input image in the CurrentRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateLinePerpendicularCurrentRecordConstants&quot;]/constant[@name=&quot;cogCreateLinePerpendicularCurrentRecordInputImage&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateLine" +
            "PerpendicularCurrentRecordConstants\"]/constant[@name=\"cogCreateLinePerp" +
            "endicularCurrentRecordInputImage\"]/CONTENT\' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a reference to the input image in the CurrentRecord.")]
        InputImage = 1,
        
        /// <summary>
        /// Include a reference to the given point graphic in the CurrentRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateLinePerpendicularCurrentRecordConstants&quot;]/constant[@name=&quot;cogCreateLinePerpendicularCurrentRecordPoint&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateLine" +
            "PerpendicularCurrentRecordConstants\"]/constant[@name=\"cogCreateLinePerp" +
            "endicularCurrentRecordPoint\"]/CONTENT\' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a reference to the given point graphic in the CurrentRecord.")]
        Point = 2,
        
        /// <summary>
        /// Include a reference to the given line graphic in the CurrentRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateLinePerpendicularCurrentRecordConstants&quot;]/constant[@name=&quot;cogCreateLinePerpendicularCurrentRecordLine&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a reference to the given line graphic in the CurrentRecord.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateLine" +
            "PerpendicularCurrentRecordConstants\"]/constant[@name=\"cogCreateLinePerp" +
            "endicularCurrentRecordLine\"]/CONTENT\' />")]
        Line = 4,
        
        /// <summary>
        /// Include all available data in the CurrentRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateLinePerpendicularCurrentRecordConstants&quot;]/constant[@name=&quot;cogCreateLinePerpendicularCurrentRecordAll&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateLine" +
            "PerpendicularCurrentRecordConstants\"]/constant[@name=\"cogCreateLinePerp" +
            "endicularCurrentRecordAll\"]/CONTENT\' />")]
        All = -1,
    }
    
    /// <summary>
    /// Enumeration of non-diagnostic data that can be provided in the Tool's
    /// LastRunRecord.
    /// </summary>
    /// <remarks>
    /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateLinePerpendicularLastRunRecordConstants&quot;]/CONTENT' />
    /// </remarks>
    [System.FlagsAttribute]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Enumeration of non-diagnostic data that can be provided in the Tool\'s LastRunReco" +
        "rd.")]
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateLine" +
        "PerpendicularLastRunRecordConstants\"]/CONTENT\' />")]
    public enum CogCreateLinePerpendicularLastRunRecordConstants {
        
        /// <summary>
        /// No client-relevant data in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateLinePerpendicularLastRunRecordConstants&quot;]/constant[@name=&quot;cogCreateLinePerpendicularLastRunRecordNone&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateLine" +
            "PerpendicularLastRunRecordConstants\"]/constant[@name=\"cogCreateLinePerp" +
            "endicularLastRunRecordNone\"]/CONTENT\' />")]
        None = 0,
        
        /// <summary>
        /// Include all available data in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateLinePerpendicularLastRunRecordConstants&quot;]/constant[@name=&quot;cogCreateLinePerpendicularLastRunRecordAll&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateLine" +
            "PerpendicularLastRunRecordConstants\"]/constant[@name=\"cogCreateLinePerp" +
            "endicularLastRunRecordAll\"]/CONTENT\' />")]
        All = -1,
    }
    
    /// <summary>
    /// Enumeration of diagnostic data that can be provided in the Tool's
    /// LastRunRecord.
    /// </summary>
    /// <remarks>
    /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateLinePerpendicularLastRunRecordDiagConstants&quot;]/CONTENT' />
    /// </remarks>
    [System.FlagsAttribute]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Enumeration of diagnostic data that can be provided in the Tool\'s LastRunRecord.")]
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateLine" +
        "PerpendicularLastRunRecordDiagConstants\"]/CONTENT\' />")]
    public enum CogCreateLinePerpendicularLastRunRecordDiagConstants {
        
        /// <summary>
        /// No diagnostic data available for LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateLinePerpendicularLastRunRecordDiagConstants&quot;]/constant[@name=&quot;cogCreateLinePerpendicularLastRunRecordDiagNone&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateLine" +
            "PerpendicularLastRunRecordDiagConstants\"]/constant[@name=\"cogCreateLine" +
            "PerpendicularLastRunRecordDiagNone\"]/CONTENT\' />")]
        None = 0,
        
        /// <summary>
        /// Include a reference to the input image in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateLinePerpendicularLastRunRecordDiagConstants&quot;]/constant[@name=&quot;cogCreateLinePerpendicularLastRunRecordDiagInputImageByReference&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateLine" +
            "PerpendicularLastRunRecordDiagConstants\"]/constant[@name=\"cogCreateLine" +
            "PerpendicularLastRunRecordDiagInputImageByReference\"]/CONTENT\' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a reference to the input image in the LastRunRecord.")]
        InputImageByReference = 1,
        
        /// <summary>
        /// Include a deep copy of the input image in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateLinePerpendicularLastRunRecordDiagConstants&quot;]/constant[@name=&quot;cogCreateLinePerpendicularLastRunRecordDiagInputImageDeepCopy&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateLine" +
            "PerpendicularLastRunRecordDiagConstants\"]/constant[@name=\"cogCreateLine" +
            "PerpendicularLastRunRecordDiagInputImageDeepCopy\"]/CONTENT\' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a deep copy of the input image in the LastRunRecord.")]
        InputImageDeepCopy = 4,
        
        /// <summary>
        /// Include a copy of the given point graphic in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateLinePerpendicularLastRunRecordDiagConstants&quot;]/constant[@name=&quot;cogCreateLinePerpendicularLastRunRecordDiagPoint&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateLine" +
            "PerpendicularLastRunRecordDiagConstants\"]/constant[@name=\"cogCreateLine" +
            "PerpendicularLastRunRecordDiagPoint\"]/CONTENT\' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a copy of the given point graphic in the LastRunRecord.")]
        Point = 16,
        
        /// <summary>
        /// Include a copy of the given line graphic in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateLinePerpendicularLastRunRecordDiagConstants&quot;]/constant[@name=&quot;cogCreateLinePerpendicularLastRunRecordDiagLine&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateLine" +
            "PerpendicularLastRunRecordDiagConstants\"]/constant[@name=\"cogCreateLine" +
            "PerpendicularLastRunRecordDiagLine\"]/CONTENT\' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a copy of the given line graphic in the LastRunRecord.")]
        Line = 32,
        
        /// <summary>
        /// Include a reference to the result line in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateLinePerpendicularLastRunRecordDiagConstants&quot;]/constant[@name=&quot;cogCreateLinePerpendicularLastRunRecordDiagOutputLine&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateLine" +
            "PerpendicularLastRunRecordDiagConstants\"]/constant[@name=\"cogCreateLine" +
            "PerpendicularLastRunRecordDiagOutputLine\"]/CONTENT\' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a reference to the result line in the LastRunRecord.")]
        OutputLine = 64,
        
        /// <summary>
        /// Include all available diagnostic data for LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateLinePerpendicularLastRunRecordDiagConstants&quot;]/constant[@name=&quot;cogCreateLinePerpendicularLastRunRecordDiagAll&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateLine" +
            "PerpendicularLastRunRecordDiagConstants\"]/constant[@name=\"cogCreateLine" +
            "PerpendicularLastRunRecordDiagAll\"]/CONTENT\' />")]
        All = -1,
    }
    
    /// <summary>
    /// Enumeration of data that can be provided in the Tool's CurrentRecord.
    /// </summary>
    /// <remarks>
    /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateSegmentAvgSegsCurrentRecordConstants&quot;]/CONTENT' />
    /// </remarks>
    [System.FlagsAttribute]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Enumeration of data that can be provided in the Tool\'s CurrentRecord.")]
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateSegm" +
        "entAvgSegsCurrentRecordConstants\"]/CONTENT\' />")]
    public enum CogCreateSegmentAvgSegsCurrentRecordConstants {
        
        /// <summary>
        /// No anchor geometries and result graphic in the CurrentRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateSegmentAvgSegsCurrentRecordConstants&quot;]/constant[@name=&quot;cogCreateSegmentAvgSegsCurrentRecordNone&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateSegm" +
            "entAvgSegsCurrentRecordConstants\"]/constant[@name=\"cogCreateSegmentAvgS" +
            "egsCurrentRecordNone\"]/CONTENT\' />")]
        None = 0,
        
        /// <summary>
        /// Include a reference to the input image in the CurrentRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateSegmentAvgSegsCurrentRecordConstants&quot;]/constant[@name=&quot;cogCreateSegmentAvgSegsCurrentRecordInputImage&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a reference to the input image in the CurrentRecord.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateSegm" +
            "entAvgSegsCurrentRecordConstants\"]/constant[@name=\"cogCreateSegmentAvgS" +
            "egsCurrentRecordInputImage\"]/CONTENT\' />")]
        InputImage = 1,
        
        /// <summary>
        /// Include a reference to the given line segment A graphic in the CurrentRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateSegmentAvgSegsCurrentRecordConstants&quot;]/constant[@name=&quot;cogCreateSegmentAvgSegsCurrentRecordSegmentA&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a reference to the given line segment A graphic in the CurrentRecord.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateSegm" +
            "entAvgSegsCurrentRecordConstants\"]/constant[@name=\"cogCreateSegmentAvgS" +
            "egsCurrentRecordSegmentA\"]/CONTENT\' />")]
        SegmentA = 2,
        
        /// <summary>
        /// Include a reference to the given line segment B graphic in the CurrentRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateSegmentAvgSegsCurrentRecordConstants&quot;]/constant[@name=&quot;cogCreateSegmentAvgSegsCurrentRecordSegmentB&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a reference to the given line segment B graphic in the CurrentRecord.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateSegm" +
            "entAvgSegsCurrentRecordConstants\"]/constant[@name=\"cogCreateSegmentAvgS" +
            "egsCurrentRecordSegmentB\"]/CONTENT\' />")]
        SegmentB = 4,
        
        /// <summary>
        /// Include all available data in the CurrentRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateSegmentAvgSegsCurrentRecordConstants&quot;]/constant[@name=&quot;cogCreateSegmentAvgSegsCurrentRecordAll&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateSegm" +
            "entAvgSegsCurrentRecordConstants\"]/constant[@name=\"cogCreateSegmentAvgS" +
            "egsCurrentRecordAll\"]/CONTENT\' />")]
        All = -1,
    }
    
    /// <summary>
    /// Enumeration of non-diagnostic data that can be provided in the Tool's
    /// LastRunRecord.
    /// </summary>
    /// <remarks>
    /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateSegmentAvgSegsLastRunRecordConstants&quot;]/CONTENT' />
    /// </remarks>
    [System.FlagsAttribute]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Enumeration of non-diagnostic data that can be provided in the Tool\'s LastRunReco" +
        "rd.")]
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateSegm" +
        "entAvgSegsLastRunRecordConstants\"]/CONTENT\' />")]
    public enum CogCreateSegmentAvgSegsLastRunRecordConstants {
        
        /// <summary>
        /// No client-relevant data in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateSegmentAvgSegsLastRunRecordConstants&quot;]/constant[@name=&quot;cogCreateSegmentAvgSegsLastRunRecordNone&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateSegm" +
            "entAvgSegsLastRunRecordConstants\"]/constant[@name=\"cogCreateSegmentAvgS" +
            "egsLastRunRecordNone\"]/CONTENT\' />")]
        None = 0,
        
        /// <summary>
        /// Include all available data in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateSegmentAvgSegsLastRunRecordConstants&quot;]/constant[@name=&quot;cogCreateSegmentAvgSegsLastRunRecordAll&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateSegm" +
            "entAvgSegsLastRunRecordConstants\"]/constant[@name=\"cogCreateSegmentAvgS" +
            "egsLastRunRecordAll\"]/CONTENT\' />")]
        All = -1,
    }
    
    /// <summary>
    /// Enumeration of diagnostic data that can be provided in the Tool's
    /// LastRunRecord.
    /// </summary>
    /// <remarks>
    /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateSegmentAvgSegsLastRunRecordDiagConstants&quot;]/CONTENT' />
    /// </remarks>
    [System.FlagsAttribute]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Enumeration of diagnostic data that can be provided in the Tool\'s LastRunRecord.")]
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateSegm" +
        "entAvgSegsLastRunRecordDiagConstants\"]/CONTENT\' />")]
    public enum CogCreateSegmentAvgSegsLastRunRecordDiagConstants {
        
        /// <summary>
        /// No diagnostic data available for LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateSegmentAvgSegsLastRunRecordDiagConstants&quot;]/constant[@name=&quot;cogCreateSegmentAvgSegsLastRunRecordDiagNone&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateSegm" +
            "entAvgSegsLastRunRecordDiagConstants\"]/constant[@name=\"cogCreateSegment" +
            "AvgSegsLastRunRecordDiagNone\"]/CONTENT\' />")]
        None = 0,
        
        /// <summary>
        /// Include a reference to the input image in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateSegmentAvgSegsLastRunRecordDiagConstants&quot;]/constant[@name=&quot;cogCreateSegmentAvgSegsLastRunRecordDiagInputImageByReference&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateSegm" +
            "entAvgSegsLastRunRecordDiagConstants\"]/constant[@name=\"cogCreateSegment" +
            "AvgSegsLastRunRecordDiagInputImageByReference\"]/CONTENT\' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a reference to the input image in the LastRunRecord.")]
        InputImageByReference = 1,
        
        /// <summary>
        /// Include a deep copy of the input image in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateSegmentAvgSegsLastRunRecordDiagConstants&quot;]/constant[@name=&quot;cogCreateSegmentAvgSegsLastRunRecordDiagInputImageDeepCopy&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a deep copy of the input image in the LastRunRecord.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateSegm" +
            "entAvgSegsLastRunRecordDiagConstants\"]/constant[@name=\"cogCreateSegment" +
            "AvgSegsLastRunRecordDiagInputImageDeepCopy\"]/CONTENT\' />")]
        InputImageDeepCopy = 4,
        
        /// <summary>
        /// Include a copy of the given line segment A graphic in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateSegmentAvgSegsLastRunRecordDiagConstants&quot;]/constant[@name=&quot;cogCreateSegmentAvgSegsLastRunRecordDiagSegmentA&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a copy of the given line segment A graphic in the LastRunRecord.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateSegm" +
            "entAvgSegsLastRunRecordDiagConstants\"]/constant[@name=\"cogCreateSegment" +
            "AvgSegsLastRunRecordDiagSegmentA\"]/CONTENT\' />")]
        SegmentA = 16,
        
        /// <summary>
        /// Include a copy of the given line segment B graphic in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateSegmentAvgSegsLastRunRecordDiagConstants&quot;]/constant[@name=&quot;cogCreateSegmentAvgSegsLastRunRecordDiagSegmentB&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateSegm" +
            "entAvgSegsLastRunRecordDiagConstants\"]/constant[@name=\"cogCreateSegment" +
            "AvgSegsLastRunRecordDiagSegmentB\"]/CONTENT\' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a copy of the given line segment B graphic in the LastRunRecord.")]
        SegmentB = 32,
        
        /// <summary>
        /// Include a reference to the result line segment graphic in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateSegmentAvgSegsLastRunRecordDiagConstants&quot;]/constant[@name=&quot;cogCreateSegmentAvgSegsLastRunRecordDiagOutputSegment&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateSegm" +
            "entAvgSegsLastRunRecordDiagConstants\"]/constant[@name=\"cogCreateSegment" +
            "AvgSegsLastRunRecordDiagOutputSegment\"]/CONTENT\' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a reference to the result line segment graphic in the LastRunRecord.")]
        OutputSegment = 64,
        
        /// <summary>
        /// Include all available diagnostic data for LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateSegmentAvgSegsLastRunRecordDiagConstants&quot;]/constant[@name=&quot;cogCreateSegmentAvgSegsLastRunRecordDiagAll&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateSegm" +
            "entAvgSegsLastRunRecordDiagConstants\"]/constant[@name=\"cogCreateSegment" +
            "AvgSegsLastRunRecordDiagAll\"]/CONTENT\' />")]
        All = -1,
    }
    
    /// <summary>
    /// Enumeration of data that can be provided in the Tool's CurrentRecord.
    /// </summary>
    /// <remarks>
    /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateSegmentCurrentRecordConstants&quot;]/CONTENT' />
    /// </remarks>
    [System.FlagsAttribute]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Enumeration of data that can be provided in the Tool\'s CurrentRecord.")]
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateSegm" +
        "entCurrentRecordConstants\"]/CONTENT\' />")]
    public enum CogCreateSegmentCurrentRecordConstants {
        
        /// <summary>
        /// No anchor geometries and result graphic in the CurrentRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateSegmentCurrentRecordConstants&quot;]/constant[@name=&quot;cogCreateSegmentCurrentRecordNone&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateSegm" +
            "entCurrentRecordConstants\"]/constant[@name=\"cogCreateSegmentCurrentReco" +
            "rdNone\"]/CONTENT\' />")]
        None = 0,
        
        /// <summary>
        /// Include a reference to the input image in the CurrentRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateSegmentCurrentRecordConstants&quot;]/constant[@name=&quot;cogCreateSegmentCurrentRecordInputImage&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a reference to the input image in the CurrentRecord.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateSegm" +
            "entCurrentRecordConstants\"]/constant[@name=\"cogCreateSegmentCurrentReco" +
            "rdInputImage\"]/CONTENT\' />")]
        InputImage = 1,
        
        /// <summary>
        /// Include a reference to the input line segment graphic in the CurrentRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateSegmentCurrentRecordConstants&quot;]/constant[@name=&quot;cogCreateSegmentCurrentRecordInputSegment&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a reference to the input line segment graphic in the CurrentRecord.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateSegm" +
            "entCurrentRecordConstants\"]/constant[@name=\"cogCreateSegmentCurrentReco" +
            "rdInputSegment\"]/CONTENT\' />")]
        InputSegment = 2,
        
        /// <summary>
        /// Include all available data in the CurrentRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateSegmentCurrentRecordConstants&quot;]/constant[@name=&quot;cogCreateSegmentCurrentRecordAll&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateSegm" +
            "entCurrentRecordConstants\"]/constant[@name=\"cogCreateSegmentCurrentReco" +
            "rdAll\"]/CONTENT\' />")]
        All = -1,
    }
    
    /// <summary>
    /// Enumeration of non-diagnostic data that can be provided in the Tool's
    /// LastRunRecord.
    /// </summary>
    /// <remarks>
    /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateSegmentLastRunRecordConstants&quot;]/CONTENT' />
    /// </remarks>
    [System.FlagsAttribute]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Enumeration of non-diagnostic data that can be provided in the Tool\'s LastRunReco" +
        "rd.")]
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateSegm" +
        "entLastRunRecordConstants\"]/CONTENT\' />")]
    public enum CogCreateSegmentLastRunRecordConstants {
        
        /// <summary>
        /// No client-relevant data in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateSegmentLastRunRecordConstants&quot;]/constant[@name=&quot;cogCreateSegmentLastRunRecordNone&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateSegm" +
            "entLastRunRecordConstants\"]/constant[@name=\"cogCreateSegmentLastRunRec" +
            "ordNone\"]/CONTENT\' />")]
        None = 0,
        
        /// <summary>
        /// Include all available data in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateSegmentLastRunRecordConstants&quot;]/constant[@name=&quot;cogCreateSegmentLastRunRecordAll&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateSegm" +
            "entLastRunRecordConstants\"]/constant[@name=\"cogCreateSegmentLastRunRec" +
            "ordAll\"]/CONTENT\' />")]
        All = -1,
    }
    
    /// <summary>
    /// Enumeration of diagnostic data that can be provided in the Tool's
    /// LastRunRecord.
    /// </summary>
    /// <remarks>
    /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateSegmentLastRunRecordDiagConstants&quot;]/CONTENT' />
    /// </remarks>
    [System.FlagsAttribute]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Enumeration of diagnostic data that can be provided in the Tool\'s LastRunRecord.")]
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateSegm" +
        "entLastRunRecordDiagConstants\"]/CONTENT\' />")]
    public enum CogCreateSegmentLastRunRecordDiagConstants {
        
        /// <summary>
        /// No diagnostic data available for LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateSegmentLastRunRecordDiagConstants&quot;]/constant[@name=&quot;cogCreateSegmentLastRunRecordDiagNone&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateSegm" +
            "entLastRunRecordDiagConstants\"]/constant[@name=\"cogCreateSegmentLastRun" +
            "RecordDiagNone\"]/CONTENT\' />")]
        None = 0,
        
        /// <summary>
        /// Include a reference to the input image in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateSegmentLastRunRecordDiagConstants&quot;]/constant[@name=&quot;cogCreateSegmentLastRunRecordDiagInputImageByReference&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateSegm" +
            "entLastRunRecordDiagConstants\"]/constant[@name=\"cogCreateSegmentLastRun" +
            "RecordDiagInputImageByReference\"]/CONTENT\' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a reference to the input image in the LastRunRecord.")]
        InputImageByReference = 1,
        
        /// <summary>
        /// Include a deep copy of the input image in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateSegmentLastRunRecordDiagConstants&quot;]/constant[@name=&quot;cogCreateSegmentLastRunRecordDiagInputImageDeepCopy&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a deep copy of the input image in the LastRunRecord.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateSegm" +
            "entLastRunRecordDiagConstants\"]/constant[@name=\"cogCreateSegmentLastRun" +
            "RecordDiagInputImageDeepCopy\"]/CONTENT\' />")]
        InputImageDeepCopy = 4,
        
        /// <summary>
        /// Include the output line segment graphic in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateSegmentLastRunRecordDiagConstants&quot;]/constant[@name=&quot;cogCreateSegmentLastRunRecordDiagOutputSegment&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateSegm" +
            "entLastRunRecordDiagConstants\"]/constant[@name=\"cogCreateSegmentLastRun" +
            "RecordDiagOutputSegment\"]/CONTENT\' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include the output line segment graphic in the LastRunRecord.")]
        OutputSegment = 16,
        
        /// <summary>
        /// Include all available diagnostic data for LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogCreateSegmentLastRunRecordDiagConstants&quot;]/constant[@name=&quot;cogCreateSegmentLastRunRecordDiagAll&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogCreateSegm" +
            "entLastRunRecordDiagConstants\"]/constant[@name=\"cogCreateSegmentLastRun" +
            "RecordDiagAll\"]/CONTENT\' />")]
        All = -1,
    }
    
    /// <summary>
    /// Enumeration of data that can be provided in the Tool's CurrentRecord.
    /// </summary>
    /// <remarks>
    /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogDistanceCircleCircleCurrentRecordConstants&quot;]/CONTENT' />
    /// </remarks>
    [System.FlagsAttribute]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Enumeration of data that can be provided in the Tool\'s CurrentRecord.")]
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogDistanceCir" +
        "cleCircleCurrentRecordConstants\"]/CONTENT\' />")]
    public enum CogDistanceCircleCircleCurrentRecordConstants {
        
        /// <summary>
        /// No anchor geometries and result graphic in the CurrentRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogDistanceCircleCircleCurrentRecordConstants&quot;]/constant[@name=&quot;cogDistanceCircleCircleCurrentRecordNone&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogDistanceCir" +
            "cleCircleCurrentRecordConstants\"]/constant[@name=\"cogDistanceCircleCirc" +
            "leCurrentRecordNone\"]/CONTENT\' />")]
        None = 0,
        
        /// <summary>
        /// Include a reference to the input image in the CurrentRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogDistanceCircleCircleCurrentRecordConstants&quot;]/constant[@name=&quot;cogDistanceCircleCircleCurrentRecordInputImage&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a reference to the input image in the CurrentRecord.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogDistanceCir" +
            "cleCircleCurrentRecordConstants\"]/constant[@name=\"cogDistanceCircleCirc" +
            "leCurrentRecordInputImage\"]/CONTENT\' />")]
        InputImage = 1,
        
        /// <summary>
        /// Include a reference to the given circle A graphic in the CurrentRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogDistanceCircleCircleCurrentRecordConstants&quot;]/constant[@name=&quot;cogDistanceCircleCircleCurrentRecordCircleA&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogDistanceCir" +
            "cleCircleCurrentRecordConstants\"]/constant[@name=\"cogDistanceCircleCirc" +
            "leCurrentRecordCircleA\"]/CONTENT\' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a reference to the given circle A graphic in the CurrentRecord.")]
        CircleA = 2,
        
        /// <summary>
        /// Include a reference to the given circle B graphic in the CurrentRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogDistanceCircleCircleCurrentRecordConstants&quot;]/constant[@name=&quot;cogDistanceCircleCircleCurrentRecordCircleB&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogDistanceCir" +
            "cleCircleCurrentRecordConstants\"]/constant[@name=\"cogDistanceCircleCirc" +
            "leCurrentRecordCircleB\"]/CONTENT\' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a reference to the given circle B graphic in the CurrentRecord.")]
        CircleB = 4,
        
        /// <summary>
        /// Include all available data in the CurrentRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogDistanceCircleCircleCurrentRecordConstants&quot;]/constant[@name=&quot;cogDistanceCircleCircleCurrentRecordAll&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogDistanceCir" +
            "cleCircleCurrentRecordConstants\"]/constant[@name=\"cogDistanceCircleCirc" +
            "leCurrentRecordAll\"]/CONTENT\' />")]
        All = -1,
    }
    
    /// <summary>
    /// Enumeration of non-diagnostic data that can be provided in the Tool's
    /// LastRunRecord.
    /// </summary>
    /// <remarks>
    /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogDistanceCircleCircleLastRunRecordConstants&quot;]/CONTENT' />
    /// </remarks>
    [System.FlagsAttribute]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Enumeration of non-diagnostic data that can be provided in the Tool\'s LastRunReco" +
        "rd.")]
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogDistanceCir" +
        "cleCircleLastRunRecordConstants\"]/CONTENT\' />")]
    public enum CogDistanceCircleCircleLastRunRecordConstants {
        
        /// <summary>
        /// No client-relevant data in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogDistanceCircleCircleLastRunRecordConstants&quot;]/constant[@name=&quot;cogDistanceCircleCircleLastRunRecordNone&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogDistanceCir" +
            "cleCircleLastRunRecordConstants\"]/constant[@name=\"cogDistanceCircleCirc" +
            "leLastRunRecordNone\"]/CONTENT\' />")]
        None = 0,
        
        /// <summary>
        /// Include all available data in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name=&quot;CogDistanceCircleCircleLastRunRecordConstants&quot;]/constant[@name=&quot;cogDistanceCircleCircleLastRunRecordAll&quot;]/CONTENT' />
        /// </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file=\'CognexDimensioning.merged.xml\' path=\'//enum[@name=\"CogDistanceCir" +
            "cleCircleLastRunRecordConstants\"]/constant[@name=\"cogDistanceCircleCirc" +
            "leLastRunRecordAll\"]/CONTENT\' />")]
        All = -1,
    }
}
