using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.PMAlign
{
    /// <summary>Algorithm used to run the PMAlign pattern.
    /// </summary>
    /// <seealso cref="T:Cognex.VisionPro.PMAlign.CogPMAlignRunAlgorithmConstants"/>
    /// <seealso cref="P:Cognex.VisionPro.PMAlign.ICogPMAlignMulti.RunAlgorithm"/>
    /// <seealso cref="P:Cognex.VisionPro.PMAlign.ICogPMAlignMulti.RunAlgorithmDefault"/>
    [CogDocRemarks("<include file='CognexPatmaxAlign.merged.xml' path='//enum[@name=\"CogPMAlignRunAlgorithmConstants\"]/CONTENT' />")]
    public enum CogPMAlignRunAlgorithmConstants
    {
        /// <summary>Run PMAlign using the PatMax algorithm.
        /// </summary>
        /// <remarks><para>
        ///<include file='CognexPatmaxAlign.merged.xml' 
        ///    path='//enum[@name="CogPMAlignRunAlgorithmConstants"]/constant[@name="cogPMAlignRunAlgorithmPatMax"]/CONTENT' />
        ///</para>
        ///</remarks>
        PatMax = 0,

        /// <summary>Run PMAlign using the PatQuick algorithm.
        /// </summary>
        /// <remarks><para>
        ///<include file='CognexPatmaxAlign.merged.xml' 
        ///    path='//enum[@name="CogPMAlignRunAlgorithmConstants"]/constant[@name="cogPMAlignRunAlgorithmPatQuick"]/CONTENT' />
        ///</para>
        ///</remarks>
        PatQuick = 1,

        /// <summary>Run PMAlign using the PatMax algorithm if the pattern is trained for both PatMax and 
        /// PatQuick or PatMax high sensitivity.  Otherwise, run using the algorithm for which the pattern was 
        /// trained.
        /// </summary>
        /// <remarks><para>
        ///<include file='CognexPatmaxAlign.merged.xml' 
        ///    path='//enum[@name="CogPMAlignRunAlgorithmConstants"]/constant[@name="cogPMAlignRunAlgorithmBestTrained"]/CONTENT' />
        ///</para>
        ///</remarks>
        BestTrained = 2,

        /// <summary>Run PMAlign using the PatFlex algorithm.
        /// </summary>
        /// <remarks><para>
        ///<include file='CognexPatmaxAlign.merged.xml' 
        ///    path='//enum[@name="CogPMAlignRunAlgorithmConstants"]/constant[@name="cogPMAlignRunAlgorithmPatFlex"]/CONTENT' />
        ///</para>
        ///</remarks>
        PatFlex = 3,

        /// <summary>Run PMAlign using the perspective PatMax algorithm.
        /// </summary>
        PatMaxPerspective = 4,
     }
}
