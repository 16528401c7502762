/*
 * Exposes one read-only Type property, ViewTemplateType, for implementers to supply.
 */
using System;

namespace Cognex.Designer.Sequences.IDE.Playback.Preview
{
    public interface IAcquisitionPreviewTemplateProvider
    {
        Type ViewTemplateType { get; }
    }
}
