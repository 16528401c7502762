/*
 * Supplies the Type used as the view template for acquisitions.
 */
using System;
using System.Runtime.Versioning;

namespace Cognex.Designer.Sequences.IDE.Playback;

public interface IAcquisitionViewTemplateProvider
{
	Type ViewTemplateType { get; }
}
