using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace VelnoRex.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Base;

/// <summary>
/// Base of the framing-dimensioning windows' view models: the window closes when Close is raised,
/// with its result.
/// </summary>
public abstract class ViewModelBaseForDetails : INotifyPropertyChanged
{
    public event Action<bool> Close;

    public event PropertyChangedEventHandler PropertyChanged;

    public virtual void CloseView(bool result)
    {
        Close?.Invoke(result);
    }

    protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
