namespace VelnoRex.Revit.SmartTags.Commands.LinkedFiles;

/// <summary>
/// A link instance's name and whether tagging uses it.
/// </summary>
public class LinkedFileItem
{
    public string Name { get; set; }

    public bool IsActive { get; set; }
}
