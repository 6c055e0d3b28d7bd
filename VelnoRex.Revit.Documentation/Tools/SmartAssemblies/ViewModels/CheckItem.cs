namespace VelnoRex.Revit.SmartAssemblies.ViewModels;

/// <summary>
/// A value the window lists with a tick box.
/// </summary>
public class CheckItem<T>
{
    public CheckItem(T value, string name, bool isChecked)
    {
        Value = value;
        Name = name;
        IsChecked = isChecked;
    }

    public T Value { get; }
    public string Name { get; }
    public bool IsChecked { get; set; }
}
