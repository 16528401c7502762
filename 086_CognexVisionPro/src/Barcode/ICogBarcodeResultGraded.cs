using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation;


namespace Cognex.VisionPro.Barcode
{

    [CogDocSummary("Barcode graded results.")]
    [CogDocRemarks("this class is deprecated. Please use CogIDTool instead")]
    [System.Obsolete("Please use CogIDTool instead.")]
    public interface ICogBarcodeResultGraded
    {

        /// <summary>
        ///  Graded A if the count of global threshold based edges in the scan reflectance profile corresponds to a valid symbology, graded F otherwise. See ANSI X3.182.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.Large)]
        [CogDocEvent("Txmog", "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultGraded\"]/function[@vbname=\"EdgeDetermination\"]/EVENTS' />")]
        [CogDocException("Txmog", "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultGraded\"]/function[@vbname=\"EdgeDetermination\"]/ERROR_HRESULTS' />")]
        [CogDocSummary("Graded A if the count of global threshold based edges in the scan reflectance profile corresponds to a valid symbology, graded F otherwise. See ANSI X3.182.")]
        [CogDocValue("<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultGraded\"]/function[@vbname=\"EdgeDetermination\"]/parameter[@retval=\"1\"]/CONTENT' />")]
        [CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultGraded\"]/function[@vbname=\"EdgeDetermination\"]/CONTENT' />")]
        CogBarcodeGradeConstants EdgeDetermination { get; }

