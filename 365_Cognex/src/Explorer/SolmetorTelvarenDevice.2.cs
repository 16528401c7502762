/*
 * Presents one device reported by a Telvaren system manager to the explorer. Name, attributes,
 * address, ID and icon are read straight from the stored system information. IsAllowed maps each
 * explorer action to the Telvaren service type it needs and asks the manager whether that service
 * can be connected. Firmware update, backup and restore first open a service through
 * ConnectService, which reports progress 0–10. They then run the service's asynchronous call
 * through RunAsyncMethod, which reports progress 10–90. A failure carried in the completion
 * arguments is rethrown as the matching exception.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Services;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Drawing;

namespace Cognex.Explorer {
	/// <summary>
	/// Explorer device backed by a Telvaren system manager and the system information it reported for
	/// one device; every service connection goes to that information's address.
	/// </summary>
	public class SolmetorTelvarenDevice : ISolmetorDevice {
		/// <summary>
		/// Used only to test whether a service can be connected and to start connections.
		/// </summary>
		private ITelvarenSystemManager _sysMgr;
		/// <summary>
		/// Supplies the display name, model, software version, address, device ID and icon that
		/// this class reports.
		/// </summary>
		private ITelvarenSystemInformation _sysInfo;
		public SolmetorTelvarenDevice(ITelvarenSystemManager systemManager,
                ITelvarenSystemInformation systemInformation) {
            _sysMgr = systemManager;
            _sysInfo = systemInformation;
        }

		 #region ISolmetorDevice Members
		string ISolmetorDevice.Name {
		    get { return _sysInfo.DisplayName; }
		}

		/// <summary>
		/// A new Hashtable is built on each read, so changes a caller makes to it do not persist.
		/// The keys are "Type" (the model) and "Version" (the software version).
		/// </summary>
		IDictionary ISolmetorDevice.Attributes {
			get {
				return new Hashtable {
						{"Type", _sysInfo.Model},
						{"Version", _sysInfo.SoftwareVersion}
				};
			}
		}

		Uri ISolmetorDevice.Path {
		    // The Uri constructor throws if the address is not an absolute URI.
		    get { return new Uri(_sysInfo.Address); }
		}

		string ISolmetorDevice.SensorID {
			get  { return _sysInfo.DeviceID; }
		}

		/// <summary>
		/// Renders a 48×48 icon when large is true and 16×16 otherwise. The source icon is scaled
		/// to fill the whole bitmap. If the type information returns no icon, an undrawn bitmap of
		/// that size is returned. viewShowing is not consulted.
		/// </summary>
		Bitmap ISolmetorDevice.GetImage(bool large, bool viewShowing) {
			int size = large ? 48 : 16;
			var image = new Bitmap(size, size);
			bool needsReTransparency = false;
			using (Graphics g = Graphics.FromImage(image)) {
				 using (ITelvarenSurface s = TelvarenDrawing.CreateSurface(g)) {
						ITelvarenImage icon = _sysInfo.TypeInformation.GetSystemIcon(
								new TelvarenVector2F(size, size), TelvarenPixelFormat.Default);
					if (icon != null) {
						// The top-left pixel is taken as the key colour. Composite icons are drawn
						// with that colour treated as transparent.
						TelvarenColor transparentColor = icon.GetPixel(new TelvarenVector2F(0, 0));
						needsReTransparency = transparentColor.Equals(TelvarenColors.Magenta);
						TelvarenRectangleF rectangle = new TelvarenRectangleF(0,0,size,size);
						TelvarenRectangleF sourceRectangle = new TelvarenRectangleF(
								0, 0, icon.Bounds.SizeX, icon.Bounds.SizeY);
						if (icon.Buffer.PixelFormat == TelvarenPixelFormat.Composite) {
							s.DrawImageTransparent(icon, rectangle, sourceRectangle,
									transparentColor);
						} else {
							s.DrawImage(icon, rectangle, sourceRectangle);
						}
					}
				}
			}
			// Runs only when the corner pixel was magenta, and turns every magenta pixel of the
			// finished bitmap transparent.
			if (needsReTransparency) {
				image.MakeTransparent(Color.Magenta);
			}
			return image;
		}

		ISolmetorDeviceAction[] ISolmetorDevice.GetActions() {
			return new ISolmetorDeviceAction[0];
		}

		bool ISolmetorDevice.IsAllowed(SolmetorDeviceExplorerAction action) {
			// Tests connectability with a null username and empty password, not with the
			// explorer's credentials. Several actions share a service type, for example Backup and
			// Restore both need the backup-and-restore service. Any action not listed returns
			// false.
			var conn = new TelvarenConnectionParameters(_sysInfo.Address, null, "");
			switch(action) {
				case SolmetorDeviceExplorerAction.FlashFirmware:
					return _sysMgr.CanConnect(conn, 
							typeof(ITelvarenSystemFirmwareUpdateService));

				case SolmetorDeviceExplorerAction.Backup:
				case SolmetorDeviceExplorerAction.Restore:
					return _sysMgr.CanConnect(conn,
							typeof(ITelvarenSystemBackupAndRestoreService));

				case SolmetorDeviceExplorerAction.Open:
				case SolmetorDeviceExplorerAction.SaveAs:
					return _sysMgr.CanConnect(conn, typeof(ITelvarenFileSystemService));

				case SolmetorDeviceExplorerAction.ConnectToNetwork:
				case SolmetorDeviceExplorerAction.DisconnectFromNetwork:
					return _sysMgr.CanConnect(conn, 
							typeof(ITelvarenSystemChangeEthernetSettingsService));

				case SolmetorDeviceExplorerAction.AddFolder:
				case SolmetorDeviceExplorerAction.RefreshList:
					return _sysMgr.CanConnect(conn, 
							typeof(ITelvarenEditableFileSystemService));

				default:
					return false;
			}
		}

		#endregion

		/// <summary>
		/// Starts the method and polls GetProgress until either the Completed handler fires or the
		/// progress handler returns true to abort. A null handler means polling continues until
		/// completion. Progress is rescaled into the caller's range with integer arithmetic. For
		/// example, start 10, end 90 and 50% gives 10 + (50×80)/100 = 50, while start 0, end 10 and
		/// 33% gives 3. The result is null when aborted before completion.
		/// </summary>
		private TelvarenCompletedEventArgs RunAsyncMethod(
				ITelvarenAsyncMethod method, ProgressEventHandler progressHandler,
                int startPercent, int endPercent) {
				int percent = 0;
				string statusString;
				bool abort = false;
				TelvarenCompletedEventArgs completedArgs = null;
				// Subscribed before Start so a completion raised during or right after Start is
				// not missed.
				method.Completed += delegate(object sender, TelvarenCompletedEventArgs e) {
					completedArgs = e; };
				method.Start();
				 do {
						 percent = method.GetProgress(out statusString);
						 if (statusString == null) {
								 statusString="";
						 }
						 if (percent < 0) {
								 percent = 0;
						 }
						 if (progressHandler != null) {
								 abort = progressHandler(
									 statusString, statusString,
									 startPercent+(((percent*(endPercent-startPercent))/100)));
						 }
				 } while (!abort && completedArgs == null);
				 if (abort) {
						 method.Abort();
				 }
			 // A non-empty completion error is sent once more to the handler at the range's end
			 // percent. Its return value is ignored here.
			 if (completedArgs != null && progressHandler != null &&
					 completedArgs.ErrorMessage != string.Empty) {
				 progressHandler(completedArgs.ErrorMessage, completedArgs.ErrorMessage, endPercent);
			 }
			 return completedArgs;
		}

		/// <summary>
		/// Connects with the explorer's credentials and returns the service as T, or default(T)
		/// when the connection fails, is aborted or gives another type. The connect request names
		/// the service type T.
		/// </summary>
		private T ConnectService<T>(ISolmetorExplorer explorer,
				ProgressEventHandler progressHandler, int beginPercent, 
				int endPercent) {
			TelvarenConnectionParameters conn = new TelvarenConnectionParameters(
					_sysInfo.Address, explorer.Username, explorer.Password);
			ITelvarenAsyncMethod mtd = _sysMgr.BeginConnect(conn,
					typeof(T));
			TelvarenCompletedEventArgs completedArgs 
				= RunAsyncMethod(mtd, progressHandler, beginPercent, endPercent);
			// The is test also rejects null. A failed, aborted or wrongly typed connection
			// therefore all yield default(T), which callers check for null.
			if (completedArgs != null && completedArgs.Result != null
					&& completedArgs.Result is T) {
				return (T)completedArgs.Result;
			}
			return default(T);
		}

		/// <summary>
		/// The update is pointed at the application's startup folder. Both the connect phase and
		/// the update share the one progress handler, split 0–10 and 10–90. Every returning path
		/// returns 0. A failed connection returns silently, while an exception in the update's
		/// completion is rethrown.
		/// </summary>
		int ISolmetorDevice.UpdateFirmware(ISolmetorExplorer explorer, string version,
				ProgressEventHandler progress) {
			ITelvarenSystemFirmwareUpdateService firmwareService 
				= ConnectService<ITelvarenSystemFirmwareUpdateService>(
						explorer, progress, 0, 10);
			if (firmwareService != null) {
				ITelvarenAsyncMethod mtd = firmwareService.BeginUpdate(
						System.Windows.Forms.Application.StartupPath);
				TelvarenCompletedEventArgs completedArgs 
					= RunAsyncMethod(mtd, progress, 10, 90);
				if (completedArgs != null && completedArgs.Exception != null) {
					throw new SolmetorSensorUpdateException(
							completedArgs.ErrorMessage, completedArgs.Exception);
				}
				return 0;
			}
			else {
				return 0;
			}
		}

		/// <summary>
		/// Connects without progress reporting. It returns the single version reported for the
		/// startup folder, or an empty array when no service is obtained.
		/// </summary>
		string[] ISolmetorDevice.GetAvailableFirmwareVersions(
				ISolmetorExplorer explorer) {
			ITelvarenSystemFirmwareUpdateService firmwareService 
				= ConnectService<ITelvarenSystemFirmwareUpdateService>(
						explorer, null, 0, 10);
			if (firmwareService != null) {
				string version;
				DateTime buildTime;
			firmwareService.GetFirmwarePrompt(
					System.Windows.Forms.Application.StartupPath, 
						out version, out buildTime);
			return new string[] { version };
			}
			return new string[0];
		}

		/// <summary>
		/// Throws SolmetorSensorBackupException when the backup's completion carries an exception.
		/// A failed connection returns without any error.
		/// </summary>
		void ISolmetorDevice.Backup(ISolmetorExplorer explorer, 
				string backupDirectory, Hashtable settings, 
				Form form, ProgressEventHandler progressHandler) {
			ITelvarenSystemBackupAndRestoreService backupService 
				= ConnectService<ITelvarenSystemBackupAndRestoreService>(explorer,
						progressHandler, 0, 10);
			if (backupService != null){
				ITelvarenAsyncMethod mtd 
					= backupService.BeginBackup(backupDirectory);
				TelvarenCompletedEventArgs completedArgs
					= RunAsyncMethod(mtd, progressHandler, 10, 90);
				if (completedArgs != null && completedArgs.Exception != null) {
					throw new SolmetorSensorBackupException(
							completedArgs.ErrorMessage, completedArgs.Exception);
				}
			}
		}

		void ISolmetorDevice.Restore(ISolmetorExplorer explorer, 
				string backupDirectory, Hashtable settings, 
				Form form, ProgressEventHandler progressHandler) {
			ITelvarenSystemBackupAndRestoreService backupService 
				= ConnectService<ITelvarenSystemBackupAndRestoreService>(explorer,
						progressHandler, 0, 10);
			if (backupService != null){
				// Always restores all content types from the given directory.
				ITelvarenAsyncMethod mtd = backupService.BeginRestore(
						TelvarenBackupAndRestoreContentType.All, backupDirectory);
				TelvarenCompletedEventArgs completedArgs
					= RunAsyncMethod(mtd, progressHandler, 10, 90);
				if (completedArgs != null && completedArgs.Exception != null) {
					throw new SolmetorSensorRestoreException(
							completedArgs.ErrorMessage, completedArgs.Exception);
				}
			}
		}
		void ISolmetorDevice.CreateReport(ISolmetorExplorer explorer, XmlWriter report, 
				Form form, ProgressEventHandler progressHandler) {
			throw new Exception("The method or operation is not implemented.");
		}
		void ISolmetorDevice.Clone(ISolmetorExplorer explorer, ISolmetorDevice[] sensors,
				Form form, ProgressEventHandler progressHandler) {
			throw new Exception("The method or operation is not implemented.");
		}


		ISolmetorDeviceFileInfo[] ISolmetorDevice.ListFiles(
				ISolmetorExplorer explorer, string path, string filter) {
			// Returns an empty array for every path and filter.
			return new ISolmetorDeviceFileInfo[0];
  	}
		bool ISolmetorDevice.ValidateFilename(string name) {
			throw new Exception("The method or operation is not implemented.");
		}
		Stream ISolmetorDevice.ReadFile(ISolmetorExplorer explorer, string path) {
			throw new Exception("The method or operation is not implemented.");
		}
		void ISolmetorDevice.WriteFile(ISolmetorExplorer explorer, 
				string path, Stream data) {
			throw new Exception("The method or operation is not implemented.");
		}
		void ISolmetorDevice.DeleteFile(ISolmetorExplorer explorer, string path) {
			throw new Exception("The method or operation is not implemented.");
		}
		void ISolmetorDevice.MoveFile(ISolmetorExplorer explorer, 
				string path, string newPath) {
			throw new Exception("The method or operation is not implemented.");
		}
		Form ISolmetorDevice.PropertiesForm(ISolmetorExplorer explorer) {
			throw new Exception("The method or operation is not implemented.");
		}
		/// <summary>
		/// Both accessors discard the handler, so subscribers are never called.
		/// </summary>
		event EventHandler ISolmetorDevice.FileListChanged {
			add {}
			remove {}
		}
	}

 }
