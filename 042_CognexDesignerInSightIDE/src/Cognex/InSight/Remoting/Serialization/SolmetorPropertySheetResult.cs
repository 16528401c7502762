namespace Cognex.InSight.Remoting.Serialization
{
    /// <summary>
    /// What a property sheet's service gives back after its function ran: the function's expression, the run
    /// arguments it was run with, and the views (images with their graphics) the run made.
    /// </summary>
    public class SolmetorPropertySheetResult
    {
        public SolmetorPropertySheetResult(string expression, SolmetorRunSingleArg[] args)
        {
            Expression = expression;
            Args = args ?? new SolmetorRunSingleArg[0];
        }

        /// <summary>The function's expression as run.</summary>
        public string Expression { get; }

        /// <summary>The arguments the function was run with, one a sheet argument.</summary>
        public SolmetorRunSingleArg[] Args { get; }

        /// <summary>The views the run made; empty when it made none.</summary>
        public SolmetorCogView[] Views { get; set; } = new SolmetorCogView[0];
    }
}
