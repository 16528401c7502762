/*
 * Code-behind for a small zoom and pan panel that forwards clicks to the UIEditor assigned to it.
 * The constructor loads the markup and wires the handlers once. Each pan button shifts the editor
 * view by 5 units in one direction, reset restores the view, and clicking the image toggles the
 * controls panel.
 */
namespace Cognex.Designer.HMI.IDE.ElementSelectors
{
   using System.ComponentModel;
   using System.Windows;
   using System.Windows.Controls;
   using System.Windows.Input;
   using Cognex.Designer.HMI.IDE.DocumentEditors;

   /// <summary>
   /// Interaction logic for ZoomPan.xaml
   /// </summary>
   public partial class ZoomPan : UserControl, INotifyPropertyChanged
   {
      bool initialized;
      private bool hide = false;

      public event PropertyChangedEventHandler PropertyChanged;

      private UIEditor _uiEditor;

      public ZoomPan ()
      {
         InitializeComponent ( );
         Init ( );
      }

      public UIEditor UIEditor
      {
         get { return _uiEditor; }
         set
         {
            _uiEditor = value;
            // Notifies bindings of the new editor; the click handlers below need it set first, or
            // they throw NullReferenceException.
            if ( PropertyChanged != null )
               PropertyChanged ( this, new PropertyChangedEventArgs ( "UIEditor" ) );
         }
      }

      private void Image1_MouseDown ( object sender, MouseButtonEventArgs e )
      {
         // hide starts false, so the first click sets the panel Visible and the next hides it,
         // alternating after that.
         controls.Visibility = hide ? Visibility.Hidden : Visibility.Visible;
         hide = !hide;
      }

      private void PanDownButton_Click ( object sender, RoutedEventArgs e )
      {
         UIEditor.AdjustPan ( 0, 5 );
      }

      private void PanLeftButton_Click ( object sender, RoutedEventArgs e )
      {
         UIEditor.AdjustPan ( -5, 0 );
      }

      private void PanRightButton_Click ( object sender, RoutedEventArgs e )
      {
         UIEditor.AdjustPan ( 5, 0 );
      }

      private void PanUpButton_Click ( object sender, RoutedEventArgs e )
      {
         UIEditor.AdjustPan ( 0, -5 );
      }

      private void ResetButton_Click ( object sender, RoutedEventArgs e )
      {
         UIEditor.ResetView ( );
      }

      private void Init ( )
      {
         // The flag stops the handlers being attached twice, which would run each click's action
         // more than once.
         if ( initialized )
            return;
         initialized = true;
         PanUpButton.Click += new RoutedEventHandler ( PanUpButton_Click );
         PanRightButton.Click += new RoutedEventHandler ( PanRightButton_Click );
         PanDownButton.Click += new RoutedEventHandler ( PanDownButton_Click );
         PanLeftButton.Click += new RoutedEventHandler ( this.PanLeftButton_Click );
         ResetButton.Click += new RoutedEventHandler ( ResetButton_Click );
         Image1.MouseDown += new MouseButtonEventHandler ( Image1_MouseDown );
      }
   }
}
