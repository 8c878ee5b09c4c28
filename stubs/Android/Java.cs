// Stand-in for Mono.Android's Java interop layer: Java.Lang (Object, String, Exception, ICharSequence),
// Java.Interop (the namespace only) and Android.Runtime (binding attributes, JniHandleOwnership,
// ResourceIdManager). On plain .NET there is no JVM: a Java object is an ordinary .NET object.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Java.Lang
{
    public class Object : IDisposable
    {
        internal object Value; // what a boxed int (Tag = position) or an array (FromArray) holds

        public Object() { }
        public Object(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) { }

        public void Dispose() { }

        public static implicit operator Object(int value) => new Object { Value = value };
        public static explicit operator int(Object value) => (int)value.Value;

        public static Object FromArray<T>(T[] value) => new Object { Value = value };
        public T[] ToArray<T>() => ((IEnumerable)Value).Cast<T>().ToArray();
    }

    public interface ICharSequence : IEnumerable<char>, IDisposable { }

    public class String : Object, ICharSequence
    {
        readonly string text;
        public String(string text) { this.text = text ?? ""; }
        public override string ToString() => text;
        public IEnumerator<char> GetEnumerator() => text.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => text.GetEnumerator();
    }

    public class Exception : System.Exception
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
    }
}

namespace Java.Interop
{
    // imported by the app, nothing in it is used
    internal static class Namespace { }
}

namespace Android.Runtime
{
    public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1, TransferGlobalRef = 2 }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property)]
    public sealed class GeneratedEnumAttribute : Attribute { }

    // The Java class name a .NET type is known by; layouts name custom views by it.
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name) { Name = name; }
        public string Name { get; }
    }

    public static class ResourceIdManager
    {
        // Library resource ids are rewritten at start-up on Android; here the ids are the
        // compiled constants of the app's Resource class, so there is nothing to update.
        public static void UpdateIdValues() { }
    }
}
