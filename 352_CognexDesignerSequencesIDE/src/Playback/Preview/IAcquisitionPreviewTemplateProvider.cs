/*
 * Supplies the Type used as the preview template for acquisitions.
 */
using System;
using System.Runtime.Versioning;

namespace Cognex.Designer.Sequences.IDE.Playback.Preview;

public interface IAcquisitionPreviewTemplateProvider
{
	Type ViewTemplateType { get; }
}
