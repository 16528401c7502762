/*
 * Lets an implementer be handed an IServiceProvider through SetServices.
 */
using System;

namespace Cognex.InSight.Controls.UI.Services
{
    public interface IServiceConsumer
    {
        void SetServices(IServiceProvider serviceProvider);
    }
}
