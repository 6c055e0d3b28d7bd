// GongSolutions.Wpf.DragDrop stand-in (not the library's code): the IsDragSource and IsDropTarget attached properties; a drag within a list moves the item.
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace GongSolutions.Wpf.DragDrop
{
    public static class DragDrop
    {
        private const string DataFormat = "GongSolutions.Wpf.DragDrop";
        private static object _draggedItem;
        private static Point _dragStart;

        public static readonly DependencyProperty IsDragSourceProperty = DependencyProperty.RegisterAttached(
            "IsDragSource", typeof(bool), typeof(DragDrop), new PropertyMetadata(false, OnIsDragSourceChanged));

        public static readonly DependencyProperty IsDropTargetProperty = DependencyProperty.RegisterAttached(
            "IsDropTarget", typeof(bool), typeof(DragDrop), new PropertyMetadata(false, OnIsDropTargetChanged));

        public static bool GetIsDragSource(UIElement target) => (bool)target.GetValue(IsDragSourceProperty);

        public static void SetIsDragSource(UIElement target, bool value) => target.SetValue(IsDragSourceProperty, value);

        public static bool GetIsDropTarget(UIElement target) => (bool)target.GetValue(IsDropTargetProperty);

        public static void SetIsDropTarget(UIElement target, bool value) => target.SetValue(IsDropTargetProperty, value);

        private static void OnIsDragSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Only an ItemsControl gets handlers in this stub, so on other elements the property
            // does nothing; the library attaches to any UIElement.
            if (d is ItemsControl list)
            {
                list.PreviewMouseLeftButtonDown -= OnMouseDown;
                list.PreviewMouseMove -= OnMouseMove;
                if ((bool)e.NewValue)
                {
                    list.PreviewMouseLeftButtonDown += OnMouseDown;
                    list.PreviewMouseMove += OnMouseMove;
                }
            }
        }

        private static void OnIsDropTargetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ItemsControl list)
            {
                list.AllowDrop = (bool)e.NewValue;
                list.Drop -= OnDrop;
                if ((bool)e.NewValue)
                {
                    list.Drop += OnDrop;
                }
            }
        }

        private static void OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            var list = (ItemsControl)sender;
            _draggedItem = ItemAt(list, e.OriginalSource);
            _dragStart = e.GetPosition(list);
        }

        /// <summary>
        /// The drag starts once the mouse has moved past the system's drag distance with the button held.
        /// </summary>
        private static void OnMouseMove(object sender, MouseEventArgs e)
        {
            var list = (ItemsControl)sender;
            if (_draggedItem == null || e.LeftButton != MouseButtonState.Pressed)
            {
                return;
            }

            var moved = e.GetPosition(list) - _dragStart;
            if (Math.Abs(moved.X) < SystemParameters.MinimumHorizontalDragDistance &&
                Math.Abs(moved.Y) < SystemParameters.MinimumVerticalDragDistance)
            {
                return;
            }

            var item = _draggedItem;
            _draggedItem = null;
            System.Windows.DragDrop.DoDragDrop(list, new DataObject(DataFormat, item), DragDropEffects.Move);
        }

        /// <summary>
        /// Moves the dragged item to the place of the item it is dropped on (the end when dropped below
        /// the items). Items from another list are not taken.
        /// </summary>
        private static void OnDrop(object sender, DragEventArgs e)
        {
            var list = (ItemsControl)sender;
            var item = e.Data.GetData(DataFormat);
            var items = list.ItemsSource as IList ?? list.Items;
            var from = items.IndexOf(item);
            if (from < 0)
            {
                return;
            }

            var target = ItemAt(list, e.OriginalSource);
            // Drop places the item at the target item's index, with no insertion adorner and no
            // before-or-after choice by pointer position as the library's default drop handler
            // makes.
            var to = target == null ? items.Count - 1 : items.IndexOf(target);
            if (to >= 0 && to != from)
            {
                items.RemoveAt(from);
                items.Insert(to, item);
            }
        }

        private static object ItemAt(ItemsControl list, object source)
        {
            var container = source is DependencyObject element ? list.ContainerFromElement(element) : null;
            return container == null ? null : list.ItemContainerGenerator.ItemFromContainer(container);
        }
    }
}
