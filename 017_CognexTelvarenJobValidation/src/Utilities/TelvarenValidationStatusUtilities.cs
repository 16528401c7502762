/*
 * Merges a running status with a new one so the combined status can only get worse or stay the
 * same. Fail beats everything and Repaired beats all but Fail. Pass only replaces Unknown, and
 * Unknown changes nothing. Any other new status turns everything except Fail or Repaired into
 * CannotEvaluate.
 */
namespace Cognex.Telvaren.JobValidation.Utilities
{
    public static class TelvarenValidationStatusUtilities
    {
        public static TelvarenValidationStatus Downgrade(TelvarenValidationStatus currentStatus, TelvarenValidationStatus newStatus)
        {
            switch (newStatus)
            {
                // Example: current Pass with new CannotEvaluate gives CannotEvaluate, while a
                // current Fail or Repaired is kept.
                default:
                    if (currentStatus == TelvarenValidationStatus.Fail || currentStatus == TelvarenValidationStatus.Repaired)
                        return currentStatus;
                    else
                        return TelvarenValidationStatus.CannotEvaluate;

                case TelvarenValidationStatus.Unknown:
                    return currentStatus; //Changes nothing

                case TelvarenValidationStatus.Pass:
                    if (currentStatus != TelvarenValidationStatus.Unknown)
                        return currentStatus; //Only upgrades unknowns
                    else
                        return TelvarenValidationStatus.Pass;

                case TelvarenValidationStatus.Repaired:
                    if (currentStatus == TelvarenValidationStatus.Fail)
                        return currentStatus; //Downgrades everything except fail
                    else
                        return TelvarenValidationStatus.Repaired;

                case TelvarenValidationStatus.Fail:
                    return TelvarenValidationStatus.Fail; //Downgrades everything
            }
        }
    }
}
