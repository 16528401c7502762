/*
 * Supplies the Type used as an acquisition's view template.
 */
namespace Cognex.Filmstrip
{
    using System;

    public interface IAcquisitionViewTemplateProvider
    {
        Type ViewTemplateType { get; }
    }
}
