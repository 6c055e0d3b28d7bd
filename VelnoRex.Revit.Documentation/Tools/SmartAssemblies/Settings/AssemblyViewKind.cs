namespace VelnoRex.Revit.SmartAssemblies.Settings;

/// <summary>
/// The views an assembly configuration asks for.
/// </summary>
public enum AssemblyViewKind
{
    Orthographic3D,
    DetailSectionA,
    DetailSectionB,
    Plan,
}
