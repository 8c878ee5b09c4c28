/*
 * Wraps .NET objects in a Java.Lang.Object so they can pass through Android APIs that take Java
 * objects, and unwraps them again.
 */
using System;
using Android.Runtime;
using Java.Lang;

namespace RecyclerViewSearch
{
    // java.lang.Object wrapper
    public class JavaHolder : Java.Lang.Object
    {
        public readonly object Instance;

        public JavaHolder(object instance)
        {
            this.Instance = instance;
        }
    }
    
    public static class ObjectExtensions
    {
        public static TObject ToNetObject<TObject>(this Java.Lang.Object value)
        {
            if (value == null)
            {
                return default(TObject);
            }

            if (!(value is JavaHolder))
            {
                throw new InvalidOperationException(
                    "Unable to convert to .NET object. Only Java.Lang.Object created with .ToJavaObject() can be converted.");
            }

            try
            {
                return (TObject) ((JavaHolder) value).Instance;
            }
            finally
            {
                // Runs whether or not the cast succeeds, releasing the holder's Java peer once
                // Instance has been read.
                value.Dispose();
            }
        }

        public static Java.Lang.Object ToJavaObject<TObject>(this TObject value)
        {
            // Only null references map to null; a default value type such as 0 is still wrapped.
            if (Equals(value, default(TObject)) && !typeof(TObject).IsValueType)
            {
                return null;
            }
            
            return new JavaHolder(value);
        }
    }
}
