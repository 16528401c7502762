/*
 * Exposes two read-write settings that describe how an interlaced image was scanned and lit, and
 * it inherits ICogChangedEvent.
 */
namespace Cognex.VisionPro
{
	using System.Diagnostics.CodeAnalysis;
	using Cognex.VisionPro;
	using Cognex.VisionPro.Implementation;
	using Cognex.VisionPro.Implementation.Internal;

[CogDocSummaryAttribute("Interface that describes the interlaced properties of an image.")]
public interface ICogImageInterlaced : ICogChangedEvent
{
	[CogDocSummaryAttribute("The scan type for this interlaced image object.")]
	CogImageInterlacedScanTypeConstants ScanType { get; set; }
	[CogDocSummaryAttribute("The lighting sequence type for this interlaced image object.")]
	CogImageInterlacedLightingSequenceTypeConstants LightingSequenceType { get; set; }
}
}
