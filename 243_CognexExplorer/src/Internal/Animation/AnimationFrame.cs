/*
 * An animation frame is an observable list of setters paired with one KeyTime, and frames are in
 * turn gathered in their own observable collection.
 */
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media.Animation;

namespace Cognex.Explorer.Internal.Animation;

internal class AnimationFrame : ObservableCollection<Setter>
{   
    public KeyTime KeyTime { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
}

internal class AnimationFrameCollection : ObservableCollection<AnimationFrame>
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public AnimationFrameCollection()
    {

    }
}
