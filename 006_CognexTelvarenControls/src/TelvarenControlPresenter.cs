/*
 * Keeps a control's Enabled state, and optionally its Visible state, in step with a command's
 * CanExecute, rechecking it on each CanExecuteChanged, and forwards Execute to the command. Value
 * is the parameter passed to both calls; it is null here, and subclasses override it.
 */
using System;

namespace Cognex.Telvaren.Controls
{
    public class TelvarenControlPresenter
    {
        protected TelvarenControl _ctrl;
        protected ITelvarenCommand _command;
        protected bool _hiddenWhenDisabled;

        public bool HiddenWhenDisabled
        {
            get { return _hiddenWhenDisabled; }
            set
            {
                _hiddenWhenDisabled = value;
                if (_hiddenWhenDisabled)
                {
                    // Turning the flag on applies it at once; turning it off leaves Visible as it
                    // was.
                    _ctrl.Visible = _command.CanExecute(Value);
                }
            }
        }

        public TelvarenControlPresenter(TelvarenControl ctrl, ITelvarenCommand cmd)
        {
            // A null control or command throws before any state is stored or any handler is
            // hooked.
            if (ctrl == null || cmd == null)
                throw(new NullReferenceException());

            _ctrl = ctrl;
            _command = cmd;
            HiddenWhenDisabled = false;
            // The initial check passes null; later checks pass Value.
            _ctrl.Enabled = _command.CanExecute(null);

            _command.CanExecuteChanged += OnCanExecuteChanged;
        }

        private void OnCanExecuteChanged(object sender, EventArgs e)
        {
            CanExecuteChanged();
        }

        protected virtual void  CanExecuteChanged()
        {
            _ctrl.Enabled = _command.CanExecute(Value); 
            if (HiddenWhenDisabled)
                _ctrl.Visible = _ctrl.Enabled;
        }

        protected virtual void Execute()
        {
            _command.Execute(Value); 
        }

        protected virtual object Value
        {
            get
            {
                return null;
            }
        }
    }
}
