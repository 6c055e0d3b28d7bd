/*
 * Lets the user edit the list of stored configurations and choose the selected one. The
 * constructor only wires the commands, so Load must run before the list shows anything; it fills
 * Configurations from a fresh read and sets SelectedConfiguration. CloseView with true writes the
 * edited list and the selected name back into the loaded set and saves it.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using VelnoRex.Common.UI.Base;
using VelnoRex.Revit.FramingDimensioning.BusinessLogic.Model;
using VelnoRex.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.Base;

namespace VelnoRex.Revit.FramingExtensions4D.Forms.FramingDimensioning.UI.ViewModels;

/// <summary>
/// Edits all configurations and which one is selected. Load reads them when the window has loaded;
/// closing with true saves them.
/// </summary>
public class DimensionConfigurationMainViewModel : ViewModelBaseForDetails
{
    /// <summary>
    /// This stays null until Load runs, and CloseView checks it so that closing before Load saves
    /// nothing.
    /// </summary>
    private DimensionConfigurations _settings;
    private DimensionConfiguration _selectedConfiguration;

    public DimensionConfigurationMainViewModel()
    {
        OkCommand = new RelayCommand(() => CloseView(true));
        CancelCommand = new RelayCommand(() => CloseView(false));
    }

    public ObservableCollection<DimensionConfiguration> Configurations { get; } = new ObservableCollection<DimensionConfiguration>();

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

    public void Load()
    {
        _settings = DimensionConfigurations.Load();
        // The list is cleared first so that a second Load does not duplicate entries.
        Configurations.Clear();
        foreach (var configuration in _settings.Configurations)
        {
            Configurations.Add(configuration);
        }

        SelectedConfiguration = _settings.GetSelectedConfiguration();
    }

    public override void CloseView(bool result)
    {
        if (result && _settings != null)
        {
            _settings.Configurations = Configurations.ToList();
            // With nothing selected, the stored name becomes null.
            _settings.SelectedConfigurationName = SelectedConfiguration?.Name;
            _settings.Save();
        }

        base.CloseView(result);
    }
}
