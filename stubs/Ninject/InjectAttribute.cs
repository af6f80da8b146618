// Stand-in for Ninject: marks a property that the kernel fills.
using System;

namespace Ninject
{
    [AttributeUsage(AttributeTargets.Property)]
    public class InjectAttribute : Attribute
    {
    }
}
