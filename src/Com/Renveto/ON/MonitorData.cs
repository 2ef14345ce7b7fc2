/*
 * Exposes the Java class com/renveto/on/MonitorData to C# as a peer object whose seven string
 * properties read and write the Java instance fields of the same names, except that the Id
 * property maps to the field ID. All field and constructor access goes through the one static
 * _members table, which finds each member by name and JNI signature, such as
 * "FileName.Ljava/lang/String;". Each getter turns the returned Java string into a .NET string.
 * Each setter makes a temporary Java string, stores it and then releases the temporary reference.
 * The public constructor creates a new Java object, and the protected one wraps a Java object that
 * already exists.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renveto.ON
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.renveto.on']/class[@name='MonitorData']"
    [global::Android.Runtime.Register("com/renveto/on/MonitorData", DoNotGenerateAcw = true)]
    public class MonitorData : global::Java.Lang.Object
    {

        // Metadata.xml XPath field reference: path="/api/package[@name='com.renveto.on']/class[@name='MonitorData']/field[@name='ControlType']"
        [Register("ControlType")]
        public string ControlType
        {
            get
            {
                // GetObjectValue returns a JNI local reference. Passing TransferLocalRef makes
                // GetString release that reference after reading the characters, so repeated reads
                // do not pile up local references.
                return JNIEnv.GetString(_members.InstanceFields.GetObjectValue("ControlType.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                // NewString creates the Java string under a new local reference, and this setter
                // owns that reference.
                IntPtr native_value = JNIEnv.NewString(value);
                try {
                    _members.InstanceFields.SetValue("ControlType.Ljava/lang/String;", this, new JniObjectReference(native_value));
                } finally {
                    // Only the temporary local reference is deleted here. The field set above
                    // still holds the string for the Java object, so the value outlives this call.
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.renveto.on']/class[@name='MonitorData']/field[@name='FileName']"
        [Register("FileName")]
        public string FileName
        {
            get
            {
                return JNIEnv.GetString(_members.InstanceFields.GetObjectValue("FileName.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                IntPtr native_value = JNIEnv.NewString(value);
                try {
                    _members.InstanceFields.SetValue("FileName.Ljava/lang/String;", this, new JniObjectReference(native_value));
                } finally {
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.renveto.on']/class[@name='MonitorData']/field[@name='ID']"
        [Register("ID")]
        public string Id
        {
            get
            {
                // The C# name Id differs from the Java field, so the lookup key must keep the
                // exact field name ID together with its signature.
                return JNIEnv.GetString(_members.InstanceFields.GetObjectValue("ID.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                IntPtr native_value = JNIEnv.NewString(value);
                try {
                    _members.InstanceFields.SetValue("ID.Ljava/lang/String;", this, new JniObjectReference(native_value));
                } finally {
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.renveto.on']/class[@name='MonitorData']/field[@name='ImagePath']"
        [Register("ImagePath")]
        public string ImagePath
        {
            get
            {
                return JNIEnv.GetString(_members.InstanceFields.GetObjectValue("ImagePath.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                IntPtr native_value = JNIEnv.NewString(value);
                try {
                    _members.InstanceFields.SetValue("ImagePath.Ljava/lang/String;", this, new JniObjectReference(native_value));
                } finally {
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.renveto.on']/class[@name='MonitorData']/field[@name='Remark']"
        [Register("Remark")]
        public string Remark
        {
            get
            {
                return JNIEnv.GetString(_members.InstanceFields.GetObjectValue("Remark.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                IntPtr native_value = JNIEnv.NewString(value);
                try {
                    _members.InstanceFields.SetValue("Remark.Ljava/lang/String;", this, new JniObjectReference(native_value));
                } finally {
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.renveto.on']/class[@name='MonitorData']/field[@name='SelectedImagePath']"
        [Register("SelectedImagePath")]
        public string SelectedImagePath
        {
            get
            {
                return JNIEnv.GetString(_members.InstanceFields.GetObjectValue("SelectedImagePath.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                IntPtr native_value = JNIEnv.NewString(value);
                try {
                    _members.InstanceFields.SetValue("SelectedImagePath.Ljava/lang/String;", this, new JniObjectReference(native_value));
                } finally {
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='com.renveto.on']/class[@name='MonitorData']/field[@name='Type']"
        [Register("Type")]
        public string Type
        {
            get
            {
                return JNIEnv.GetString(_members.InstanceFields.GetObjectValue("Type.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                IntPtr native_value = JNIEnv.NewString(value);
                try {
                    _members.InstanceFields.SetValue("Type.Ljava/lang/String;", this, new JniObjectReference(native_value));
                } finally {
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        /// <summary>
        /// This is the handle of the Java class held by _members. It is the same for every
        /// instance.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// There is one member table for the class, tying this peer to the Java class
        /// com/renveto/on/MonitorData. Every field accessor and the constructor resolve their
        /// members through it, so the class name string must match the Java class exactly.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members     = new XAPeerMembers ("com/renveto/on/MonitorData", typeof (MonitorData));

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override IntPtr ThresholdClass {
            // ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
            // managed type this binding stands for. The base uses them to tell calls on this exact
            // type apart from calls on a managed subclass.
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// The runtime uses this constructor to wrap a Java object that already exists. The
        /// transfer argument says whether this peer takes over the given reference or leaves it
        /// with the caller.
        /// </summary>
        protected MonitorData(IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.renveto.on']/class[@name='MonitorData']/constructor[@name='MonitorData' and count(parameter)=0]"
        [Register (".ctor", "()V", "")]
        public unsafe MonitorData () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // This is the JNI signature of the Java no-argument constructor.
            const string __id = "()V";

            // The base call leaves Handle at zero. A nonzero handle means a Java object is already
            // bound to this peer, so a second one is not created.
            if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
                return;

            try {
                // Creation takes two steps. StartCreateInstance makes the Java object for the
                // runtime type of this object, so a managed subclass gets its own Java class.
                // SetHandle then binds that object to this peer and takes over the local
                // reference. FinishCreateInstance runs the Java constructor only after that, so
                // the peer is already bound when the constructor runs.
                var __o = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
                SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance (__id, this, null);
            } finally {
            }
        }
    }
}
