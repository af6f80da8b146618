// Stand-in for Caliburn.Micro: Message.Attach="[Event Click] = [Action Method($dataContext)]; ..." calls the
// method on the nearest DataContext up the element tree that has it; a false Can<Method> property stops the call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Media;

namespace Caliburn.Micro
{
    public static class Message
    {
        private static readonly Regex MessagePattern = new Regex(@"^\s*\[Event\s+(\w+)\]\s*=\s*\[Action\s+(\w+)(?:\((.*)\))?\]\s*$");

        public static readonly DependencyProperty AttachProperty = DependencyProperty.RegisterAttached(
            "Attach", typeof(string), typeof(Message), new PropertyMetadata(null, OnAttachChanged));

        public static string GetAttach(DependencyObject element)
        {
            return (string)element.GetValue(AttachProperty);
        }

        public static void SetAttach(DependencyObject element, string value)
        {
            element.SetValue(AttachProperty, value);
        }

        private static void OnAttachChanged(DependencyObject element, DependencyPropertyChangedEventArgs e)
        {
            foreach (var text in ((string)e.NewValue ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var match = MessagePattern.Match(text);
                if (!match.Success)
                {
                    throw new FormatException($"Message.Attach: '{text}' is not '[Event E] = [Action M(...)]'.");
                }
                var eventInfo = element.GetType().GetEvent(match.Groups[1].Value);
                var parameters = match.Groups[3].Value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Trim()).ToList();
                var action = new ActionMessage(element, match.Groups[2].Value, parameters);
                eventInfo.AddEventHandler(element, Delegate.CreateDelegate(eventInfo.EventHandlerType, action, ActionMessage.ExecuteMethod));
            }
        }

        private class ActionMessage
        {
            public static readonly MethodInfo ExecuteMethod = typeof(ActionMessage).GetMethod(nameof(Execute));

            private readonly DependencyObject _source;
            private readonly string _methodName;
            private readonly List<string> _parameters;

            public ActionMessage(DependencyObject source, string methodName, List<string> parameters)
            {
                _source = source;
                _methodName = methodName;
                _parameters = parameters;
            }

            public void Execute(object sender, EventArgs e)
            {
                for (var current = _source; current != null; current = Parent(current))
                {
                    var target = (current as FrameworkElement)?.DataContext;
                    var method = target?.GetType().GetMethods().FirstOrDefault(m => m.Name == _methodName);
                    // When no element up the tree has the method, the event does nothing here,
                    // unlike Caliburn.Micro, which throws an exception saying no target was found.
                    if (method == null)
                    {
                        continue;
                    }
                    // A false guard only skips the call here; Caliburn.Micro also disables the
                    // element through the guard, which this stub never does.
                    if (target.GetType().GetProperty("Can" + _methodName)?.GetValue(target) is false)
                    {
                        return;
                    }
                    var context = new ActionExecutionContext { EventArgs = e, Source = _source };
                    var parameters = method.GetParameters();
                    var arguments = parameters.Select((parameter, i) => i < _parameters.Count
                        ? Argument(_parameters[i], parameter.ParameterType, context)
                        : parameter.HasDefaultValue ? parameter.DefaultValue : null).ToArray();
                    // an element leaving the tree may still raise events with a data context that isn't its item any more
                    if (arguments.Where((argument, i) => argument != null && !parameters[i].ParameterType.IsInstanceOfType(argument)).Any())
                    {
                        return;
                    }
                    method.Invoke(target, arguments);
                    return;
                }
            }

            private static object Argument(string text, Type type, ActionExecutionContext context)
            {
                if (text.StartsWith("$"))
                {
                    return MessageBinder.SpecialValues[text.ToLowerInvariant()](context);
                }
                return Convert.ChangeType(text.Trim('\''), type, CultureInfo.InvariantCulture);
            }

            private static DependencyObject Parent(DependencyObject element)
            {
                return (element is Visual ? VisualTreeHelper.GetParent(element) : null) ?? LogicalTreeHelper.GetParent(element);
            }
        }
    }

    /// <summary>
    /// Only $eventargs, $datacontext and $source exist here, and any other $ name throws
    /// KeyNotFoundException from the lookup in Argument; Caliburn.Micro also defines values such as
    /// $executioncontext and $view.
    /// </summary>
    public static class MessageBinder
    {
        /// <summary>The values of the $ arguments, keyed in lower case</summary>
        public static readonly Dictionary<string, Func<ActionExecutionContext, object>> SpecialValues =
            new Dictionary<string, Func<ActionExecutionContext, object>>
            {
                { "$eventargs", context => context.EventArgs },
                { "$datacontext", context => (context.Source as FrameworkElement)?.DataContext },
                { "$source", context => context.Source }
            };
    }

    public class ActionExecutionContext
    {
        public EventArgs EventArgs { get; set; }

        public DependencyObject Source { get; set; }
    }
}
