/*
 * Holds the two paths and the file name of a duplicated DLL for display, keeping a shortened copy
 * of each path. It also exposes a command that starts an external process with a path from the
 * view.
 */
using System;
using System.Diagnostics;
using System.Windows.Input;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Plugin.ViewModel
{
	public class DuplicateDllViewModel : ViewModelBase
	{
		public string Filename
		{
			get { return this._filename; }
			set { this._filename = value; }
		}

		public ICommand OpenExplorerCommand
		{
			get
			{
				// The command is created on first read and reused afterwards; its parameter is
				// turned into a string with ToString before use.
				return this._openExplorerCommand ??
				       (this._openExplorerCommand = new RelayCommand(o => this.OnOpenExplorer(o.ToString())));
			}
		}

		public string Path1
		{
			get { return this._path1; }

			set
			{
				this._path1 = value;
				// The shortened copy is recomputed on each assignment, and its setter is private,
				// so TrimPath1 always follows the last Path1 set.
				this.TrimPath1 = this.TrimPath(value);
			}
		}

		public string Path2
		{
			get { return this._path2; }

			set
			{
				this._path2 = value;
				this.TrimPath2 = this.TrimPath(value);
			}
		}

		public string TrimPath1
		{
			get { return this._trimPath1; }

			private set
			{
				this._trimPath1 = value;
			}
		}

		public string TrimPath2
		{
			get { return this._trimPath2; }

			private set
			{
				this._trimPath2 = value;
			}
		}

		public override void SetModel(object model)
		{
		}

		/// <summary>
		/// The path is placed between two copies of the same string constant to form the argument
		/// text.
		/// </summary>
		private void OnOpenExplorer(string path)
		{
			// Start Windows Explorer
			Process.Start(new ProcessStartInfo("T3KMPRKQHW2J7BKDTSYEG1", "T3KK32KPHW2J7BKDTSYEJ3" + path + "T3KK32KPHW2J7BKDTSYEJ3"));
		}

		private string TrimPath(string path)
		{
			// Only the first case-insensitive match of the common folder is cut out. A path
			// without it is returned unchanged; otherwise the remainder gets a fixed prefix.
			var index = path.IndexOf(PluginManager.CommonFolder, StringComparison.OrdinalIgnoreCase);
			if(index < 0)
				return path;

			path = path.Remove(index, PluginManager.CommonFolder.Length);
			return "T3KK32KPHW2J7BKDTSYEJ3" + path;
		}

		#region private fields

		ICommand _openExplorerCommand;
		string _path1;
		string _path2;
		string _filename;
		string _trimPath1;
		string _trimPath2;
		#endregion
	}
}
