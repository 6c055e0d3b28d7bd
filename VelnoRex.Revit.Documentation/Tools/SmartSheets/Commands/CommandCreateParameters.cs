/*
 * Binds each shared parameter name from SmartSheetsSettings to the sheet category as an instance
 * parameter. It points the application at the tool's own shared parameter file, creating an empty
 * one if the file is missing. It then finds or creates the group and each definition, and inserts
 * a binding only where the document has none yet. The previous shared parameter file is set back
 * in finally, even when a step throws.
 */
using System.IO;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using VelnoRex.Common.Commands;
using VelnoRex.Revit.SmartSheets.Settings;
using VelnoRex.Utilities.AppDomainUtils;

namespace VelnoRex.Revit.SmartSheets.Commands;

/// <summary>
/// Binds the shared parameters the settings name to the sheet category. Their definitions come from the tool's shared
/// parameter file (made when missing); parameters already bound are left.
/// </summary>
public class CommandCreateParameters : ExternalCommandBase
{
    public const string SharedParametersFileName = "SmartSheetsSharedParameters.txt";
    private const string GroupName = "SmartSheets";

    protected override Result Run(UIApplication uiApp, Document doc)
    {
        var app = uiApp.Application;
        var path = ApplicationData.GetFileName(SharedParametersFileName, false);
        if (!File.Exists(path))
        {
            File.WriteAllText(path, "");
        }

        // This is kept so the user's own shared parameter file can be restored once the tool's
        // file has been used.
        var previousFile = app.SharedParametersFilename;
        app.SharedParametersFilename = path;
        try
        {
            var file = app.OpenSharedParameterFile();
            var group = file.Groups.get_Item(GroupName) ?? file.Groups.Create(GroupName);
            var sheets = app.Create.NewCategorySet();
            sheets.Insert(Category.GetCategory(doc, BuiltInCategory.OST_Sheets));
            foreach (var name in SmartSheetsSettings.Load().SharedParameters)
            {
                // A definition already in the group is reused with its stored type; only missing
                // names are created, as text parameters.
                var definition = group.Definitions.get_Item(name)
                    ?? group.Definitions.Create(new ExternalDefinitionCreationOptions(name, SpecTypeId.String.Text));
                if (!doc.ParameterBindings.Contains(definition))
                {
                    doc.ParameterBindings.Insert(definition, app.Create.NewInstanceBinding(sheets));
                }
            }
        }
        finally
        {
            app.SharedParametersFilename = previousFile;
        }

        return Result.Succeeded;
    }
}
