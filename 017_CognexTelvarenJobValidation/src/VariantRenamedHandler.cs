/*
 * Defines the handler signature for events that report a renamed variant.
 */
namespace Cognex.Telvaren.JobValidation
{
    public delegate void VariantRenamedHandler(object sender, VariantRenamedArgs e);
}
