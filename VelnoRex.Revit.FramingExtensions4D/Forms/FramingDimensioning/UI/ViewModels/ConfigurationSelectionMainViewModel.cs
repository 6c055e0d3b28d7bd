using System.Collections.Generic;
using System.Windows.Input;
using VelnoRex.Common.UI.Base;
using VelnoRex.Revit.FramingDimensioning.BusinessLogic.Model;
using VelnoRex.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Base;

namespace VelnoRex.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels;

/// <summary>
/// Lets the user choose one of the saved configurations; the settings' selected one is chosen at
/// the start. OK closes with true only when a configuration is chosen.
/// </summary>
public class ConfigurationSelectionMainViewModel : ViewModelBaseForDetails
{
    private DimensionConfiguration _selectedConfiguration;

    public ConfigurationSelectionMainViewModel()
    {
        var settings = DimensionConfigurations.Load();
        Configurations = settings.Configurations;
        _selectedConfiguration = settings.GetSelectedConfiguration();
        OkCommand = new RelayCommand(() =>
        {
            if (SelectedConfiguration != null)
            {
                CloseView(true);
            }
        });
        CancelCommand = new RelayCommand(() => CloseView(false));
    }

    public List<DimensionConfiguration> Configurations { get; }

    public DimensionConfiguration SelectedConfiguration
    {
        get => _selectedConfiguration;
        set
        {
            _selectedConfiguration = value;
            OnPropertyChanged();
        }
    }

    public ICommand OkCommand { get; }

    public ICommand CancelCommand { get; }
}
