// Stands in for GongSolutions.Wpf.DragDrop's DragDrop (attached properties IsDragSource and
// IsDropTarget), which is not served here. A row dragged out of an items control that is a drag
// source and dropped on a row of an items control that is a drop target moves to that row's place
// in the target's ItemsSource (dropped below the rows, to the end). Only IList sources are reordered.
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace GongSolutions.Wpf.DragDrop
{
    public static class DragDrop
    {
        public static readonly DependencyProperty IsDragSourceProperty = DependencyProperty.RegisterAttached(
            "IsDragSource", typeof(bool), typeof(DragDrop), new PropertyMetadata(false, OnIsDragSourceChanged));

        public static readonly DependencyProperty IsDropTargetProperty = DependencyProperty.RegisterAttached(
            "IsDropTarget", typeof(bool), typeof(DragDrop), new PropertyMetadata(false, OnIsDropTargetChanged));

        // One mouse drags at a time: the row pressed on and where the press was.
        private static object _pressedItem;
        private static Point _pressPoint;

        public static void SetIsDragSource(UIElement target, bool value)
        {
            target.SetValue(IsDragSourceProperty, value);
        }

        public static void SetIsDropTarget(UIElement target, bool value)
        {
            target.SetValue(IsDropTargetProperty, value);
        }

        private static void OnIsDragSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var element = (UIElement)d;
            element.PreviewMouseLeftButtonDown -= OnPreviewMouseLeftButtonDown;
            element.PreviewMouseMove -= OnPreviewMouseMove;
            if ((bool)e.NewValue)
            {
                element.PreviewMouseLeftButtonDown += OnPreviewMouseLeftButtonDown;
                element.PreviewMouseMove += OnPreviewMouseMove;
            }
        }

        private static void OnIsDropTargetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var element = (UIElement)d;
            element.AllowDrop = (bool)e.NewValue;
            element.Drop -= OnDrop;
            if ((bool)e.NewValue)
            {
                element.Drop += OnDrop;
            }
        }

        private static void OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var itemsControl = sender as ItemsControl;
            _pressedItem = itemsControl == null ? null : ItemAt(itemsControl, e.OriginalSource as DependencyObject);
            _pressPoint = e.GetPosition((IInputElement)sender);
        }

        private static void OnPreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (_pressedItem == null || e.LeftButton != MouseButtonState.Pressed)
                return;

            var moved = e.GetPosition((IInputElement)sender) - _pressPoint;
            if (Math.Abs(moved.X) < SystemParameters.MinimumHorizontalDragDistance &&
                Math.Abs(moved.Y) < SystemParameters.MinimumVerticalDragDistance)
                return;

            var item = _pressedItem;
            _pressedItem = null;
            // Only the one row pressed on is dragged, whereas GongSolutions drags all selected
            // items of a multi-select control.
            System.Windows.DragDrop.DoDragDrop((DependencyObject)sender, new DataObject(typeof(DragDrop).FullName, item), DragDropEffects.Move);
        }

        private static void OnDrop(object sender, DragEventArgs e)
        {
            var itemsControl = sender as ItemsControl;
            var list = itemsControl?.ItemsSource as IList;
            if (list == null || !e.Data.GetDataPresent(typeof(DragDrop).FullName))
                return;

            var item = e.Data.GetData(typeof(DragDrop).FullName);
            // An item that is not already in the target's list is not dropped, so this stub
            // reorders within one list only, unlike GongSolutions, whose default handler also
            // inserts items dragged in from another list.
            int from = list.IndexOf(item);
            if (from < 0)
                return;

            var target = ItemAt(itemsControl, e.OriginalSource as DependencyObject);
            // The row's own index is used whichever half of the row the pointer is over, whereas
            // GongSolutions inserts before or after the row by the pointer's position.
            int to = target == null ? list.Count - 1 : list.IndexOf(target);
            if (to < 0 || to == from)
                return;

            list.RemoveAt(from);
            list.Insert(to, item);
            e.Handled = true;
        }

        private static object ItemAt(ItemsControl itemsControl, DependencyObject element)
        {
            var container = element == null ? null : itemsControl.ContainerFromElement(element);
            if (container == null)
                return null;
            var item = itemsControl.ItemContainerGenerator.ItemFromContainer(container);
            return item == DependencyProperty.UnsetValue ? null : item;
        }
    }
}
