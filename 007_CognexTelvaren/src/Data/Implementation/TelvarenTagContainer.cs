using System;

namespace Cognex.Telvaren.Data.Implementation
{
	/// <summary>
	/// Stores tag objects associated with arbitrary keys.
	/// </summary>
	public class TelvarenTagContainer : ITelvarenTagContainer
	{
		/// <summary>
		/// Contains the tags
		/// </summary>
		private object[] _tags;

        /// <summary>
        /// Flat pairs: the key is at an even index and its value at the next odd index.
        /// </summary>
        protected object[] Tags
        {
            get { return _tags; }
            set { _tags = value; }
        }

		#region ITelvarenTagContainer implementation
		/// <summary>
		/// Gets the tag object associated with the current scope.
		/// </summary>
		/// <param name="key">A key associated with the tag to get.</param>
		/// <returns>The tag object associated with the current scope, or <c>null</c>
		/// if no tag with the given key is associated with the current scope.</returns>
		public virtual object GetTag(object key)
		{
			if (key == null)
			{
				throw new ArgumentNullException("key");
			}

			if (_tags != null)
			{
				// Lookup is linear with Equals, so cost grows with the number of tags.
				for (int i = 0; i < _tags.Length; i+=2)
				{
					if (key.Equals(_tags[i]))
					{
						return _tags[i + 1];
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Sets a tag in the current scope.
		/// </summary>
		/// <param name="key">A key associated with the tag to set in the current scope.</param>
		/// <param name="value">The new tag value in the current scope.</param>
		public virtual void SetTag(object key, object value)
		{
			if (key == null)
			{
				throw new ArgumentNullException("key");
			}

			int count;
			if (_tags == null)
			{
				count = 0;
			}
			else
			{
				for (int i = 0; i < _tags.Length; i += 2)
				{
					// Replacing a value disposes the old value when it is IDisposable, so the
					// container owns what is stored in it. Storing the same instance again
					// leaves it undisposed.
					if (key.Equals(_tags[i]))
					{
						IDisposable disposable = _tags[i + 1] as IDisposable;
						if (disposable != null && !ReferenceEquals(disposable, value))
						{
							disposable.Dispose();
						}
						_tags[i + 1] = value;
						return;
					}
				}

				count = _tags.Length;
			}

			// A new key goes at the front and the array is copied on every addition. Adding to 2
			// pairs gives a 6-slot array with the new pair at slots 0 and 1.
			object[] tags = new object[count + 2];
			if (_tags != null)
			{
				Array.Copy(_tags, 0, tags, 2, count);
			}
			tags[0] = key;
			tags[1] = value;
			_tags = tags;
		}
		#endregion
	}
}
