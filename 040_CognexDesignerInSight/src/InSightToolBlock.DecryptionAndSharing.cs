using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Recipes.Internal;
using Cognex.Designer.Remote;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;
using Cognex.Diagnostics.Logging;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;
using Cognex.InSight.Remoting;
using Cognex.InSight.Sensor;

namespace Cognex.Designer.InSight
{
	/// <summary>
	/// Represents a spreadsheet block.
	/// </summary>
	public partial class InSightToolBlock : ConfigurableBlock, IGetDevice, IRecipeContent, ISharedResourceComponent
	{
		static InSightToolBlock()
		{
			logger = LogManager.GetLogger<InSightToolBlock>();
			// Timeout in milliseconds, shared by every block: 30000 is 30 seconds.
			displayResultsTimeout = 30000;
		}

		/// <summary>
		/// Decrypts the spreadsheet using the specified security key.
		/// </summary>
		/// <param name="password">The block security key.</param>
		public void Decrypt(string password)
		{
			if (encryptedSpreadsheetData != null)
				encryptedSpreadsheetData = encryptionProvider?.DecryptSigned(password, encryptedSpreadsheetData);

			// The flag is cleared even when there was no data or no encryption provider, so a
			// block with nothing stored still reads as decrypted.
			IsEncrypted = false;
		}

		#region ISharedResourceComponent members

		/// <summary>
		/// Gets a value indicating whether the component is currently shared.
		/// </summary>
		public bool IsCurrentlyShared
		{
			get
			{
				// The property is read once into a local, so the null check and the state read use
				// the same socket.
				var cogSocket = InSight;

				// With no socket, the camera cannot be running, so the block is not shared.
				if (cogSocket == null)
					return false;

				return cogSocket.State == SolmetorInSightState.Running;
			}
		}

		#endregion
	}
}
