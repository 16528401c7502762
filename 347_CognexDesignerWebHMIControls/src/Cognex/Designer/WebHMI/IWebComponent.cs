using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI
{
	/// <summary>
	/// <para>Web component which can be embedded in Web applications and could contain child Web components.</para>
	/// </summary>
	public interface IWebComponent : IProjectComponentContainer, IProjectComponent, IApplicationComponent
	{
		/// <summary>
		/// <para>Gets or sets the component guid.</para>
		/// </summary>
		/// <value><para>Value that specifies the component guid.</para></value>
		string GUID { get; set; }
	}
}
