namespace Cognex.Designer.Core.Internal.Project
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	/// <summary>
	/// A Dictionary of all project settings available in the project.
	/// </summary>
	public class SettingsDict
	{
		/// <summary>
		/// This map is never assigned in the shown code, so every member below relies on it having
		/// been set before use.
		/// </summary>
		internal readonly Dictionary<string, object> SettingsDictionary;

		/// <summary>
		/// Gets all keys available in the project settings dictionary.
		/// </summary>
		public string[] Keys => this.SettingsDictionary.Keys.ToArray();

		/// <summary>
		/// Gets or sets the specified project setting dependend on the key.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <exception cref="KeyNotFoundException">If Key is not existing.</exception>
		public object this[string key]
		{
			get
			{
				// The explicit check turns a missing key into an exception that names the key.
				if (!this.SettingsDictionary.ContainsKey(key))
				{
					throw new KeyNotFoundException("No base project setting found with key: " + key);
				}

				return this.SettingsDictionary[key];
			}

			// The setter never throws for a new key: an unknown key is added and a known key is
			// overwritten.
			set
			{
				// Update existing value if the key is already available.
				if (this.SettingsDictionary.ContainsKey(key))
				{
					this.SettingsDictionary[key] = value;
				}
				else
				{
					// add object with a new key
					this.SettingsDictionary.Add(key, value);
				}
			}
		}

		/// <summary>
		/// Returns the requested Setting (by Type).
		/// </summary>
		/// <typeparam name="T">The type which is used to identify the project setting.</typeparam>
		/// <returns>The Settings object of given type T.</returns>
		public T GetSetting<T>()
		{
			foreach (var element in this.SettingsDictionary)
			{
				// Only an exact runtime type matches, so a subclass of T is not returned, and a
				// null value is skipped.
				if (element.Value != null && element.Value.GetType() == typeof(T))
				{
					return (T) element.Value;
				}
			}

			// With no match the result is default(T), which is null for classes, so callers must
			// handle that.
			return default(T);
		}
	}
}
