// Stand-in for Ninject: a value for a constructor parameter, by its name.
using System;

namespace Ninject.Parameters
{
    public interface IParameter
    {
        string Name { get; }

        /// <summary>
        /// Gets only the context here; Ninject's IParameter.GetValue also gets the target.
        /// </summary>
        object GetValue(IContext context);
    }

    public class ConstructorArgument : IParameter
    {
        private readonly Func<IContext, object> _valueCallback;

        public string Name { get; }

        public ConstructorArgument(string name, object value) : this(name, context => value)
        {
        }

        public ConstructorArgument(string name, Func<IContext, object> valueCallback)
        {
            Name = name;
            _valueCallback = valueCallback;
        }

        public object GetValue(IContext context)
        {
            return _valueCallback(context);
        }
    }
}
