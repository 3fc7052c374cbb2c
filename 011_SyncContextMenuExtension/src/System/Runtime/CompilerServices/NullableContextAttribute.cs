/*
 * Supplies, as an internal type, the attribute that records one default nullable-annotation byte,
 * Flag, for a class, interface, delegate or method.
 */
namespace System.Runtime.CompilerServices {

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Delegate | AttributeTargets.Method, AllowMultiple = false, Inherited = false)]
    internal sealed class NullableContextAttribute : Attribute
    {
        public readonly byte Flag;

        public NullableContextAttribute(byte flag) => Flag = flag;
    }
}
