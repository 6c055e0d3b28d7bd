using System;

namespace VelnoRex.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels;

/// <summary>
/// The view model of the collapsable modeless window: its title and the content it shows. Dispose
/// runs when the window closes.
/// </summary>
public abstract class AsyncMainViewModel : IDisposable
{
    public string Title { get; protected set; }

    public abstract object Content { get; }

    public virtual void Dispose()
    {
    }
}
