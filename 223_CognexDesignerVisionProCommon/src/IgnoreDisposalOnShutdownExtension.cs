namespace Cognex.Designer.VisionPro.Common
{
	/// <summary>
	///    Provides a way to ask all appropriate blocks to prevent disposal when
	///    they are reset.
	/// </summary>
	/// <remarks>
	///    Imposing <see cref="IDisposalIgnorer"/> is used to simply the flow during shutdown.
	/// </remarks>
	[System.Composition.Export(typeof(VisionPro.Interfaces.IDevExtension))]
	[System.Composition.Export(typeof(VisionPro.Interfaces.IDeployedExtension))]
	[System.Composition.Shared]
	public class IgnoreDisposalOnShutdownExtension : VisionPro.Interfaces.IDevExtension, VisionPro.Interfaces.IDeployedExtension
	{
		/// <summary>
		///    Called to indicate that the system is in the post displayed stage of loading.
		/// </summary>
		public void PostDisplayed()
		{
		}

		/// <summary>
		///    Called to indicate that the system is in the PostLoaded stage.
		/// </summary>
		public void PostLoaded()
		{
		}

		/// <summary>
		///    Called to indicate that the system is in the PostServices stage.
		/// </summary>
		public void PostServices()
		{
		}

		/// <summary>
		///    Called to indicate that the system is in the PreDisplayed stage.
		/// </summary>
		public void PreDisplayed()
		{
		}

		/// <summary>
		///    Called to indicate to the extension that the system is shutting down, called
		///    before the running stops.
		/// </summary>
		public void PreShuttingDown()
		{
			foreach (var component in Cognex.ServiceLocator.Locator.Current.GetInstance<Sequences.Internal.SequenceService>().ChildComponents)
			{
				// Only top-level children that are block containers are walked; other components
				// are skipped.
				if (!(component is Sequences.IBlockContainer rootContainer))
				{
					continue;
				}

				this.SetIgnoreBelow(rootContainer);
			}
		}

		private void SetIgnoreBelow(Sequences.IBlockContainer blockContainer)
		{
			foreach (var block in blockContainer.Blocks)
			{
				// A block that implements IDisposalIgnorer is told to ignore disposal and is not
				// descended into. Only containers that are not ignorers are searched further,
				// recursively.
				if (!(block is IDisposalIgnorer setter))
				{
					if (block is Sequences.IBlockContainer subContainer)
					{
						this.SetIgnoreBelow(subContainer);
					}

					continue;
				}

				setter.IgnoreDisposalRequests();
			}
		}
	}
}
