namespace Cognex.InSight.Controls.UI.Views
{
	/// <summary>
	/// Interface for View classes. View classes reflect the contents of their Model objects, which must be provided through <see cref="Model"/>.
	/// </summary>
	/// <typeparam name="T">The Type of the Model that the View is acting upon.</typeparam>
	public interface IView<T>
	{
		/// <summary>
		/// Views reflect the contents of this model, so assigning it changes what the view shows.
		/// </summary>
		T Model { get; set; }
	}
}
