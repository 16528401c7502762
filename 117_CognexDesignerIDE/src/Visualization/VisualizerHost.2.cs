namespace Cognex.Designer.IDE.Visualization
{
	using Cognex.Designer.Core.Internal;
	using Cognex.Designer.Core.ObjectModel.Internal;
	using Cognex.ServiceLocator;
	using System;
	using System.ComponentModel;
	using System.Windows;
	using System.Windows.Controls;

	/// <summary>
	/// Wraps a visualizer and displays its content as well as name and type information.
	/// </summary>
	public partial class VisualizerHost : UserControl, INotifyPropertyChanged, IDisposable
	{
		private Type contentType;
		private object value;
		private IVisualizer visualizer;
		private readonly IVisualizationService service;

		/// <summary>
		/// Occurs when a property changes.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Initializes a new instance of the <see cref="VisualizerHost"/> class.
		/// </summary>
		/// <param name="service">The <see cref="IVisualizationService"/> for fetching the <see cref="IVisualizer"/> instances.</param>
		public VisualizerHost(IVisualizationService service = null)
		{
			// Falls back to the service locator when no service is passed, so the locator must be
			// configured before a host is built without one.
			this.service = service ?? Locator.Current.GetInstance<IVisualizationService>();
			this.InitializeComponent();
		}

		/// <summary>
		/// Gets or sets the variable name.
		/// </summary>
		public string Item
		{
			get
			{
				return (string)this.ItemName.Text;
			}

			set
			{
				this.ItemName.Text = value;
			}
		}

		/// <summary>
		/// Gets a value indicating whether there is an <see cref="IVisualizer"/> in the current object.
		/// </summary>
		public bool SupportsVisualization
		{
			get
			{
				return this.visualizer != null;
			}
		}

		/// <summary>
		/// Gets the instance of the current <see cref="IVisualizer"/>.
		/// </summary>
		public IVisualizer Visualizer
		{
			get
			{
				return this.visualizer;
			}
		}

		/// <summary>
		/// Gets or sets the visualized type used for creating the visualizer.
		/// </summary>
		public Type TypeToVisualize
		{
			get
			{
				return this.contentType;
			}

			set
			{
				if (this.contentType != value)
				{
					this.contentType = value;

					// The visualizer is rebuilt before the label is set, and only when the type
					// really changes; setting the same type again keeps the current visualizer and
					// its subject.
					this.CreateVisualizer();

					if (SystemTypeResolver.HasShortName(value))
					{
						this.TypeName.Content = string.Format("({0})", SystemTypeResolver.TypeToName(value));
					}
					else
					{
						this.TypeName.Content = string.Format("({0})", TypeHelper.GetFriendlyName(value));
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the value.
		/// </summary>
		public object Value
		{
			get
			{
				return this.value;
			}

			set
			{
				this.value = value;
				// Each assignment pushes the value to the visualizer, even when it equals the
				// previous one.
				this.UpdateContent();
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance is complex.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is complex; otherwise, <c>false</c>.
		/// </value>
		public bool IsComplex
		{
			get
			{
				if (this.visualizer != null)
				{
					if (this.visualizer.IsComplex)
					{
						return true;
					}

					// Action visualizers count as complex even when the visualizer itself is not
					// complex.
					return this.visualizer.IsActionVisualizer;
				}

				return false;
			}
		}

		/// <summary>
		/// Dispose the control.
		/// </summary>
		public void Dispose()
		{
			// Clears the shown content before the visualizer is disposed, so the label no longer
			// holds its element.
			this.TextContent.Content = null;
			var disposable = this.visualizer as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
		}

		private void CreateVisualizer()
		{
			// A null result leaves the host without a visualizer; SupportsVisualization then turns
			// false and UpdateContent does nothing.
			this.TextContent.Content = null;
			this.Sep.Visibility = Visibility.Visible;

			var disposable = this.visualizer as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}

			this.visualizer = this.service.CreateVisualizer(this.contentType);

			if (this.visualizer == null)
			{
				return;
			}

			if (this.visualizer.IsComplex)
			{
				// Complex visualizers show a hint instead of inline content, and UpdateContent
				// never replaces it.
				this.TextContent.Content = Properties.Resources.RightclickToVisualize;
				this.TextContent.Visibility = Visibility.Visible;
				this.Sep.Visibility = Visibility.Hidden;
			}
		}

		private void UpdateContent()
		{
			if (this.visualizer != null)
			{
				// Any exception from the visualizer is caught, and its message replaces the inline
				// content.
				try
				{
					this.visualizer.Subject = this.value;
					if (!this.visualizer.IsComplex)
					{
						this.TextContent.Content = this.visualizer.VisualizerContent;
						// Size.Empty means the visualizer has no preferred size, and the label
						// keeps its own layout.
						if (this.visualizer.DefaultSize != Size.Empty)
						{
							this.TextContent.Width = this.visualizer.DefaultSize.Width;
							this.TextContent.Height = this.visualizer.DefaultSize.Height;
						}
					}
				}
				catch (Exception ex)
				{
					if (!this.visualizer.IsComplex)
					{
						this.TextContent.Content = ex.Message;
					}
				}
			}
		}
	}
}
