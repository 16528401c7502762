namespace Cognex.InSight.Validation.BatchRun
{
    /// <summary>
    /// Marks a dialog that loads jobs on the sensor while it is open (the batch run dialog).
    /// </summary>
    public interface IJobLoadingDialog
    {
    }
}
