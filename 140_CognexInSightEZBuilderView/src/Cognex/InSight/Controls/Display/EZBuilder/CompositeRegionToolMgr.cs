/*
 * Base tool manager for tools whose region is one selectable shape inside a composite region. The
 * constructor creates one graphic collection offering rectangle, circle, annulus and polygon
 * shapes and registers it, with an image constraint, in a RegionSetupManager. DefineRegion starts
 * editing on the display. On completion, an accepted edit is turned into snippet graphics and
 * recorded as an undoable tool add, and FireEditComplete runs whether or not the edit was
 * accepted. Source image changes push the edit bounds to the setup manager.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.EZBuilderView.Tools;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
	public abstract class CompositeRegionToolMgr : EasyBuilderToolMgr
	{
        #region Fields
		private string mSnippetFileName;
		private string mBaseName;
        private readonly EasyAddGraphicCollection mGraphicCollection;
        private RegionSetupManager mSetupManager;
        #endregion

		#region Constructors and Dispose


		/// <summary>
		/// Constructor
		/// </summary>
		protected CompositeRegionToolMgr()
		{
            mGraphicCollection = new EasyAddGraphicCollection();
            // The composite shapes are the default set; the back-compat subclass may replace them
            // when a system is assigned.
            mGraphicCollection.SupportedGraphics = CompositeGraphics;

            mSetupManager = new RegionSetupManager();
            mSetupManager.AddRegion(mGraphicCollection);
            mSetupManager.AddConstraint(new ImageContraint());
		}

		#endregion

		#region Properties
        internal EasyAddGraphic[] CompositeGraphics
        { 
            get 
            { 
                // Returns a new array of new instances on each read, so separate reads never share
                // graphic objects.
                return new EasyAddGraphic[] { 
                    new EasyAddRegion(this, InSightDisplay.Rectangle), 
                    new EasyAddCircle(this), 
                    new EasyAddAnnulus(this), 
                    new EasyAddPolygon(this) }; }
        }

        internal EasyAddGraphicCollection GraphicCollection
        {
            get { return mGraphicCollection; }
        }


		#endregion

		#region Graphic Editing


		protected void DefineRegion(string snippetFileName, string baseName)
		{
			// Both names are kept for the undo entry created in EditCompleted. EZSystem must
			// already be set, because its Display is read below.
			mSnippetFileName = snippetFileName;
			mBaseName = baseName;

            mSetupManager.BeginEditGraphics(EZSystem.Display, EditCompleted);
        }

		private void EditCompleted(object sender, SolmetorEditEventArgs args)
		{
			try
			{
				// A rejected edit adds no undo entry, but FireEditComplete still runs through the
				// finally block.
				if (!args.Accept)
				{ return; }

				SolmetorGraphic[] snippetGraphics = CreateSnippetGraphics();
				EZSystem.AddUndo(new UndoToolAdd(EZSystem, mSnippetFileName, mBaseName)
				{
					SourceImageCellLocation = SourceImageCellLocation,
					Graphics = snippetGraphics,
					AddToolActions = this
				});
			}
			finally
			{
                FireEditComplete();
			}
		}

		#endregion

		#region PropertyControls

        protected bool SnippetUsesCompositeRegion(EasyBuilderTool tool)
        {
            // Returns true on the first composite edit cell; a tool with no edit shape cells gives
            // false.
            foreach (SolmetorCell cell in tool.EditShapeCells)
            {
                if (cell is SolmetorCellEditComposite)
                { return true; }
            }
            return false;
        }
        
        public override List<Control> GetEditControls(EasyBuilderTool tool)
		{
            List<Control> controls = new List<Control>();

            // The composite control is added only when there is a system, lite UI is not
            // supported, and the tool uses a composite cell; otherwise the returned list is empty.
            if ((EZSystem != null) && !EZSystem.IsLiteUISupported && SnippetUsesCompositeRegion(tool))                                             
            {
                CompositeRegionControl compositeRegion = new CompositeRegionControl();
                compositeRegion.Initialize(EZSystem, tool, 0);
                controls.Add(compositeRegion);
            }

            return controls;
		}

		#endregion

		#region EasyBuilderToolMgr Overrides


        /// <summary>
        /// Return the available setup options for a tool.  Used by manual setup dialog in PolledResultsTable.
        /// Tools should override this property to return the user accessible setup and properties.
        /// </summary>
        /// <value></value>
        /// <returns>An array of setup options</returns>
        public override IEasyBuilderToolSetupOption[] SetupOptions
        {
            get
            {
                return mSetupManager.SetupOptions;
            }
        }

        public override bool SupportsImageInput
		{
			get { return true; }
		}

		protected override void OnSourceImageChanged()
		{
			base.OnSourceImageChanged();

            // Pushes the base class's EditBounds after the base handler has run.
            mSetupManager.EditBounds = EditBounds;
		}
		#endregion

        #region Derived class overridables

        /// <summary>
        /// Overrides will create a list of graphics objects that will comprise the snippet
        /// </summary>
        protected virtual SolmetorGraphic[] CreateSnippetGraphics()
        {
            EasyAddGraphic easyAddGraphic = GraphicCollection.SelectedGraphic;
            // With no selection the snippet has no graphics. Otherwise the selected shape becomes
            // a single Add subregion wrapped in one composite graphic.
            if (easyAddGraphic == null ) { return new SolmetorGraphic[0];  }
            SolmetorCompositeSubregion subregion = easyAddGraphic.CreateSubregion(SolmetorCompositeOperation.Add);
            SolmetorGraphicComposite compositeGraphic = new SolmetorGraphicComposite(new SolmetorCompositeSubregion[] { subregion });
            return new SolmetorGraphic[] { compositeGraphic };
        }
        #endregion

    }
}
