// Stand-in for Android's JNI layer (Mono.Android: Java.Interop, Android.Runtime), for building and
// running the library here. There is no Java VM: strings go through a handle table, instance fields
// are kept per object, and a static method of a Java class that isn't here does nothing.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Java.Interop
{
    public interface IJavaPeerable
    {
    }

    public readonly struct JniObjectReference
    {
        public JniObjectReference(IntPtr handle) { Handle = handle; }
        public IntPtr Handle { get; }
    }

    public readonly struct JniArgumentValue
    {
        public JniArgumentValue(IntPtr value) { Value = value; }
        public IntPtr Value { get; }
    }

    public sealed class JniType
    {
        internal JniType(string name) { PeerReference = Android.Runtime.JNIEnv.NewLocalRef(name); }
        public JniObjectReference PeerReference { get; }
    }

    public class JniPeerMembers
    {
        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
        {
            JniPeerType = new JniType(jniPeerTypeName);
            ManagedPeerType = managedPeerType;
        }

        public JniType JniPeerType { get; }
        public Type ManagedPeerType { get; }
        public JniInstanceFields InstanceFields { get; } = new JniInstanceFields();
        public JniInstanceMethods InstanceMethods { get; } = new JniInstanceMethods();
        public JniStaticMethods StaticMethods { get; } = new JniStaticMethods();

        public sealed class JniInstanceFields
        {
            readonly ConditionalWeakTable<IJavaPeerable, Dictionary<string, object>> fields = new ConditionalWeakTable<IJavaPeerable, Dictionary<string, object>>();

            /// <summary>Returns a new local reference to the field's value.</summary>
            public JniObjectReference GetObjectValue(string encodedMember, IJavaPeerable self)
            {
                var values = fields.GetOrCreateValue(self);
                lock (values)
                {
                    values.TryGetValue(encodedMember, out var value);
                    return Android.Runtime.JNIEnv.NewLocalRef(value);
                }
            }

            public void SetValue(string encodedMember, IJavaPeerable self, JniObjectReference value)
            {
                var values = fields.GetOrCreateValue(self);
                lock (values)
                {
                    values[encodedMember] = Android.Runtime.JNIEnv.Deref(value.Handle);
                }
            }
        }

        public sealed class JniInstanceMethods
        {
            /// <summary>
            /// Ignores the constructor signature and the arguments, and hands back a reference to a
            /// plain placeholder object, where Mono.Android allocates an instance of the Java
            /// class.
            /// </summary>
            public unsafe JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters)
            {
                return Android.Runtime.JNIEnv.NewLocalRef(new object());
            }

            /// <summary>
            /// Empty, so no Java constructor runs, while in Mono.Android this call invokes the
            /// constructor on the instance that StartCreateInstance allocated.
            /// </summary>
            public unsafe void FinishCreateInstance(string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters)
            {
            }
        }

        public sealed class JniStaticMethods
        {
            public unsafe void InvokeVoidMethod(string encodedMember, JniArgumentValue* parameters)
            {
            }
        }
    }

    public static class TypeManager
    {
        static readonly List<(string[] Packages, Converter<string, Type>[] Lookups)> packages = new List<(string[], Converter<string, Type>[])>();

        public static void RegisterPackages(string[] packages, Converter<string, Type>[] lookups)
        {
            lock (TypeManager.packages) TypeManager.packages.Add((packages, lookups));
        }

        /// <summary>Mappings are pairs "javaType:managedType"; gives the managed type name or null.</summary>
        public static string LookupTypeMapping(string[] mappings, string javaType)
        {
            foreach (var mapping in mappings)
            {
                var parts = mapping.Split(':');
                if (parts.Length == 2 && parts[0] == javaType)
                    return parts[1];
            }
            return null;
        }
    }
}

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2,
    }

    public interface IJavaObject
    {
        IntPtr Handle { get; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name) { Name = name; }
        /// <summary>
        /// The signature and connector are dropped here, whereas Mono.Android's attribute keeps
        /// them in its Signature and Connector properties.
        /// </summary>
        public RegisterAttribute(string name, string signature, string connector) : this(name) { }
        public string Name { get; }
        public bool DoNotGenerateAcw { get; set; }
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }

    public class XAPeerMembers : Java.Interop.JniPeerMembers
    {
        public XAPeerMembers(string jniPeerTypeName, Type managedPeerType) : base(jniPeerTypeName, managedPeerType) { }
    }

    /// <summary>The handle table: each local reference is a number standing for a value.</summary>
    public static class JNIEnv
    {
        static readonly Dictionary<IntPtr, object> references = new Dictionary<IntPtr, object>();
        static long lastReference;

        internal static Java.Interop.JniObjectReference NewLocalRef(object value)
        {
            if (value == null)
                return new Java.Interop.JniObjectReference(IntPtr.Zero);
            var handle = new IntPtr(System.Threading.Interlocked.Increment(ref lastReference));
            lock (references) references[handle] = value;
            return new Java.Interop.JniObjectReference(handle);
        }

        internal static object Deref(IntPtr handle)
        {
            lock (references) return references.TryGetValue(handle, out var value) ? value : null;
        }

        public static IntPtr NewString(string text) => NewLocalRef(text).Handle;

        public static string GetString(IntPtr handle, JniHandleOwnership transfer)
        {
            var text = Deref(handle) as string;
            if (transfer == JniHandleOwnership.TransferLocalRef)
                DeleteLocalRef(handle);
            return text;
        }

        public static void DeleteLocalRef(IntPtr handle)
        {
            lock (references) references.Remove(handle);
        }
    }
}
