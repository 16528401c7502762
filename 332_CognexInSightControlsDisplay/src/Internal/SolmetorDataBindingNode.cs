/*
 * Represents a tree node bound to a subject object under a path, which is also its display text.
 * Its tooltip shows the node's value: "Nothing" for null, size and thumbnail for images,
 * six-significant-digit text for formattable values, and the error message if reading or
 * formatting the value throws. On loading, the constructor's callback is attached to the
 * UpdateDataBinding event, and on unloading it is detached. When a state change carries the
 * SfSourceNode flag, the event is raised with the new source node and a SfDataBinding change is
 * then reported. For drag and drop, the node is only compatible with other data binding nodes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Controls.Display.Internal.Implementation;
using Cognex.InSight.Internal;
using System.Drawing;
namespace Cognex.InSight.Controls.Display.Internal
{
	public abstract class SolmetorDataBindingNode : SolmetorTreeNode
	{
		// Nested Types
		public delegate void UpdateDataBindingDelegate(SolmetorDataBindingNode destinationNode, SolmetorDataBindingNode newSourceNode);
		
		// Fields
		public readonly string Path;
		public readonly object Subject;
		private readonly UpdateDataBindingDelegate _UpdateDataBindingCallback;
        private UpdateDataBindingDelegate updateDataBindingHandlers;
		/// <summary>
		/// This is bit 11 (1 &lt;&lt; 11); derived classes take their own flags from SfNextSf,
		/// which is the next bit (4096 = 1 &lt;&lt; 12), so the flags do not collide.
		/// </summary>
		public const long SfDataBinding = 2048L;
		private const long Sf0 = 2048L;
		protected const long SfNextSf = 4096L;
		/// <summary>
		/// Largest edge, in pixels, of the tooltip thumbnail.
		/// </summary>
		private const int thumbSize = 40;
		
		// Methods
		protected SolmetorDataBindingNode(SolmetorTreeView treeView, bool isLinkSourceCandidate, bool isLinkDestinationCandidate, SolmetorTreeView.SolmetorNodeAnchorConstants anchor, object subject, string path, SolmetorDataBindingNode.UpdateDataBindingDelegate updateDataBindingCallback)
		: base(treeView, isLinkSourceCandidate, isLinkDestinationCandidate, anchor)
		{
			this.Subject = subject;
			this.Path = path;
			this.Text = path;
			this._UpdateDataBindingCallback = updateDataBindingCallback;
		}
		
		protected internal override SolmetorTreeViewToolTip GetToolTip()
		{
		    SolmetorTreeViewToolTip toolTip = null;
		    try
		    {
                object valueToolTip = this.Value;
                if (valueToolTip == null)
                {
                    toolTip = new SolmetorTreeViewToolTip("Nothing");
                }
                else if (valueToolTip is System.Drawing.Image)
                {
                    System.Drawing.Image image = (System.Drawing.Image)valueToolTip;
                    string imageToolTip = (valueToolTip + " (" + image.Width.ToString() + "x" + image.Height.ToString() + ")");
                    toolTip = new SolmetorTreeViewToolTip(imageToolTip, this.CreateThumbnail(image));
                }
                else if (valueToolTip is System.IFormattable)
                {
                    try
                    {
                        // "g6" keeps at most six significant digits, so 3.14159265 becomes
                        // "3.14159". Types that reject this format fall back to plain ToString.
                        toolTip = new SolmetorTreeViewToolTip(((IFormattable)valueToolTip).ToString("g6", null));
                    }
                    catch
                    {
                        toolTip = new SolmetorTreeViewToolTip(valueToolTip.ToString());
                    }
                }
                else
                {
                    toolTip = new SolmetorTreeViewToolTip(valueToolTip.ToString());
                }
            }
            catch (System.Reflection.TargetInvocationException ex1)
            {
                if(ex1.InnerException != null)
                    toolTip = new SolmetorTreeViewToolTip(ex1.InnerException.Message, SolmetorTreeViewToolTipStyleConstants.Default);
                else
                    toolTip = new SolmetorTreeViewToolTip(ex1.Message, SolmetorTreeViewToolTipStyleConstants.Default);
            }
		    catch (System.Exception ex2)
		    {
                toolTip = new SolmetorTreeViewToolTip(ex2.Message, SolmetorTreeViewToolTipStyleConstants.Default);
		    }
		    
            return toolTip;
		}		

        private System.Drawing.Image CreateThumbnail(System.Drawing.Image image)
        {
            int nWidth = image.Width;
            int nHeight = image.Height;
            
            // Only images larger than thumbSize on some edge are scaled. For example, 200x100
            // gives the factor 40/200 = 0.2, which yields 40x20. Smaller images keep their own
            // size.
            if ((image.Height > thumbSize) || (image.Width > thumbSize))
            {
                double scaleFactor = this.GetScaleFactor(image.Height, image.Width);
                
                double newWidth = image.Width * scaleFactor;
                double newHeight = image.Height * scaleFactor;

                nWidth = System.Convert.ToInt32(newWidth);
                nHeight = System.Convert.ToInt32(newHeight);

            }
            else
            {
                nWidth = image.Width;
                nHeight = image.Height;
            }

            System.Drawing.Image thumb = null;
            try
            {
                // GetThumbnailImage needs an abort callback, and ThumbnailCallback always returns
                // false. If the call throws, null is returned and the tooltip keeps its text.
                thumb = image.GetThumbnailImage(nWidth, nHeight, new Image.GetThumbnailImageAbort(this.ThumbnailCallback), System.IntPtr.Zero);
            }
            catch
            {
            }
            return thumb;
        }

        private double GetScaleFactor(int height, int width)
        {
            int size = (height > width) ? height : width;
            // The longer edge sets the factor, so both edges end up at or below thumbSize. The
            // cast to double avoids integer division, which would give 0 for any edge over 40.
            double scaleFactor = thumbSize/ (double) size;
            return scaleFactor;
        }
        
        public bool ThumbnailCallback()
		{
			return  false;
		}
		
		protected internal override void OnLoading()
		{
			UpdateDataBinding += _UpdateDataBindingCallback;
			base.OnLoading();
		}
		
		protected internal override void OnUnloaded()
		{
			UpdateDataBinding -= _UpdateDataBindingCallback;
			base.OnUnloaded();
		}
        
		protected virtual void OnUpdateDataBinding(SolmetorDataBindingNode newSourceNode)
		{
			using (new SolmetorChangedEventSuspender(this))
			{
				// The handlers get this node as the destination and the new source, which may be
				// null. The SfDataBinding change is reported only after they run.
				updateDataBindingHandlers(this, newSourceNode);
				OnChanged(SfDataBinding);
			}
		}
		
		protected override void OnChanged(long stateFlags)
		{
			using (new SolmetorChangedEventSuspender(this))
			{
				// A source change is passed on only while the node is still among its siblings and
				// its tree view exists and is not disposed. base.OnChanged runs in every case.
				if (null != SiblingNodes)
				{
					if (SiblingNodes.Contains(this))
					{
						if (null != TreeView)
						{
							if (!TreeView.IsDisposed)
							{
								if (SfSourceNode == (stateFlags & SfSourceNode))
									OnUpdateDataBinding(SourceNode as SolmetorDataBindingNode);
							}
						}
					}
				}
				
				base.OnChanged(stateFlags);
			}
		}
		
		protected override SolmetorTreeNode GetNodeFromDataObject(IDataObject dataObject)
		{
			// Data stored under the SolmetorDataBindingNode type is preferred; the base lookup is
			// used only when none is found.
			SolmetorTreeNode node = (SolmetorTreeNode) dataObject.GetData(typeof(SolmetorDataBindingNode));
			
			if (null == node)
				node = base.GetNodeFromDataObject(dataObject);
			return node;
		}

        protected internal override bool IsCompatible(SolmetorTreeNode other)
		{
			// Any node that is not a data binding node is rejected before the base check runs.
			return !(other is SolmetorDataBindingNode) ? false : base.IsCompatible(other);
		}
		
		// Properties
		
		public override object Value
		{
			get
			{
				object subject = this.Subject;
				
				return subject;
			}
			// Assignments are ignored, so Value always returns Subject.
			set
			{
			}
		}
		
		// Events
		
		public event UpdateDataBindingDelegate UpdateDataBinding
		{
			// Synchronized add and remove lock on the instance, so concurrent subscriptions do not
			// lose handlers when the delegate is recombined.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.updateDataBindingHandlers = (UpdateDataBindingDelegate) (UpdateDataBindingDelegate) System.Delegate.Combine(this.updateDataBindingHandlers, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.updateDataBindingHandlers = (UpdateDataBindingDelegate) (UpdateDataBindingDelegate) System.Delegate.Remove(this.updateDataBindingHandlers, value);
			}
		}
	}
}
