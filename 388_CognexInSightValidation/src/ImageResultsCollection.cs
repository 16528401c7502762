/*
 * Holds the ordered image results of one ImageFolder, its owner, and sets the Parent of each added
 * or inserted result to that owner. Remove, RemoveAt and Clear set Parent back to null. The
 * collection also keeps the ValidationInfo from which results built from a file name take their
 * setup actions and tests. Duplicates are not checked.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Cognex.InSight.Validation
{
	[Serializable]
	public class ImageResultsCollection : IEnumerable<ImageResults>
	{
		private ValidationInfo mInfo;
		private ImageFolder mOwner;

		internal ImageResultsCollection(ValidationInfo info, ImageFolder owner)
		{
			ValidationInfo = info;
			Owner = owner;
		}

		[XmlIgnore]
		internal ValidationInfo ValidationInfo
		{
			get
			{
				return mInfo;
			}
			set
			{
				mInfo = value;
			}
		}

		[XmlIgnore]
		internal ImageFolder Owner
		{
			get
			{
				return mOwner;
			}
			set
			{
				mOwner = value;
			}
		}

		#region IEnumerable<ImageResults> Members

		public IEnumerator<ImageResults> GetEnumerator()
		{
			return mImages.GetEnumerator();
		}

		#endregion

		#region IEnumerable Members

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return mImages.GetEnumerator();
		}

		#endregion

		#region Collection Changing
		List<ImageResults> mImages = new List<ImageResults>();

		public ImageResults Add(string fileName)
		{
			// ValidationInfo must not be null here, and the result is built from the setup actions
			// and tests it holds at the moment of the call.
			ImageResults image = new ImageResults(fileName,
				mInfo.SetupActions, mInfo.Tests);
			image.Parent = Owner;
			mImages.Add(image);
			return image;
		}
		public void Add(ImageResults image)
		{
			image.Parent = Owner;
			mImages.Add(image);
		}

		public void Insert(int index, ImageResults image)
		{
			image.Parent = Owner;
			mImages.Insert(index, image);
		}
		public int IndexOf(ImageResults image)
		{
			return mImages.IndexOf(image);
		}
		public bool Remove(ImageResults image)
		{
			image.Parent = null;
			return mImages.Remove(image);
		}
		public void RemoveAt(int index)
		{
			// An out-of-range index throws here, before anything is changed.
			ImageResults image = this[index];
			if(image != null)
			{
				image.Parent = null;
			}
			mImages.RemoveAt(index);
		}
		/// <summary>
		/// Like Remove, Clear sets each image's Parent to null.
		/// </summary>
		public void Clear()
		{
			foreach(ImageResults image in mImages)
			{
				if(image != null)
				{
					image.Parent = null;
				}
			}
			mImages.Clear();
		}
		#endregion

		public int Count 
		{
			get
			{
				return mImages.Count;
			}
		}
		public ImageResults this[int index]
		{
			get
			{
				return mImages[index];
			}
		}
	}
}
