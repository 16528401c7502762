/*
 * Shows a remote In-Sight image or HMI view as a picture in one shared WPF Image control. Setting
 * Subject resets the URL and size, then passes the value to the Image and View setters, either
 * directly or through a Ref whose content type chooses between them. Each setter finds a
 * connection from the first URL segment, fetches the record synchronously and builds an HTTP
 * rendering URL at one-eighth resolution. SetImageSource then loads that URL into the control, or
 * clears it when no URL was built.
 */
using Cognex.Designer.IDE.Visualization;
using Cognex.Designer.Remote;
using Cognex.Designer.WebHMI;
using Cognex.Extensions;
using Cognex.InSight.Remoting.Serialization;
using System;
using System.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Cognex.Designer.InSight.Controls
{
	[ExportVisualizer(typeof(IRemoteImage))]
	public class ISImageVisualizer : IVisualizer
	{
		private readonly IRemoteConnectionService m_connectionService;

		private Image m_image;

		// The HMI view to display
		private View m_view;

		private readonly System.Windows.Controls.Image _image;

		private object m_subject;

		private Size m_size;

		private string m_url;

		[ImportingConstructor]
		public ISImageVisualizer(IRemoteConnectionService connectionService)
		{
			m_connectionService = connectionService;
			_image = new System.Windows.Controls.Image();
			// UniformToFill scales the picture to cover the whole control while keeping its aspect
			// ratio, cropping whatever overflows.
			_image.Stretch = Stretch.UniformToFill;
		}

		bool IVisualizer.IsActionVisualizer
		{
			get { return false; }
		}

		bool IVisualizer.IsComplex
		{
			get { return false; }
		}

		object IVisualizer.VisualizerContent
		{
			get { return _image; }
		}

		Size IVisualizer.DefaultSize
		{
			get
			{
				// m_size stays empty until the Image or View setter computes a size, so an
				// unresolved subject falls back to 320x240.
				if (m_size.IsEmpty)
				{
					return new Size(320, 240);
				}
				return Size;
			}
		}

		Size IVisualizer.IconSize
		{
			get { return new Size(128, 128); }
		}

		object IVisualizer.Subject
		{
			get
			{
				return m_subject;
			}
			set
			{
				m_subject = value;

				// Resetting first means a subject that yields no URL clears the display instead of
				// leaving the previous picture shown.
				Url = null;
				Size = Size.Empty;

				Image = value as Image;
				// A Ref matches neither cast, so both setters receive null here before the Ref
				// branch below replaces one of them.
				View = value as View;

				Ref asRef = value as Ref;

				if (asRef != null)
				{
					if (asRef.ContentType == Content.Image)
					{
						Image = new Image {Ref = asRef};
					}
					else if (asRef.ContentType == Content.HmiViewPage)
					{
						View = new View {Url = asRef.Url};
					}
				}

				SetImageSource();
			}
		}

		private Image Image
		{
			set
			{
				m_image = value;

				if (value != null)
				{
					IRemoteConnectionService service = m_connectionService;

					if (service != null)
					{
						string url = value.Ref.Url;

						// The first non-empty segment of the image URL names the connection that
						// GetSocket looks up.
						string[] urlParts = url.Split(new[] {'/'}, StringSplitOptions.RemoveEmptyEntries);

						if (urlParts.Length != 0)
						{
							IRemoteConnection conn = (IRemoteConnection) service.GetSocket(urlParts[0], true);

							if (conn != null)
							{
								url = value.Ref.Url;

								// Result blocks the calling thread until the remote fetch
								// completes.
								SolmetorCogImage solmetorImage = conn.Get(url).Result as SolmetorCogImage;

								// Integer division shrinks the request: a 640x480 image gives w=80
								// and h=60, which also becomes the DefaultSize.
								int width = solmetorImage.Width / 8;
								int height = solmetorImage.Height / 8;

								// UriBuilder adds the leading '?' to the query, and h and w carry
								// the reduced height and width.
								UriBuilder builder = new UriBuilder(service.HttpRootUrl)
								{
									Path = solmetorImage.Url,
									Query = string.Format("h={0}&w={1}&crop=false&inp=false&O=0", height, width)
								};

								Url = builder.ToString();
								Size = new Size(width, height);
							}
							else
							{
								Url = null;
							}
						}
					}
				}
			}
		}

		private View View
		{
			set
			{
				m_view = value;

				IRemoteConnectionService service = m_connectionService;

				if (value != null && service != null)
				{
					string[] urlParts = value.Url.Split(new[] {'/'}, StringSplitOptions.RemoveEmptyEntries);

					if (urlParts.Length != 0)
					{
						IRemoteConnection conn = (IRemoteConnection) service.GetSocket(urlParts[0], true);

						if (conn == null)
						{
							// Url was already cleared by the Subject setter, so the display ends
							// up empty.
							return;
						}

						// The first part of the view's URL is the service name of the connection.
						// The view record's layers hold the images to render.
						string url = value.Url;

						// Find returns the first image layer in the record; when there is none, no
						// URL is built.
						var layer =
							(SolmetorCogImageLayer) (conn.Get(url).Result as SolmetorCogViewRecord).Layers
								.Find(x => x is SolmetorCogImageLayer);

						if (layer != null)
						{
							int width = layer.Width / 8;
							int height = layer.Height / 8;

							string query = string.Format("h={0}&w={1}&crop=false&inp=false&O=0", height, width);

							UriBuilder builder = new UriBuilder(service.HttpRootUrl);

							// Set the path portion of the URL to the graphic rendering URL
							builder.Path = layer.Url;

							// Set the query portion of the URL
							builder.Query = query;

							Url = builder.ToString();
							Size = new Size(width, height);
						}
					}
				}
			}
		}

		private Size Size
		{
			get
			{
				return m_size;
			}
			set
			{
				m_size = value;
			}
		}

		private string Url
		{
			get
			{
				return m_url;
			}
			set
			{
				m_url = value;
			}
		}

		/// <summary>
		/// Nothing happens here, because the content is loaded as soon as Subject is set.
		/// </summary>
		void IVisualizer.Visualize()
		{
		}

		private void SetImageSource()
		{
			BitmapImage bitmap = null;

			// A null or empty Url leaves bitmap null, which clears the control's Source.
			if (!String.IsNullOrEmpty(Url))
			{
				bitmap = new BitmapImage();
				bitmap.BeginInit();
				bitmap.UriSource = new Uri(Url, UriKind.Absolute);
				bitmap.EndInit();
			}

			_image.Source = bitmap;
		}
	}
}
