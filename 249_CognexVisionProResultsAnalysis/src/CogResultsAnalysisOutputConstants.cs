/*
 * Three serializable outcome levels, numbered 0 to 2: accept, warning, reject.
 */
namespace Cognex.VisionPro.ResultsAnalysis
{
  using System;
  [Serializable]
  public enum CogResultsAnalysisOutputConstants
  {
    Accept = 0,
    Warning = 1,
    Reject = 2,
  }
}
