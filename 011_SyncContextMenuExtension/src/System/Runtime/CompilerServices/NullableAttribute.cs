/*
 * Supplies, as an internal type, the attribute that carries C# nullable-reference annotations in
 * metadata. NullableFlags holds one byte per type position, and the single-byte constructor wraps
 * its flag in a one-element array.
 */
namespace System.Runtime.CompilerServices {

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Event | AttributeTargets.Field | AttributeTargets.GenericParameter |
                    AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.ReturnValue, AllowMultiple = false, Inherited = false)]
    internal sealed class NullableAttribute : Attribute
    {
        public readonly byte[] NullableFlags;

        public NullableAttribute(byte flag) => NullableFlags = new byte[] { flag };
        public NullableAttribute(byte[] flags) => NullableFlags = flags;
    }
}
