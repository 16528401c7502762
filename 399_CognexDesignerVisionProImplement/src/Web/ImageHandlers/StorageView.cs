/*
 * Builds and caches a ViewRecord for one cloned VisionPro image, or for a record that holds an
 * image, as an image layer followed by a graphics layer. While the record is built, the image's
 * pixel data is registered as ImageData in a shared storage dictionary under the same Url the
 * image layer carries, so that Url can later be looked up there. The record is built on the first
 * GetViewRecord call and reused afterwards.
 */
using System;
using System.Collections.Generic;
using Cognex.Designer.Remote.View;
using Cognex.Designer.VisionPro.Common.Web.Internal;
using Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts;
using Cognex.Designer.VisionPro.Interfaces;
using Cognex.VisionPro;

namespace Cognex.Designer.VisionPro.Implementation.Web.ImageHandlers
{
	internal sealed class StorageView : IDisposable
	{
		public StorageView(string url, string source, object cloned, IImageAccessLocker imageAccessLocker)
		{
			this.url = url;
			this.source = source;
			this.Cloned = cloned;
			// A view counts as referenced once as soon as it is created.
			this.ReferenceCount = 1UL;
			this.imageAccessLocker = imageAccessLocker;
		}

		public void Dispose()
		{
		}

		public ulong ReferenceCount
		{
			get
			{
				return this.referenceCount;
			}
			set
			{
				this.referenceCount = value;
			}
		}

		public ViewRecord GetViewRecord(Dictionary<string, object> storage)
		{
			// Only the storage passed on the first call receives the ImageData; later calls return
			// the cached record and leave their storage argument untouched.
			return this.viewRecord ?? (this.viewRecord = this.CreateViewRecord(storage));
		}

		private void AddIfMissing(Dictionary<string, object> storage, string key, object value)
		{
			// The first value stored under a key is kept; a repeated key is ignored instead of
			// making Dictionary.Add throw.
			if (storage.ContainsKey(key))
			{
				return;
			}
			storage.Add(key, value);
		}

		private GraphicsLayer CreateGraphicsLayer(ICogRecord record, Dictionary<string, object> storage)
		{
			// A plain image has no record, so it gets an empty graphics layer with null graphics.
			if (record == null)
			{
				return new GraphicsLayer
				{
					Graphics = null,
					Url = string.Empty
				};
			}
			JsonData jsonData = new JsonData(record);
			GraphicsLayer graphicsLayer = new GraphicsLayer();
			graphicsLayer.Graphics = jsonData.Graphics;
			graphicsLayer.Url = string.Empty;
			graphicsLayer.Transform = null;
			return graphicsLayer;
		}

		private Image CreateImage(ICogImage image, Dictionary<string, object> storage)
		{
			// The Url is a fixed prefix plus the image's Guid from GetRefId, so the same image
			// object always maps to the same Url and storage key.
			Image result = new Image
			{
				Height = image.Height,
				Width = image.Width,
				AcquisitionInfo = new CjsAcquisitionInfo
				{
					AcquisitionDuration = 1.0,
					AcquisitionTimestamp = 1.0
				},
				BitsPerPixel = 8,
				IsFrozen = true,
				Id = 1,
				ImageFormat = 24,
				IsColor = true,
				IsReadOnly = true,
				Url = dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(9380) + UniqueIdGenerator.GetRefId(image).ToString(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(9412))
			};
			// Because the Url is the storage key, an image seen twice registers its ImageData only
			// once.
			this.AddIfMissing(storage, result.Url, new ImageData(image, this.imageAccessLocker));
			return result;
		}

		private ImageLayer CreateImageLayer(ICogImage image, Dictionary<string, object> storage)
		{
			ImageLayer imageLayer = new ImageLayer
			{
				Image = this.CreateImage(image, storage)
			};
			imageLayer.Height = imageLayer.Image.Height;
			imageLayer.Width = imageLayer.Image.Width;
			imageLayer.Mask = null;
			imageLayer.Transform = null;
			// The layer and its image share the Url, so either one leads to the same ImageData
			// entry.
			imageLayer.Url = imageLayer.Image.Url;
			return imageLayer;
		}

		private ViewPort CreateViewPort(ICogImage image)
		{
			return new ViewPort
			{
				Height = image.Height,
				Width = image.Width
			};
		}

		private ViewRecord CreateViewRecord(Dictionary<string, object> storage)
		{
			ViewRecord result = new ViewRecord();
			List<object> layers = new List<object>();
			result.Source = this.source;
			result.Url = this.url;
			// Cloned must be an image or a record whose Content is an image, because the viewport
			// and the image layer read Height and Width from it.
			ICogRecord record = this.Cloned as ICogRecord;
			ICogImage image = this.Cloned as ICogImage;
			// A record takes precedence: its Content supplies the image and the record itself
			// supplies the graphics layer.
			if (record != null)
			{
				image = record.Content as ICogImage;
			}
			result.Viewport = this.CreateViewPort(image);
			layers.Add(this.CreateImageLayer(image, storage));
			layers.Add(this.CreateGraphicsLayer(record, storage));
			// The layer order is fixed, with the image first and the graphics second.
			result.Layers = layers.ToArray();
			return result;
		}

		private readonly string source;

		private readonly string url;

		/// <summary>
		/// The object this view renders; CreateViewRecord treats it as either an ICogImage or an
		/// ICogRecord.
		/// </summary>
		internal readonly object Cloned;

		private readonly IImageAccessLocker imageAccessLocker;

		private ViewRecord viewRecord;

		private ulong referenceCount;
	}
}
