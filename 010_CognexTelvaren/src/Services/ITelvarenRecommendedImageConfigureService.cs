/*
 * An image configure service that also offers a read-only recommended configuration beside the
 * current and native ones.
 */
using Cognex.Telvaren.Imaging;

namespace Cognex.Telvaren.Services
{
    public interface ITelvarenRecommendedImageConfigureService : ITelvarenImageConfigureService
    {
        TelvarenImageConfiguration RecommendedImageConfiguration
        {
            get;
        }

    }
}
