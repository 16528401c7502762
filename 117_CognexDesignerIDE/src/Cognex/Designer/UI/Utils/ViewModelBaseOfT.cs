namespace Cognex.Designer.UI.Utils
{
    /// <summary>
    /// A view model over a model of type <typeparamref name="T"/>: it copies the model's values in with
    /// <see cref="RefreshFromModel"/> and writes them back with <see cref="UpdateModel"/>.
    /// </summary>
    public abstract class ViewModelBase<T> : ViewModelBase
        where T : class
    {
        public T Model
        {
            get { return this.InternalModel as T; }
            set { this.InternalModel = value; }
        }

        public bool HasModel => this.Model != null;

        public virtual void RefreshFromModel()
        {
        }

        /// <summary>A new model for the view model's values; the base makes none.</summary>
        public virtual T CreateModel() => null;

        /// <summary>Takes the model and copies its values in.</summary>
        public override void SetModel(object model)
        {
            this.Model = (T)model;
            this.RefreshFromModel();
        }

        /// <summary>Writes the view model's values to the model and returns it; the base has none to write.</summary>
        public virtual T UpdateModel(bool updateOrCreate = true)
        {
            return this.Model;
        }
    }
}
