using System;
using System.Composition;
using System.Windows.Media;

using Cognex.ServiceLocator;

[Shared, Export]
public class IconProviderFactory
{
	/// <summary>
	/// Tries to locate a new Icon for a given <see cref="object"/>.
	/// </summary>
	/// <param name="t">The object for which we want to find a provider</param>
	/// <returns>A new <see cref="IIconProvider"/> if found, otherwise null.</returns>
	public IIconProvider GetIconProvider(object t)
    {

		// Get the provider registered for the object's type
		IIconProvider provider = null;
		Type type = typeof(IIconProvider<>).MakeGenericType(t.GetType());
		provider = Locator.Current.GetInstance(type, null) as IIconProvider;
		if (provider != null)
		{
			provider.Subject = t;
		}

		// If the locator returned nothing, try to locate generic IIconProvider
		if (provider == null)
        {
			provider = Locator.Current.GetInstance(typeof(IIconProvider), null) as IIconProvider;
		}

		return provider;
	}
}

/// <summary>
/// Represent a non generic <see cref="ImageSource"/> provider.
/// </summary>
public interface IIconProvider
{
	object Subject { get; set; }
	ImageSource GetIcon();
}
