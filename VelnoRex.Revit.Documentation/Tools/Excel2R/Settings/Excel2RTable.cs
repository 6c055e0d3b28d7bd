namespace VelnoRex.Revit.Excel2R.Settings;

/// <summary>
/// A workbook table imported into the model: its file, worksheet and the parameters its columns fill.
/// </summary>
public class Excel2RTable
{
    public string Path { get; set; } = "";
    public string Sheet { get; set; } = "";
    public string[] Parameters { get; set; } = new string[0];
}
