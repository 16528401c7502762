/*
 * A burst keeps an ordered list of up to eight acquired images for one camera index. When a burst
 * would otherwise be empty, a placeholder image fills the list. Add, InsertAt and Remove change
 * the list through AddWithoutWriting or by swapping in a placeholder, then ask the parent frame to
 * write itself. Serialization stores only the non-placeholder images. Deserialization takes the
 * parent from the streaming context first, then rebuilds the list without writing.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using Cognex.Designer.Utils;

namespace Cognex.Designer.Sequences.IDE.Playback
{
	[DataContract(Name="FilmstripBurst")]
	public class Burst : INotifyPropertyChanged
	{
		private PropertyChangedEventHandler m_propertyChanged;
		private readonly ObservableCollection<AcquiredImage> m_images;
		public Burst()
		{
			m_images = new ObservableCollection<AcquiredImage>();
		}

		#region INotifyPropertyChanged Members
		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				PropertyChangedEventHandler previousHandler;
				// Lock-free update: if another thread changed the field between the read and the
				// swap, CompareExchange returns the newer value and the loop retries with it.
				PropertyChangedEventHandler currentHandler = m_propertyChanged;
				do
				{
					previousHandler = currentHandler;
					PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler)Delegate.Combine(previousHandler, value);
					currentHandler = Interlocked.CompareExchange(ref m_propertyChanged, newHandler, previousHandler);
				} while (previousHandler != currentHandler);
			}

			remove
			{
				PropertyChangedEventHandler previousHandler;
				PropertyChangedEventHandler currentHandler = m_propertyChanged;
				do
				{
					previousHandler = currentHandler;
					PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler)Delegate.Remove(previousHandler, value);
					currentHandler = Interlocked.CompareExchange(ref m_propertyChanged, newHandler, previousHandler);
				} while (previousHandler != currentHandler);
			}
		}
		#endregion
		/// <summary>
		/// Placeholders don't count, so a burst holding only its placeholder reports no images.
		/// </summary>
		public bool HasImages => Images.Any(image => !image.IsPlaceholder);

		public ObservableCollection<AcquiredImage> Images => m_images;

		[DataMember(Name="Images")]
		public AcquiredImage[] SerializedImages
		{
			get => Images.Where(image => !image.IsPlaceholder).ToArray();
			set
			{
				Images.Clear();
				// A null array leaves the list cleared. AddWithoutWriting skips the frame write,
				// which matters while the frame itself is being read.
				value?.ForEach((index, image) => AddWithoutWriting(index, image));
			}
		}

		[DataMember]
		public int CameraIndex { get; set; }

		public bool IsWritable => Parent?.IsWritable ?? false;

		public bool HasRoom => Images.Count < 8;

		internal Frame Parent { get; set; }

		private string Filename => Path.GetDirectoryName(Parent.FileName);

		public void Add(AcquiredImage image)
		{
			AddWithoutWriting(Images.Count, image);
			Parent?.Write();
		}

		public void InsertAt(int index, AcquiredImage image)
		{
			AddWithoutWriting(index, image);
			Parent?.Write();
		}

		public void Remove(AcquiredImage acquiredImage)
		{
			if (!Images.Contains(acquiredImage))
			{
				throw new ArgumentException(Resources.InvalidBurstEmpty);
			}
			acquiredImage.Parent = null;
			if (Images.Count == 1)
			{
				// Removing the last image puts a fresh placeholder in its slot, so the list never
				// drops to zero entries.
				Images[0] = new AcquiredImage { Parent = this };
			}
			else
			{
				Images.Remove(acquiredImage);
			}
			Parent?.Write();
		}

		private void AddWithoutWriting(int index, AcquiredImage image)
		{
			if (!HasRoom)
			{
				throw new InvalidOperationException(Resources.InvalidBurstFull);
			}
			if (index < 0)
			{
				throw new ArgumentException(Resources.InvalidBurstIndex);
			}
			if (index > Images.Count)
			{
				throw new ArgumentException(Resources.InvalidBurstIndex);
			}
			// The checks above run before any file copy, so a full burst or a bad index copies
			// nothing.
			if (ShouldMoveImageFile(image))
			{
				image.CopyToDirectory(Filename);
			}

			image.Parent = this;
			// A lone placeholder is overwritten in slot 0 whatever the index. With one
			// placeholder, index 0 and index 1 both replace it.
			if (Images.Count == 1 && Images[0].IsPlaceholder)
			{
				Images[0] = image;
				return;
			}
			Images.Insert(index, image);
		}

		private bool ShouldMoveImageFile(AcquiredImage image) => !image.IsPlaceholder && Filename != Path.GetDirectoryName(image.Path);

		[OnDeserializing]
		private void OnDeserializing(StreamingContext context)
		{
			// The context must hold a Frame.SerializationContext, or the cast throws. The parent
			// is set here because this runs before SerializedImages is assigned and Filename needs
			// it.
			var moniker = (Frame.SerializationContext)context.Context;
			Parent = moniker.Frame;
		}
	}
}
