/*
 * A modal dialog for choosing a recorder type, a record mode, a root directory and a file name
 * format. The caller sets RecordMode and RecorderType before showing the dialog. Those setters
 * only store fields, and the Loaded handler then fills and preselects the combo boxes from them.
 * The getters read the combo boxes back, not the fields. Accept checks the root folder, creating
 * it if absent, and the file name, then sets DialogResult to true.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.UI.Utils;
using NLog;

namespace Cognex.Designer.Sequences.IDE.Internal.Windows
{
	/// <summary>
	/// Interaction logic for RecorderProperties.xaml
	/// </summary>
	internal partial class RecorderProperties : Window
	{
		/// <summary>
		/// Logger.
		/// </summary>
		private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Guards Initialize so the Loaded and Accept handlers are attached once, even if
        /// Initialize is called again.
        /// </summary>
        bool m_isInitialized = false;
        /// <summary>
        /// Applied to the combo box only in the Loaded handler, so a value set after the window has
        /// loaded is not shown.
        /// </summary>
        BlockRecordMode m_recordMode;
        /// <summary>
        /// Matched by name against the factory's recorder list on load.
        /// </summary>
        string m_recorderType;

		/// <summary>
		/// Constructor.
		/// </summary>
		public RecorderProperties()
		{
			InitializeComponent();

			Initialize();
		}

		private void Initialize()
		{
			if ( !m_isInitialized )
			{
				m_isInitialized = true;

				this.Loaded += RecorderProperties_Loaded;

				btnAccept.Click += BtnAccept_Click;
			}
		}

		private void RecorderProperties_Loaded( object sender, RoutedEventArgs e ) 
		{
			// fill the recorder list
			cboRecorders.Items.Clear( );

			// Stays 0 when no recorder's name matches m_recorderType (for example when it is
			// null), so the first recorder is preselected.
			int selectedIndex = 0;
			int i = 0;
			foreach ( DataSerializerType type in ObjectRecorderFactory.GetRecorderList( ) )
			{
				cboRecorders.Items.Add( type );

				if ( type.Name == m_recorderType )
				{
					selectedIndex = i;
				}

				i++;
			}

			cboRecorders.SelectedIndex = selectedIndex;

			// Any mode other than Raw selects index 1, which the RecordMode getter reads back as
			// Picture.
			if ( this.m_recordMode != BlockRecordMode.Raw )
			{
				cboRecordMode.SelectedIndex = 1;
			}
			else
			{
				cboRecordMode.SelectedIndex = 0;
			}
		}

		private void BtnAccept_Click( object sender, RoutedEventArgs e )
		{
			if ( cboRecorders.SelectedItem == null )
			{
				MessageBoxHelper.ShowError( "No recorder selected.", Properties.Resources.Title );
				return;
			}

			string temp = null;

			// An empty root directory skips both the folder check and the folder creation.
			if ( !string.IsNullOrEmpty( RootDirectory ) )
			{
				// check the path
				if ( !ValidationHelper.ValidateFolderPath( RootDirectory, out temp, false ) )
				{
					MessageBoxHelper.ShowError( temp, Properties.Resources.Title );
					return;
				}

				// The folder is created only when missing; a failure is logged and shown, and the
				// dialog stays open.
				if (!Directory.Exists(RootDirectory))
				try
				{
					Directory.CreateDirectory( RootDirectory );
				}
				catch ( Exception ex )
				{
					Log.DebugException( "Failed to create root directory: ", ex );
					MessageBoxHelper.ShowError( "Failed to create root directory: " + ex.Message, Properties.Resources.Title );
					return;
				}
			}

            // check the validity of the file name
            bool validationResult = false;

            // see if the file has a slash in it
            if (FileFormat.Contains(Path.DirectorySeparatorChar.ToString()))
            {
                // check that only the file part is valid
                string fileOnlyName = FileFormat.Substring(FileFormat.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                // For example, "runs\img_{0}.bmp" validates only "img_{0}.bmp"; the folder part
                // before the last separator is not checked.
                validationResult = ValidationHelper.ValidateFilename(fileOnlyName, out temp);
            }
            else
            {
                // no slash so just check that the entire name is valid
                validationResult = ValidationHelper.ValidateFilename(FileFormat, out temp);
            }

            if (!validationResult)
            {
                MessageBoxHelper.ShowError(temp, Properties.Resources.Title);
                return;
            }

            // Reached only after every check passes; setting DialogResult closes the modal dialog.
            this.DialogResult = true;
        }

        public BlockRecordMode RecordMode
        {
            get
            {
                // Index 1 maps to Picture, and any other index, including -1 for no selection,
                // maps to Raw.
                return cboRecordMode.SelectedIndex == 1 ? BlockRecordMode.Picture : BlockRecordMode.Raw;
            }
            set
            {
                m_recordMode = value;
            }
        }

        public string RecorderType
        {
            get
            {
                // Expects a selected recorder, which the Accept handler requires before closing
                // with true.
                return ((DataSerializerType)(cboRecorders.SelectedItem)).Name;
            }
            set
            {
                m_recorderType = value;
            }
        }

        public string RootDirectory
        {
            get
            {
                return this.txtRootDirectory.Text;
            }
            set
            {
                this.txtRootDirectory.Text = value;
            }
        }

        public string FileFormat
        {
            get
            {
                return this.txtFormat.Text;
            }
            set
            {
                this.txtFormat.Text = value;
            }
        }

		void btnRootDirectoryBrowse_Click( object sender, RoutedEventArgs e )
		{
			using ( System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog() )
			{
				dlg.ShowNewFolderButton = true;

				if ( dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK )
				{
					// The chosen folder overwrites the text and so becomes RootDirectory; a
					// cancelled browse leaves it unchanged.
					txtRootDirectory.Text = dlg.SelectedPath;
				}
			}
		}
	}
}
