/*
 * Declares a one-method interface that takes separate X and Y adjustment values as doubles.
 */
using Cognex.ServiceLocator;
namespace Cognex.Designer.Core {
    public interface IPositionAdjustable {
        void AdjustPosition(double adjustmentX, double adjustmentY);
    }
}
