/*
 * Loads the stored configurations once, when the view model is built, and exposes the selected one
 * for editing. OK saves the whole loaded set through CloseView, and Cancel closes without writing
 * anything.
 */
using System.Windows.Input;
using VelnoRex.Common.UI.Base;
using VelnoRex.Revit.FramingDimensioning.BusinessLogic.Model;
using VelnoRex.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Base;

namespace VelnoRex.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels;

/// <summary>
/// Edits the settings of the selected configuration; they are saved only when the window closes
/// with true.
/// </summary>
public class ConfigurationSettingsMainViewModel : ViewModelBaseForDetails
{
    /// <summary>
    /// This is read as a field initialiser, so each new view model starts from what is stored at
    /// the moment it is created.
    /// </summary>
    private readonly DimensionConfigurations _settings = DimensionConfigurations.Load();

    public ConfigurationSettingsMainViewModel()
    {
        Configuration = _settings.GetSelectedConfiguration();
        OkCommand = new RelayCommand(() => CloseView(true));
        CancelCommand = new RelayCommand(() => CloseView(false));
    }

    public DimensionConfiguration Configuration { get; }

    public ICommand OkCommand { get; }

    public ICommand CancelCommand { get; }

    public override void CloseView(bool result)
    {
        if (result)
        {
            _settings.Save();
        }

        base.CloseView(result);
    }
}
