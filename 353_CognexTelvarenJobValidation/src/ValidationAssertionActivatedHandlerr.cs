/*
 * Declares two event-handler delegate signatures, each taking the sending object and its own
 * argument type.
 */
using Cognex.Telvaren.JobValidation.ApplicationActions;

namespace Cognex.Telvaren.JobValidation
{
    public delegate void ValidationAssertionActivatedHandler(object sender, ValidationAssertionArgs e);
    public delegate void VariantRenamedHandler(object sender, VariantRenamedArgs e);

}
