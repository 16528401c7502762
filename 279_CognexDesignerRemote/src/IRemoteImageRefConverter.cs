using System;
using System.ComponentModel;

namespace Cognex.Designer.Remote
{
	/// <summary>
	/// Provides methods to convert a URI ref to an <see cref="IRemoteImage"/>
	/// 
	/// An implementation of this interface will be injected by MEF into the
	/// <see cref="TypeConverter"/> defined on the <see cref="IRemoteImage"/>
	/// </summary>
	public interface IRemoteImageRefConverter
	{
		/// <summary>
		/// Converts a URI to an <see cref="IRemoteImage"/>
		/// </summary>
		/// <param name="ref">a uri resource pointing to an image on a controller</param>
		IRemoteImage Convert(Ref @ref);
	}
}