        /// <summary>
        ///  Graded A if the minimum reflectance difference between symbol and adjacent background is &gt;= 15% of greyscale range, graded F otherwise. See ANSI X3.182.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.Default)]
        [CogDocEvent("Txmog", "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultGraded\"]/function[@vbname=\"EdgeContrastMin\"]/EVENTS' />")]
        [CogDocException("Txmog", "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultGraded\"]/function[@vbname=\"EdgeContrastMin\"]/ERROR_HRESULTS' />")]
        [CogDocSummary("Graded A if the minimum reflectance difference between symbol and adjacent background is >= 15% of greyscale range, graded F otherwise. See ANSI X3.182.")]
        [CogDocValue("<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultGraded\"]/function[@vbname=\"EdgeContrastMin\"]/parameter[@retval=\"1\"]/CONTENT' />")]
        [CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultGraded\"]/function[@vbname=\"EdgeContrastMin\"]/CONTENT' />")]
        CogBarcodeGradeConstants EdgeContrastMin { get; }

        /// <summary>
        ///  Minimum edge contrast divided by overall symbol contrast. A: &gt;= 0.7, B: &gt;= 0.6, C: &gt;= 0.5, D: &gt;= 0.4, F: &lt; 0.4. See ANSI X3.182.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.Default)]
        [CogDocEvent("Txmog", "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultGraded\"]/function[@vbname=\"Modulation\"]/EVENTS' />")]
        [CogDocException("Txmog", "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultGraded\"]/function[@vbname=\"Modulation\"]/ERROR_HRESULTS' />")]
        [CogDocSummary("Minimum edge contrast divided by overall symbol contrast. A: >= 0.7, B: >= 0.6, C: >= 0.5, D: >= 0.4, F: < 0.4. See ANSI X3.182.")]
        [CogDocValue("<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultGraded\"]/function[@vbname=\"Modulation\"]/parameter[@retval=\"1\"]/CONTENT' />")]
        [CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultGraded\"]/function[@vbname=\"Modulation\"]/CONTENT' />")]
        CogBarcodeGradeConstants Modulation { get; }

        /// <summary>
        ///  Maximum element reflectance non-uniformity divided by overall symbol contrast. A: &lt;= 0.15, B: &lt;= 0.20, C: &lt;= 0.25, D: &lt;= 0.30, F: &gt; 0.30. See ANSI X3.182.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.Default)]
        [CogDocEvent("Txmog", "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultGraded\"]/function[@vbname=\"Defects\"]/EVENTS' />")]
        [CogDocException("Txmog", "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultGraded\"]/function[@vbname=\"Defects\"]/ERROR_HRESULTS' />")]
        [CogDocSummary("Maximum element reflectance non-uniformity divided by overall symbol contrast. A: <= 0.15, B: <= 0.20, C: <= 0.25, D: <= 0.30, F: > 0.30. See ANSI X3.182.")]
        [CogDocValue("<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultGraded\"]/function[@vbname=\"Defects\"]/parameter[@retval=\"1\"]/CONTENT' />")]
        [CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultGraded\"]/function[@vbname=\"Defects\"]/CONTENT' />")]
        CogBarcodeGradeConstants Defects { get; }

        /// <summary>
        ///  Graded A if the ANSI Reference Decode algorithm can decode this symbol, graded F otherwise. See ANSI X3.182.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.Large)]
        [CogDocEvent("Txmog", "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultGraded\"]/function[@vbname=\"ReferenceDecode\"]/EVENTS' />")]
        [CogDocException("Txmog", "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultGraded\"]/function[@vbname=\"ReferenceDecode\"]/ERROR_HRESULTS' />")]
        [CogDocSummary("Graded A if the ANSI Reference Decode algorithm can decode this symbol, graded F otherwise. See ANSI X3.182.")]
        [CogDocValue("<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultGraded\"]/function[@vbname=\"ReferenceDecode\"]/parameter[@retval=\"1\"]/CONTENT' />")]
        [CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultGraded\"]/function[@vbname=\"ReferenceDecode\"]/CONTENT' />")]
        CogBarcodeGradeConstants ReferenceDecode { get; }

        /// <summary>
        ///  A measure of how close the symbol characteristics are to the nominal values defined for that symbology. See ANSI X3.182.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.Large)]
        [CogDocEvent("Txmog", "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultGraded\"]/function[@vbname=\"Decodability\"]/EVENTS' />")]
        [CogDocException("Txmog", "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultGraded\"]/function[@vbname=\"Decodability\"]/ERROR_HRESULTS' />")]
        [CogDocSummary("A measure of how close the symbol characteristics are to the nominal values defined for that symbology. See ANSI X3.182.")]
        [CogDocValue("<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultGraded\"]/function[@vbname=\"Decodability\"]/parameter[@retval=\"1\"]/CONTENT' />")]
        [CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultGraded\"]/function[@vbname=\"Decodability\"]/CONTENT' />")]
        CogBarcodeGradeConstants Decodability { get; }

        /// <summary>
        ///  Difference between highest and lowest reflectance values in the scan profile, as percentage of greyscale range. A: &gt;= 70%, B: &gt;= 55%, C: &gt;= 40%, D: &gt;= 20%, F: &lt; 20%. See ANSI X3.182.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.Default)]
        [CogDocEvent("Txmog", "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultGraded\"]/function[@vbname=\"SymbolContrast\"]/EVENTS' />")]
        [CogDocException("Txmog", "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultGraded\"]/function[@vbname=\"SymbolContrast\"]/ERROR_HRESULTS' />")]
        [CogDocSummary("Difference between highest and lowest reflectance values in the scan profile, as percentage of greyscale range. A: >= 70%, B: >= 55%, C: >= 40%, D: >= 20%, F: < 20%. See ANSI X3.182.")]
        [CogDocValue("<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultGraded\"]/function[@vbname=\"SymbolContrast\"]/parameter[@retval=\"1\"]/CONTENT' />")]
        [CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultGraded\"]/function[@vbname=\"SymbolContrast\"]/CONTENT' />")]
        CogBarcodeGradeConstants SymbolContrast { get; }

        /// <summary>
        ///  The lowest grade received for any reflectance scan profile based quality measurement. See ANSI X3.182.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.Default)]
        [CogDocEvent("Txmog", "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultGraded\"]/function[@vbname=\"ScanGrade\"]/EVENTS' />")]
        [CogDocException("Txmog", "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultGraded\"]/function[@vbname=\"ScanGrade\"]/ERROR_HRESULTS' />")]
        [CogDocSummary("The lowest grade received for any reflectance scan profile based quality measurement. See ANSI X3.182.")]
        [CogDocValue("<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultGraded\"]/function[@vbname=\"ScanGrade\"]/parameter[@retval=\"1\"]/CONTENT' />")]
        [CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultGraded\"]/function[@vbname=\"ScanGrade\"]/CONTENT' />")]
        CogBarcodeGradeConstants ScanGrade { get; }

        /// <summary>
        ///  Unused Error Correction grade. A: &gt;=62%, B: &gt;= 50%, C: &gt;= 37%, D: &gt;= 25%, F: &lt; 25%.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.Default)]
        [CogDocEvent("Txmog", "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultGraded\"]/function[@vbname=\"UnusedErrorCorrection\"]/EVENTS' />")]
        [CogDocException("Txmog", "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultGraded\"]/function[@vbname=\"UnusedErrorCorrection\"]/ERROR_HRESULTS' />")]
        [CogDocSummary("Unused Error Correction grade. A: >=62%, B: >= 50%, C: >= 37%, D: >= 25%, F: < 25%.")]
        [CogDocValue("<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultGraded\"]/function[@vbname=\"UnusedErrorCorrection\"]/parameter[@retval=\"1\"]/CONTENT' />")]
        [CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultGraded\"]/function[@vbname=\"UnusedErrorCorrection\"]/CONTENT' />")]
        CogBarcodeGradeConstants UnusedErrorCorrection { get; }

        /// <summary>
        ///  Measure of symbol illumination uniformity, based upon evaluation of greyscale range in quiet zone versus symbol. Graded A for even illumination through F for very uneven illumination.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.Default)]
        [CogDocEvent("Txmog", "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultGraded\"]/function[@vbname=\"UniformIllumination\"]/EVENTS' />")]
        [CogDocException("Txmog", "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultGraded\"]/function[@vbname=\"UniformIllumination\"]/ERROR_HRESULTS' />")]
        [CogDocSummary("Measure of symbol illumination uniformity, based upon evaluation of greyscale range in quiet zone versus symbol. Graded A for even illumination through F for very uneven illumination.")]
        [CogDocValue("<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultGraded\"]/function[@vbname=\"UniformIllumination\"]/parameter[@retval=\"1\"]/CONTENT' />")]
        [CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultGraded\"]/function[@vbname=\"UniformIllumination\"]/CONTENT' />")]
        CogBarcodeGradeConstants UniformIllumination { get; }

        /// <summary>
        ///  Measure of image sharpness. Graded A for high sharpness and strong edges through F for low sharpness and weak edges.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.Default)]
        [CogDocEvent("Txmog", "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultGraded\"]/function[@vbname=\"ImageSharpness\"]/EVENTS' />")]
        [CogDocException("Txmog", "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultGraded\"]/function[@vbname=\"ImageSharpness\"]/ERROR_HRESULTS' />")]
        [CogDocSummary("Measure of image sharpness. Graded A for high sharpness and strong edges through F for low sharpness and weak edges.")]
        [CogDocValue("<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultGraded\"]/function[@vbname=\"ImageSharpness\"]/parameter[@retval=\"1\"]/CONTENT' />")]
        [CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultGraded\"]/function[@vbname=\"ImageSharpness\"]/CONTENT' />")]
        CogBarcodeGradeConstants ImageSharpness { get; }

        /// <summary>
        ///  Graded A if the minimum reflectance value is less than or equal to half of the maximum reflectance value. Graded F otherwise. See ANSI X3.182.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.Default)]
        [CogDocEvent("Txmog", "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultGraded\"]/function[@vbname=\"ReflectanceMin\"]/EVENTS' />")]
        [CogDocException("Txmog", "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultGraded\"]/function[@vbname=\"ReflectanceMin\"]/ERROR_HRESULTS' />")]
        [CogDocSummary("Graded A if the minimum reflectance value is less than or equal to half of the maximum reflectance value. Graded F otherwise. See ANSI X3.182.")]
        [CogDocValue("<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultGraded\"]/function[@vbname=\"ReflectanceMin\"]/parameter[@retval=\"1\"]/CONTENT' />")]
        [CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultGraded\"]/function[@vbname=\"ReflectanceMin\"]/CONTENT' />")]
        CogBarcodeGradeConstants ReflectanceMin { get; }
    }

}
