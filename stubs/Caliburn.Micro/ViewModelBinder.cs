// Stand-in for Caliburn.Micro: binds a view to its view model by the names of the view's elements.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace Caliburn.Micro
{
    public static class ViewModelBinder
    {
        private static readonly string[] SelectionPrefixes = { "Selected", "Active", "Current" };

        /// <summary>
        /// Sets the view's DataContext and applies the conventions to each named element that has a property or
        /// method of its name on the model
        /// </summary>
        public static void Bind(object model, DependencyObject view)
        {
            if (view is FrameworkElement frameworkElement)
            {
                frameworkElement.DataContext = model;
            }
            if (view is Window window && model.GetType().GetProperty("DisplayName") != null)
            {
                window.SetBinding(Window.TitleProperty, OneWay("DisplayName", model));
            }

            // collected first: binding puts child views into the tree, whose elements belong to their own models
            foreach (var element in NamedElements(view).ToList())
            {
                var property = model.GetType().GetProperty(element.Name);
                var method = model.GetType().GetMethods().FirstOrDefault(m => m.Name == element.Name);
                // Only buttons get an action here, on Click, with each parameter's default or
                // null; Caliburn.Micro also attaches actions to other element types through their
                // default event, and passes arguments from elements or $ values that match the
                // parameter names.
                if (element is ButtonBase button && method != null)
                {
                    BindAction(button, model, method);
                }
                else if (property == null)
                {
                }
                else if (element is ItemsControl itemsControl)
                {
                    BindItems(itemsControl, model, property);
                }
                else if (element is TextBlock)
                {
                    element.SetBinding(TextBlock.TextProperty, OneWay(property.Name, model));
                }
                else if (element is TextBox)
                {
                    // No UpdateSourceTrigger is set, so the source updates only when the box loses
                    // focus; Caliburn.Micro sets PropertyChanged, which updates on every
                    // keystroke.
                    element.SetBinding(TextBox.TextProperty, new Binding(property.Name)
                    {
                        Source = model,
                        Mode = property.GetSetMethod() != null ? BindingMode.TwoWay : BindingMode.OneWay
                    });
                }
                else if (element is ContentControl)
                {
                    element.SetBinding(View.ModelProperty, OneWay(property.Name, model));
                }
            }
        }

        private static IEnumerable<FrameworkElement> NamedElements(DependencyObject root)
        {
            foreach (var child in LogicalTreeHelper.GetChildren(root).OfType<DependencyObject>())
            {
                if (child is FrameworkElement element && !string.IsNullOrEmpty(element.Name))
                {
                    yield return element;
                }
                foreach (var descendant in NamedElements(child))
                {
                    yield return descendant;
                }
            }
        }

        private static Binding OneWay(string path, object model)
        {
            return new Binding(path) { Source = model, Mode = BindingMode.OneWay };
        }

        /// <summary>A click calls the method with its parameters' defaults; a Can property guards it</summary>
        private static void BindAction(ButtonBase button, object model, MethodInfo method)
        {
            var guard = model.GetType().GetProperty("Can" + method.Name);
            if (guard != null)
            {
                button.SetBinding(UIElement.IsEnabledProperty, OneWay(guard.Name, model));
            }
            button.Click += (sender, e) =>
            {
                if (guard != null && !(bool)guard.GetValue(model))
                {
                    return;
                }
                method.Invoke(model, method.GetParameters().Select(p => p.HasDefaultValue ? p.DefaultValue : null).ToArray());
            };
        }

        private static void BindItems(ItemsControl itemsControl, object model, PropertyInfo property)
        {
            itemsControl.SetBinding(ItemsControl.ItemsSourceProperty, OneWay(property.Name, model));

            if (itemsControl is Selector)
            {
                // Only one trailing s is dropped here, so Categories gives Categorie, and Selected
                // plus the plural is tried too; Caliburn.Micro turns a final ies into y and tries
                // only the singular names.
                var singular = property.Name.EndsWith("s") ? property.Name.Substring(0, property.Name.Length - 1) : property.Name;
                var selection = SelectionPrefixes
                    .SelectMany(prefix => new[] { prefix + property.Name, prefix + singular })
                    .Select(name => model.GetType().GetProperty(name))
                    .FirstOrDefault(p => p != null);
                if (selection != null)
                {
                    itemsControl.SetBinding(Selector.SelectedItemProperty, new Binding(selection.Name)
                    {
                        Source = model,
                        Mode = selection.GetSetMethod() != null ? BindingMode.TwoWay : BindingMode.OneWay
                    });
                }
            }

            if (itemsControl.ItemTemplate != null || itemsControl.ItemTemplateSelector != null || !string.IsNullOrEmpty(itemsControl.DisplayMemberPath))
            {
                return;
            }
            if (itemsControl is TabControl tabControl)
            {
                var header = new FrameworkElementFactory(typeof(TextBlock));
                header.SetBinding(TextBlock.TextProperty, new Binding("DisplayName"));
                tabControl.ItemTemplate = new DataTemplate { VisualTree = header };
                tabControl.ContentTemplate = ModelTemplate();
            }
            else
            {
                itemsControl.ItemTemplate = ModelTemplate();
            }
        }

        /// <summary>Shows an item as its located view</summary>
        private static DataTemplate ModelTemplate()
        {
            var host = new FrameworkElementFactory(typeof(ContentControl));
            host.SetBinding(View.ModelProperty, new Binding());
            return new DataTemplate { VisualTree = host };
        }
    }
}
