/*
 * Defines the three accuracy levels for a CNLSearch, from finest to coarsest, with attributes
 * carrying their help text.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;
namespace Cognex.VisionPro.CNLSearch
{
/// <summary>
/// No member equals zero, so a default-initialized value of this enum matches none of the named
/// levels.
/// </summary>
[CogDocSummary("Enumeration of CNLSearch accuracy levels.")]
[CogDocRemarks("<include file='CognexCNLSearch.merged.xml' path='//enum[@name=\"CogCNLSearchAccuracyConstants\"]/CONTENT' />")]
public enum CogCNLSearchAccuracyConstants
{
[CogDocSummary("Specifies highest-accuracy search.  A higher accuracy search produces increasingly accurate results at the expense of additional memory.")]
VeryFine = 1,
[CogDocSummary("Specifies intermediate-accuracy search.  A higher accuracy search produces increasingly accurate results at the expense of additional memory.")]
Fine = 2,
[CogDocSummary("Specifies lowest-accuracy search.  A higher accuracy search produces increasingly accurate results at the expense of additional memory.")]
Coarse = 4
}
}
