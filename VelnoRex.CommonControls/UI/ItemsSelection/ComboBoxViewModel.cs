/*
 * Holds the combo box's choices and its current choice as properties, both set through the base
 * SetProperty; the constructor copies the given list into a new observable collection before
 * setting the selection.
 */
using VelnoRex.Common.Model;
using VelnoRex.Wpf.Extensions.Base;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace VelnoRex.CommonControls.UI.ItemsSelection
{
    /// <summary>
    ///     ViewModel для ComboBox с возможностью выбора элементов.
    /// </summary>
    public class ComboBoxViewModel<T> : ViewModelBaseWithUIValidation
    {
        private DisplayModel<T> _selectedItem;
        private ObservableCollection<DisplayModel<T>> _availableItems = new();

        public DisplayModel<T> SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                SetProperty(ref _selectedItem, value);
            }
        }

        public ObservableCollection<DisplayModel<T>> AvailableItems
        {
            get
            {
                return _availableItems;
            }
            set
            {
                SetProperty(ref _availableItems, value);
            }
        }

        /// <summary>
        /// The selected item is not checked against availableItems, so it may be null or missing
        /// from the list; a null list throws in the ObservableCollection constructor.
        /// </summary>
        public ComboBoxViewModel(List<DisplayModel<T>> availableItems, DisplayModel<T> selectedItem)
        {
            // The items are copied, so later changes to the caller's list do not reach
            // AvailableItems.
            AvailableItems = new ObservableCollection<DisplayModel<T>>(availableItems);
            SelectedItem = selectedItem;
        }
    }
}
