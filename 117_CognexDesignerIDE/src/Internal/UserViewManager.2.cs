using System.Collections.Generic;
using System.Composition;
using System.Linq;

namespace Cognex.Designer.IDE.Internal
{
	/// <summary>
	/// Responsible for managing different <see cref="IUserView" />
	/// </summary>
	[Shared, Export]
	public class UserViewManager
	{
		#region Fields (2) 

		private readonly IUserView m_default;
		private readonly IEnumerable<IUserView> m_modes;

		#endregion Fields 

		#region Constructors (1) 

		/// <summary>
		/// Initializes a new instance of the <see cref="UserViewManager" /> class.
		/// </summary>
		/// <param name="modes">The modes.</param>
		[ImportingConstructor]
		public UserViewManager([ImportMany] IEnumerable<IUserView> modes)
		{
			m_modes = modes;
			// With no imported views, a single default view is supplied so there is always a view
			// to fall back to.
			if (!Views.Any())
				m_modes = new[] {new DefaultUserView()};
			// Exactly one view must derive from DefaultUserViewBase; none or several throws during
			// construction.
			m_default = Views.Single(p => p is DefaultUserViewBase);
		}

		#endregion Constructors 

		#region Properties (1) 

		/// <summary>
		/// Gets the views.
		/// </summary>
		/// <value>
		/// The views.
		/// </value>
		public IEnumerable<IUserView> Views
		{
			get
			{
				return m_modes;
			}
		}

		#endregion Properties 

		#region Methods (2) 

		// Public Methods (2) 

		/// <summary>
		/// Gets the default <see cref="IUserView" />.
		/// </summary>
		/// <returns></returns>
		public IUserView GetDefault()
		{
			return m_default;
		}

		/// <summary>
		/// Gets the<see cref="IUserView" /> with the specified view name.
		/// </summary>
		/// <param name="viewName">Name of the view.</param>
		/// <returns></returns>
		public IUserView GetViewOrDefault(string viewName)
		{
			// Layout IDs are compared with case-sensitive ordinal equality; the first match wins.
			var mode = Views.FirstOrDefault(p => p.LayoutID == viewName);
			// An unknown or null view name falls back to the default view, so this never returns
			// null.
			if (mode == null)
				mode = GetDefault();
			return mode;
		}

		#endregion
	}
}
