using System.Linq.Expressions;
using System.Threading.Tasks;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System;

namespace Cognex.Controls.ViewModel
{
    /// <summary>
    /// Base class for all view models
    /// </summary>
    public abstract class BaseViewModel : BasePropertyBag, IDataErrorInfo, IDisposable
    {
        readonly IViewModelBroadcaster mBroadcaster;
        readonly TaskCompletionSource<bool> mTaskSource;
        readonly ViewModelRules mRules;

        /// <summary>
        /// Constructor
        /// </summary>
        public BaseViewModel()
            : this(null)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public BaseViewModel(IViewModelBroadcaster broadcaster)
        {
            // With no broadcaster, the shared default instance is used.
            mBroadcaster = broadcaster ?? ViewModelBroadcaster.Default;
            // Completed finishes only when SetCompleted is called. Until then, anything awaiting
            // it waits.
            mTaskSource = new TaskCompletionSource<bool>();
            mRules = new ViewModelRules(this);
        }

        /// <summary>
        /// Dispose this view model
        /// </summary>
        public void Dispose()
        {
            // Always passes true. There is no finalizer, so OnDispose(false) is never reached from
            // this class.
            OnDispose(true);
        }

        /// <summary>
        /// Invoked when this view model is being disposed
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void OnDispose(bool disposing) { }

        /// <summary>
        /// Task completed when the view model has been operated on and the task completed
        /// </summary>
        public virtual Task<bool> Completed
        {
            get { return mTaskSource.Task; }
        }

        /// <summary>
        /// Returns true if there are no rules that have failed
        /// </summary>
        protected bool IsErrorFree{get { return !mRules.HasErrors; }}

        /// <summary>
        /// Refresh all rule evaluations
        /// </summary>
        protected void RefreshRules()
        {
            mRules.Refresh();
        }

        /// <summary>
        /// Add a new validation rule
        /// </summary>
        /// <typeparam name="T">Property type</typeparam>
        /// <param name="property">Property to be invalidated</param>
        /// <param name="validate">Func to check the validation state</param>
        /// <param name="errorText">Error message if there is an issue</param>
        protected void AddRule<T>(Expression<Func<T>> property, Func<bool> validate, string errorText)
        {
            // Fixed text is wrapped in a func so both overloads share one path.
            AddRule(property, validate, () => errorText);
        }

        /// <summary>
        /// Add a new validation rule
        /// </summary>
        /// <typeparam name="T">Property type</typeparam>
        /// <param name="property">Property to be invalidated</param>
        /// <param name="validate">Func to check the validation state</param>
        /// <param name="getErrorText">Func to get the error message if there is an issue</param>
        protected void AddRule<T>(Expression<Func<T>> property, Func<bool> validate, Func<string> getErrorText)
        {
            // The property must be a plain member access such as () => Name, because NameOf casts
            // the body to MemberExpression.
            mRules.Add(NameOf(property), validate, getErrorText);
        }

        /// <summary>
        /// Mark this view model as completed
        /// </summary>
        /// <param name="result">True or false from completing this view model</param>
        /// <returns></returns>
        protected bool SetCompleted(bool result)
        {
            // Only the first call sets the result. Later calls return false and leave it
            // unchanged.
            return mTaskSource.TrySetResult(result);
        }

        /// <summary>
        /// Send this view model to the broadcast
        /// </summary>
        /// <param name="viewModel">View mdoel</param>
        /// <returns>True if a receiver accepts the view model, false otherwise</returns>
        protected bool Send(BaseViewModel viewModel)
        {
            return mBroadcaster.Send(viewModel);
        }

        /// <summary>
        /// Broadcast this view model then wait for completion
        /// </summary>
        /// <param name="viewModel">View model</param>
        /// <returns>True if the viewmodel was accepted, false otherwise</returns>
        protected async Task<bool> SendAndWait(BaseViewModel viewModel)
        {
            var result = false;
            // If no receiver accepts, this returns false at once without waiting. Otherwise it
            // waits for the sent view model to complete, which may never happen if nothing
            // completes it.
            if (Send(viewModel))
                result = await viewModel.Completed;

            return result;
        }

        /// <summary>
        /// Broadcast an error message
        /// </summary>
        /// <param name="text">Error message</param>
        /// <param name="caption">Error caption</param>
        protected async void SendError(string text, string caption)
        {
            // async void lets the caller continue at once, and the popup's result is discarded.
            var message = new MessageViewModel(text, caption, MessageViewModelType.Error);
            await SendAndWait(message);
        }

        /// <summary>
        /// Broadcast an information message
        /// </summary>
        /// <param name="text">Information message</param>
        /// <param name="caption">Information caption</param>
        protected async void SendMessage(string text, string caption)
        {
            var message = new MessageViewModel(text, caption, MessageViewModelType.Information);
            await SendAndWait(message);
        }

        /// <summary>
        /// Aggregate the errors for all rules
        /// </summary>
        string IDataErrorInfo.Error
        {
            // Data binding reads these explicit IDataErrorInfo members, so they are reachable only
            // through the interface.
            get { return mRules.FetchAll(RuleAggregateOperation.All); }
        }

        /// <summary>
        /// Check if a specific property has a rule violation
        /// </summary>
        /// <param name="columnName">Property name to be checked against a rule</param>
        /// <returns>Error text of the rule violation for the property</returns>
        string IDataErrorInfo.this[string columnName]
        {
            get { return mRules.Validate(columnName, RuleAggregateOperation.All); }
        }

        /// <summary>
        /// Alternative to hard coded property names
        /// </summary>
        /// <typeparam name="T">Property type</typeparam>
        /// <param name="expr">Expression to a property</param>
        /// <returns>Name of the property like resharper</returns>
        protected static string NameOf<T>(Expression<Func<T>> expr)
        {
            // A body that is not a MemberExpression, such as a conversion when a value-type
            // property is passed as Func<object>, makes this cast throw.
            return ((MemberExpression)expr.Body).Member.Name;
        }
    }
}
