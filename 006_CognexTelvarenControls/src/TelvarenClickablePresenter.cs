namespace Cognex.Telvaren.Controls
{
    /// <summary>
    /// Presenter for clickable controls based on TelvarenControl
    /// </summary>
    public class TelvarenClickablePresenter : TelvarenControlPresenter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenClickablePresenter"/> class
        /// </summary>
        /// <param name="ctrl">Clickable control.</param>
        /// <param name="cmd">Command to execute.</param>
        public TelvarenClickablePresenter(TelvarenControl ctrl, ITelvarenCommand cmd)
            : base(ctrl, cmd)
        {
            // Every click on the control runs the command through the base presenter; the
            // anonymous handler is never removed, so it lives as long as the control.
            this._ctrl.Click += delegate
                                    {
                                        this.Execute();
                                    };
        }
    }
}
