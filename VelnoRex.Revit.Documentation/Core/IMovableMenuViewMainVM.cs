using System.Collections.Generic;

namespace VelnoRex.Revit.Documentation.Core;

/// <summary>
/// One menu of the Documentation window: its title and the task actions it offers.
/// </summary>
public interface IMovableMenuViewMainVM
{
    string Title { get; }

    IEnumerable<TaskAction> CreateTaskActions();
}
