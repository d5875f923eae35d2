// Stands in for System.Runtime.CompilerServices.ModuleInitializerAttribute, which .NET
// Framework 4.8 lacks: the C# compiler knows it by name and runs the marked method when the
// assembly loads (ServiceSettings uses it).
namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}
