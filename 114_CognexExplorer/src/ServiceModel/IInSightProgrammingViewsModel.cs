namespace Cognex.Explorer.ServiceModel
{	
	/// <summary>
	/// The trailing comma after Close is allowed and adds no member.
	/// </summary>
	public enum ViewState
	{
		Open,
		Close,
	}
	///<summary>
	/// Feed views into the InSights read page
	///</summary>
	public interface IInSightProgrammingViewsModel
	{
		///<summary>
		/// Updated the view with the new state
		///</summary>
		void UpdateViewState(ISolmetorDevice device, ViewState state);
	}
}
