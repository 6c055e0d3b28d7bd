namespace VelnoRex.TreeListViewControl.TreeListViewCustom
{
    /// <summary>
    /// The tree list view's text-changed behavior; the preloader constructs one to load the tree list
    /// view.
    /// </summary>
    public class TextChangedBehavior
    {
    }
}
