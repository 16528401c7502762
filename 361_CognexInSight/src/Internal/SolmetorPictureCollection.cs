using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// A collection of SolmetorPicture objects.
	/// </summary>
	[Serializable]
	[ComVisible(false)]
	public class SolmetorPictureCollection : SolmetorDictionary
	{
		/// <summary>
		/// Initializes a new instance of the SolmetorPictureCollection class.
		/// </summary>
		public SolmetorPictureCollection() {}

		/// <summary>
		/// Initializes a new instance of the SolmetorPictureCollection class.
		/// </summary>
		/// <param name="other">
		/// The collection to make a deep copy of.
		/// </param>
		public SolmetorPictureCollection(SolmetorPictureCollection other) : base(other) {}

		/// <summary>
		/// Initializes a new instance of the SolmetorPictureCollection class.
		/// </summary>
		/// <param name="reader">
		/// The tag reader used to retrieve the pictures in this collection.
		/// </param>
		public SolmetorPictureCollection(SolmetorTagReader reader) : base(reader) {}

		/// <summary>
		/// Initializes a new instance of the SolmetorPictureCollection class.
		/// </summary>
		/// <param name="info">The serialization context information.</param>
		/// <param name="context">The serialization stream context.</param>
		protected SolmetorPictureCollection(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// Creates a copy of this SolmetorPictureCollection.
		/// </summary>
		/// <returns>
		/// A new SolmetorPictureCollection containing the items in this collection.
		/// </returns>
		/// <remarks>
		/// This class just overrides the base implementation to return our type.
		/// </remarks>
		public override object Clone() {
			return new SolmetorPictureCollection(this);
		}

		/// <summary>
		/// Gets the SolmetorPicture with the specified name.
		/// </summary>
		/// <param name="name">
		/// The name of the picture to retreive.
		/// </param>
		/// <value>
		/// The SolmetorPicture stored under the specified name.
		/// </value>
		public SolmetorPicture this[string name] {
			get {return (SolmetorPicture)base[name];}
			set {base[name] = value;}
		}

		/// <summary>
		/// Estimates the memory usage of all of the pictures in this collection.
		/// </summary>
		public int GetMemoryUsage()
		{
			int memoryUsage = 0;
			foreach (DictionaryEntry entry in this)
			{
				SolmetorPicture picture = (SolmetorPicture) entry.Value;
				memoryUsage += picture.Data.Length;				
			}

			return memoryUsage;
		}

		/// <summary>
		/// Reads the table from a tag reader.
		/// </summary>
		/// <param name="reader">
		/// The SolmetorTagReader containing the data to read.
		/// </param>
		/// <remarks>
		/// This class overrides the base implementation to add the behavior
		/// to add a SolmetorPicture to collection.
		/// </remarks>
		protected override void ReadValues(SolmetorTagReader reader) {
			while (true) {
				object data;
				string name = reader.Next(out data);
				if (name == null) {
					break;
				}
				SolmetorPicture picture = SolmetorPicture.Get(data as SolmetorTagReader);
				if (picture != null) {
					Add(name, picture);
				}
			}
		}
	}
}
