// Stand-in for Caliburn.Micro: finds the view of a view model by name (...ViewModels.X.YViewModel is shown by
// ...Views.X.YView from the model's assembly), and View.Model, which shows a model's view in a ContentControl.
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace Caliburn.Micro
{
    public static class ViewLocator
    {
        public static UIElement LocateForModel(object model)
        {
            var modelType = model.GetType();
            var viewTypeName = modelType.FullName.Replace(".ViewModels.", ".Views.");
            if (viewTypeName.EndsWith("ViewModel"))
            {
                viewTypeName = viewTypeName.Substring(0, viewTypeName.Length - "Model".Length);
            }
            var viewType = viewTypeName == modelType.FullName ? null : modelType.Assembly.GetType(viewTypeName);
            if (viewType == null)
            {
                return new TextBlock { Text = $"Cannot find the view for {modelType.FullName}." };
            }

            var view = (UIElement)System.Activator.CreateInstance(viewType);
            // most views have no constructor of their own that loads their XAML
            viewType.GetMethod("InitializeComponent", BindingFlags.Public | BindingFlags.Instance)?.Invoke(view, null);
            return view;
        }
    }

    public static class View
    {
        public static readonly DependencyProperty ModelProperty = DependencyProperty.RegisterAttached(
            "Model", typeof(object), typeof(View), new PropertyMetadata(null, OnModelChanged));

        public static object GetModel(DependencyObject element)
        {
            return element.GetValue(ModelProperty);
        }

        public static void SetModel(DependencyObject element, object value)
        {
            element.SetValue(ModelProperty, value);
        }

        private static void OnModelChanged(DependencyObject element, DependencyPropertyChangedEventArgs e)
        {
            var host = (ContentControl)element;
            if (e.NewValue == null)
            {
                host.Content = null;
                return;
            }
            var view = ViewLocator.LocateForModel(e.NewValue);
            ViewModelBinder.Bind(e.NewValue, view);
            host.Content = view;
        }
    }
}
