/*
 * Abstract base for visualizers: setting Subject stores the value and calls OnValueChanged, where
 * a subclass can build its view and pass it to UpdateContent, which stores it in
 * VisualizerContent. Both sizes are Size.Empty unless overridden.
 */
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.IDE.Visualization
{
	public abstract class Visualizer : IVisualizer
	{
		private object _subject;

		public object VisualizerContent { get; private set; }

		public bool IsActionVisualizer
		{
			get { return false; }
		}

		public bool IsComplex
		{
			get { return IsComplexVisualizer(); }
		}

		public Size DefaultSize
		{
			get { return GetSize(); }
		}

		public Size IconSize
		{
			get { return GetIconSize(); }
		}

		public object Subject
		{
			get { return _subject; }
			set
			{
				// Stored before the callback so OnValueChanged already sees the new value through
				// Subject.
				_subject = value;

				OnValueChanged();
			}
		}

		public void Visualize()
		{
		}
    protected abstract bool IsComplexVisualizer();

    protected abstract void OnValueChanged();

    protected virtual Size GetSize()
		{
			return Size.Empty;
		}

		protected virtual Size GetIconSize()
		{
			return Size.Empty;
		}

		protected void UpdateContent(object newContent)
		{
			VisualizerContent = newContent;
		}
	}
}
