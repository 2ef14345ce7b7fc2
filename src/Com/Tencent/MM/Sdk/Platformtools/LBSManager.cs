/*
 * Exposes a Java location receiver class to .NET through JNI, so that managed code can create it,
 * call it, and subclass it. Calls into Java go through the static `_members` table; each call is
 * looked up by its name-plus-signature string and dispatched on the object's handle. Calls from
 * Java into a managed override work the other way: a Java virtual method is bound through its
 * cached `GetXxxHandler` delegate to the static `n_Xxx` trampoline. That trampoline resolves the
 * managed peer and invokes the virtual member. The nested listener types handle both directions of
 * the `onLocationGot` callback: an invoker wraps a Java implementation, and an implementor lets a
 * managed `EventHandler` receive it.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Tencent.MM.Sdk.Platformtools
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.tencent.mm.sdk.platformtools']/class[@name='LBSManager']"
    [global::Android.Runtime.Register("com/tencent/mm/sdk/platformtools/LBSManager", DoNotGenerateAcw = true)]
    public class LBSManager : global::Android.Content.BroadcastReceiver
    {
        /// <summary>
        /// The Register attribute ties this constant to the Java static field of the same name; a
        /// C# const is copied into every caller at build time, so its value must stay equal to the
        /// Java field.
        /// </summary>
        [Register ("FILTER_GPS")]
        public const string FilterGps = "filter_gps";

        /// <summary>
        /// InvalidAcc is an int, while InvalidLat and InvalidLng are floats, so a check against the
        /// latter is an exact float equality test on -1000f.
        /// </summary>
        [Register ("INVALID_ACC")]
        public const int InvalidAcc = -1000;

        [Register ("INVALID_LAT")]
        public const float InvalidLat = -1000f;

        [Register ("INVALID_LNG")]
        public const float InvalidLng = -1000f;

        /// <summary>
        /// The four source constants shown use the values 0, 1, 3 and 4; none of them is 2.
        /// </summary>
        [Register ("MM_SOURCE_HARDWARE")]
        public const int MmSourceHardware = 0;

        [Register ("MM_SOURCE_NET")]
        public const int MmSourceNet = 1;

        [Register ("MM_SOURCE_REPORT_HARWARE")]
        public const int MmSourceReportHarware = 3;

        [Register ("MM_SOURCE_REPORT_NETWORK")]
        public const int MmSourceReportNetwork = 4;

        /// <summary>
        /// Returns the JNI handle of this class's Java type, taken from the shared `_members` table
        /// rather than looked up again.
        /// </summary>
        internal new static nint class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "XAPeerMembers trim warnings around type ref moved to constructor")]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get
            {
                return _members;
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "XAPeerMembers trim warnings around type ref moved to constructor")]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "XAPeerMembers trim warnings around type ref moved to constructor")]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType
        {
            get
            {
                return _members.ManagedPeerType;
            }
        }

        /// <summary>
        /// Used by the runtime to wrap a Java object that already exists; `transfer` decides
        /// whether this peer takes over the passed reference or leaves it with the caller.
        /// </summary>
        protected LBSManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Builds a new Java instance by calling its (Context, OnLocationGotListener) constructor
        /// and binds it to this managed object; either argument may be null and is then passed as a
        /// Java null.
        /// </summary>
        [global::Android.Runtime.Register(".ctor", "(Landroid/content/Context;Lcom/tencent/mm/sdk/platformtools/LBSManager$OnLocationGotListener;)V", "")]
        public unsafe LBSManager(global::Android.Content.Context? p0, global::Com.Tencent.MM.Sdk.Platformtools.LBSManager.IOnLocationGotListener? p1) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A nonzero handle means the Java object was created first and this managed peer is
            // being attached to it, so creating a second Java instance must be skipped.
            if (Handle != IntPtr.Zero)
                return;

            try {
                // Two JNI argument slots on the stack, in the same order as the parameter types in
                // the constructor signature.
                var __args = stackalloc JniArgumentValue[2];
                // The cast to Java.Lang.Object reads the JNI handle; the same pattern is used for
                // every object argument in this class.
                __args[0] = new JniArgumentValue((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                __args[1] = new JniArgumentValue((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
                // Passing `this.GetType()` makes a managed subclass create an instance of its own
                // Java type, so its overrides are reachable from Java.
                var __r = _members.InstanceMethods.StartCreateInstance("(Landroid/content/Context;Lcom/tencent/mm/sdk/platformtools/LBSManager$OnLocationGotListener;)V", this.GetType(), __args);
                // The returned local reference is handed to this peer, which takes ownership of it
                // before the constructor body runs.
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                // Runs the Java constructor only after the handle is set, so callbacks made during
                // construction can already find this peer.
                _members.InstanceMethods.FinishCreateInstance("(Landroid/content/Context;Lcom/tencent/mm/sdk/platformtools/LBSManager$OnLocationGotListener;)V", this, __args);
            } finally {
                // Keeps both arguments reachable until the JNI call has returned, so their Java
                // references cannot be released by a finalizer while Java is still using the raw
                // handles.
                GC.KeepAlive(p0);
                GC.KeepAlive(p1);
            }
        }

        /// <summary>
        /// Lazily created delegate handed to JNI when Java's isGpsEnable is bound to a managed
        /// override; keeping it in a static field keeps it reachable while Java holds its function
        /// pointer.
        /// </summary>
        static Delegate? cb_isGpsEnable;
#pragma warning disable 0169
        /// <summary>
        /// Named by the third argument of the Register attribute on IsGpsEnable; it creates the
        /// delegate once and returns the same instance on every later call.
        /// </summary>
        static Delegate GetIsGpsEnableHandler()
        {
            if (cb_isGpsEnable == null)
                cb_isGpsEnable = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_Z) n_IsGpsEnable);
            return cb_isGpsEnable;
        }

        /// <summary>
        /// Entry point from Java: it looks up the existing managed peer for the Java `this` without
        /// taking its reference, then reads the virtual property, so a subclass override supplies
        /// the value.
        /// </summary>
        static bool n_IsGpsEnable(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.MM.Sdk.Platformtools.LBSManager>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.IsGpsEnable;
        }
#pragma warning restore 0169

        public virtual unsafe bool IsGpsEnable {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.platformtools']/class[@name='LBSManager']/method[@name='isGpsEnable' and count(parameter)=0]"
            [Register ("isGpsEnable", "()Z", "GetIsGpsEnableHandler")]
            get {
                const string __id = "isGpsEnable.()Z";

                // When the runtime type is a subclass, the virtual invoker calls the Java method
                // non-virtually, so an override that calls the base member reaches Java instead of
                // looping back into itself.
                var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
                return __rm;
            }
        }

        /// <summary>
        /// Same lazy-delegate and trampoline pattern as isGpsEnable, used for the Java method
        /// isNetworkPrividerEnable.
        /// </summary>
        static Delegate? cb_isNetworkPrividerEnable;
#pragma warning disable 0169
        static Delegate GetIsNetworkPrividerEnableHandler()
        {
            if (cb_isNetworkPrividerEnable == null)
                cb_isNetworkPrividerEnable = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_Z) n_IsNetworkPrividerEnable);
            return cb_isNetworkPrividerEnable;
        }

        static bool n_IsNetworkPrividerEnable(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.MM.Sdk.Platformtools.LBSManager>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.IsNetworkPrividerEnable;
        }
#pragma warning restore 0169

        public virtual unsafe bool IsNetworkPrividerEnable {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.platformtools']/class[@name='LBSManager']/method[@name='isNetworkPrividerEnable' and count(parameter)=0]"
            [Register ("isNetworkPrividerEnable", "()Z", "GetIsNetworkPrividerEnableHandler")]
            get {
                const string __id = "isNetworkPrividerEnable.()Z";

                // Returns the Java boolean from isNetworkPrividerEnable unchanged; the dispatch
                // rules are the same as for IsGpsEnable.
                var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
                return __rm;
            }
        }

        static Delegate? cb_getTelLocation;
#pragma warning disable 0169
        static Delegate GetGetTelLocationHandler()
        {
            if (cb_getTelLocation == null)
                cb_getTelLocation = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L) n_GetTelLocation);
            return cb_getTelLocation;
        }

        /// <summary>
        /// Java expects a string reference back, so the managed string is turned into a new Java
        /// string; a null managed value becomes a null handle.
        /// </summary>
        static IntPtr n_GetTelLocation(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.MM.Sdk.Platformtools.LBSManager>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.NewString (__this.TelLocation);
        }
#pragma warning restore 0169

        public virtual unsafe string? TelLocation {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.platformtools']/class[@name='LBSManager']/method[@name='getTelLocation' and count(parameter)=0]"
            [Register ("getTelLocation", "()Ljava/lang/String;", "GetGetTelLocationHandler")]
            get {
                const string __id = "getTelLocation.()Ljava/lang/String;";

                // The Java method returns a local reference to a String (or null); `GetString`
                // below converts it.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                // TransferLocalRef makes GetString release the local reference once it has been
                // copied into a .NET string; a Java null yields null.
                return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate? cb_getWIFILocation;
#pragma warning disable 0169
        static Delegate GetGetWIFILocationHandler()
        {
            if (cb_getWIFILocation == null)
                cb_getWIFILocation = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L) n_GetWIFILocation);
            return cb_getWIFILocation;
        }

        static IntPtr n_GetWIFILocation(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.MM.Sdk.Platformtools.LBSManager>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Mirrors the TelLocation trampoline: the override's string, or a null handle for
            // null, becomes the Java return value.
            return JNIEnv.NewString (__this.WIFILocation);
        }
#pragma warning restore 0169

        public virtual unsafe string? WIFILocation {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.platformtools']/class[@name='LBSManager']/method[@name='getWIFILocation' and count(parameter)=0]"
            [Register ("getWIFILocation", "()Ljava/lang/String;", "GetGetWIFILocationHandler")]
            get {
                const string __id = "getWIFILocation.()Ljava/lang/String;";

                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                // Same conversion and reference release as TelLocation, applied to the result of
                // getWIFILocation.
                return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate? cb_onReceive_Landroid_content_Context_Landroid_content_Intent_;
#pragma warning disable 0169
        static Delegate GetOnReceive_Landroid_content_Context_Landroid_content_Intent_Handler()
        {
            if (cb_onReceive_Landroid_content_Context_Landroid_content_Intent_ == null)
                cb_onReceive_Landroid_content_Context_Landroid_content_Intent_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPLL_V) n_OnReceive_Landroid_content_Context_Landroid_content_Intent_);
            return cb_onReceive_Landroid_content_Context_Landroid_content_Intent_;
        }

        /// <summary>
        /// Called by Java when a broadcast reaches a subclassed receiver; it wraps the Context and
        /// Intent handles as managed objects without taking their references, then calls the
        /// override.
        /// </summary>
        static void n_OnReceive_Landroid_content_Context_Landroid_content_Intent_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.MM.Sdk.Platformtools.LBSManager>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            var p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context>(native_p0, JniHandleOwnership.DoNotTransfer)!;
            var p1 = global::Java.Lang.Object.GetObject<global::Android.Content.Intent>(native_p1, JniHandleOwnership.DoNotTransfer)!;
            __this.OnReceive (p0, p1);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.platformtools']/class[@name='LBSManager']/method[@name='onReceive' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.content.Intent']]"
        [Register ("onReceive", "(Landroid/content/Context;Landroid/content/Intent;)V", "GetOnReceive_Landroid_content_Context_Landroid_content_Intent_Handler")]
        public override unsafe void OnReceive (global::Android.Content.Context? p0, global::Android.Content.Intent? p1)
        {
            // The __id string carries the JNI signature, and that signature selects the Java
            // onReceive(Context, Intent) method on the BroadcastReceiver base type.
            const string __id = "onReceive.(Landroid/content/Context;Landroid/content/Intent;)V";
            try {
                var __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                __args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
                // A null Context or Intent arrives in Java as null; no check is made here.
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                GC.KeepAlive (p0);
                GC.KeepAlive (p1);
            }
        }

        static Delegate? cb_removeGpsUpdate;
#pragma warning disable 0169
        static Delegate GetRemoveGpsUpdateHandler()
        {
            if (cb_removeGpsUpdate == null)
                cb_removeGpsUpdate = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_V) n_RemoveGpsUpdate);
            return cb_removeGpsUpdate;
        }

        static void n_RemoveGpsUpdate(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.MM.Sdk.Platformtools.LBSManager>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.RemoveGpsUpdate ();
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.platformtools']/class[@name='LBSManager']/method[@name='removeGpsUpdate' and count(parameter)=0]"
        [Register ("removeGpsUpdate", "()V", "GetRemoveGpsUpdateHandler")]
        public virtual unsafe void RemoveGpsUpdate ()
        {
            // Takes no arguments, so null is passed for the argument pointer.
            const string __id = "removeGpsUpdate.()V";
            try {
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
            } finally {
            }
        }

        static Delegate? cb_removeListener;
#pragma warning disable 0169
        static Delegate GetRemoveListenerHandler()
        {
            if (cb_removeListener == null)
                cb_removeListener = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_V) n_RemoveListener);
            return cb_removeListener;
        }

        static void n_RemoveListener(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.MM.Sdk.Platformtools.LBSManager>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.RemoveListener ();
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.platformtools']/class[@name='LBSManager']/method[@name='removeListener' and count(parameter)=0]"
        [Register ("removeListener", "()V", "GetRemoveListenerHandler")]
        public virtual unsafe void RemoveListener ()
        {
            // Same no-argument virtual dispatch as RemoveGpsUpdate, targeting the Java
            // removeListener method.
            const string __id = "removeListener.()V";
            try {
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
            } finally {
            }
        }

        static Delegate? cb_requestGpsUpdate;
#pragma warning disable 0169
        static Delegate GetRequestGpsUpdateHandler()
        {
            if (cb_requestGpsUpdate == null)
                cb_requestGpsUpdate = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_V) n_RequestGpsUpdate);
            return cb_requestGpsUpdate;
        }

        static void n_RequestGpsUpdate(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.MM.Sdk.Platformtools.LBSManager>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.RequestGpsUpdate ();
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.platformtools']/class[@name='LBSManager']/method[@name='requestGpsUpdate' and count(parameter)=0]"
        [Register ("requestGpsUpdate", "()V", "GetRequestGpsUpdateHandler")]
        public virtual unsafe void RequestGpsUpdate ()
        {
            // This overload and the one taking an int are separate Java methods; their `__id`
            // strings differ only in the signature, "()V" versus "(I)V".
            const string __id = "requestGpsUpdate.()V";
            try {
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
            } finally {
            }
        }

        static Delegate? cb_requestGpsUpdate_I;
#pragma warning disable 0169
        static Delegate GetRequestGpsUpdate_IHandler()
        {
            if (cb_requestGpsUpdate_I == null)
                cb_requestGpsUpdate_I = JNINativeWrapper.CreateDelegate((_JniMarshal_PPI_V) n_RequestGpsUpdate_I);
            return cb_requestGpsUpdate_I;
        }

        static void n_RequestGpsUpdate_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.MM.Sdk.Platformtools.LBSManager>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.RequestGpsUpdate (p0);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.platformtools']/class[@name='LBSManager']/method[@name='requestGpsUpdate' and count(parameter)=1 and parameter[1][@type='int']]"
        [Register ("requestGpsUpdate", "(I)V", "GetRequestGpsUpdate_IHandler")]
        public virtual unsafe void RequestGpsUpdate (int p0)
        {
            const string __id = "requestGpsUpdate.(I)V";
            try {
                // One slot carries the int as a JNI int; the value is passed through without any
                // range check.
                var __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
            }
        }

        static Delegate? cb_resetForContinueGetLocation;
#pragma warning disable 0169
        static Delegate GetResetForContinueGetLocationHandler()
        {
            if (cb_resetForContinueGetLocation == null)
                cb_resetForContinueGetLocation = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_V) n_ResetForContinueGetLocation);
            return cb_resetForContinueGetLocation;
        }

        static void n_ResetForContinueGetLocation(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.MM.Sdk.Platformtools.LBSManager>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.ResetForContinueGetLocation ();
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.platformtools']/class[@name='LBSManager']/method[@name='resetForContinueGetLocation' and count(parameter)=0]"
        [Register ("resetForContinueGetLocation", "()V", "GetResetForContinueGetLocationHandler")]
        public virtual unsafe void ResetForContinueGetLocation ()
        {
            // No-argument call to Java resetForContinueGetLocation, dispatched like the other void
            // methods.
            const string __id = "resetForContinueGetLocation.()V";
            try {
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
            } finally {
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.platformtools']/class[@name='LBSManager']/method[@name='setLocationCache' and count(parameter)=4 and parameter[1][@type='float'] and parameter[2][@type='float'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
        [Register ("setLocationCache", "(FFII)V", "")]
        public static unsafe void SetLocationCache (float p0, float p1, int p2, int p3)
        {
            // Static method with an empty connector string in Register, so there is no handler and
            // no override path; it always runs the Java implementation.
            const string __id = "setLocationCache.(FFII)V";
            try {
                // The four values go in declaration order, matching "(FFII)V": two floats followed
                // by two ints.
                var __args = stackalloc JniArgumentValue [4];
                __args [0] = new JniArgumentValue (p0);
                __args [1] = new JniArgumentValue (p1);
                __args [2] = new JniArgumentValue (p2);
                __args [3] = new JniArgumentValue (p3);
                // Static call on the Java class itself; no instance handle is involved.
                _members.StaticMethods.InvokeVoidMethod (__id, __args);
            } finally {
            }
        }

        static Delegate? cb_start;
#pragma warning disable 0169
        static Delegate GetStartHandler()
        {
            if (cb_start == null)
                cb_start = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_V) n_Start);
            return cb_start;
        }

        /// <summary>
        /// Java-to-managed entry for start(); it forwards to the virtual Start so a subclass
        /// override runs.
        /// </summary>
        static void n_Start(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.MM.Sdk.Platformtools.LBSManager>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.Start ();
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.platformtools']/class[@name='LBSManager']/method[@name='start' and count(parameter)=0]"
        [Register ("start", "()V", "GetStartHandler")]
        public virtual unsafe void Start ()
        {
            const string __id = "start.()V";
            try {
                // Calls Java start() on this instance, with the same virtual or non-virtual choice
                // described for IsGpsEnable.
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
            } finally {
            }
        }

        /// <summary>
        /// Shared method and type table for the class; each `__id` above is resolved against it,
        /// and every member in this class relies on it being initialised when the type is first
        /// used.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/tencent/mm/sdk/platformtools/LBSManager", typeof (LBSManager));

        /// <summary>
        /// Wraps a Java object that implements OnLocationGotListener when no managed object backs
        /// it, so that the object can be used through IOnLocationGotListener.
        /// </summary>
        [global::Android.Runtime.Register ("com/tencent/mm/sdk/platformtools/LBSManager$OnLocationGotListener", DoNotGenerateAcw=true)]
        internal class IOnLocationGotListenerInvoker : global::Java.Lang.Object, IOnLocationGotListener {
            /// <summary>
            /// Global reference to this object's own runtime Java class; method IDs are resolved
            /// from it, and Dispose releases it.
            /// </summary>
            IntPtr class_ref;

            /// <summary>
            /// The listener interface class, used only to check an incoming handle before wrapping
            /// it.
            /// </summary>
            static IntPtr java_class_ref {
                get {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "XAPeerMembers trim warnings around type ref moved to constructor")]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public override global::Java.Interop.JniPeerMembers JniPeerMembers {
                get {
                    return _members;
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "XAPeerMembers trim warnings around type ref moved to constructor")]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            protected override IntPtr ThresholdClass {
                // Unlike the outer class, this returns the instance's concrete class rather than
                // the interface class.
                get { return class_ref; }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "XAPeerMembers trim warnings around type ref moved to constructor")]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            protected override global::System.Type ThresholdType {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Returns the managed peer registered for the handle if there is one; otherwise the
            /// runtime wraps the handle as an IOnLocationGotListener.
            /// </summary>
            public static global::Com.Tencent.MM.Sdk.Platformtools.LBSManager.IOnLocationGotListener? GetObject(IntPtr handle, JniHandleOwnership transfer)
            {
                return global::Java.Lang.Object.GetObject<global::Com.Tencent.MM.Sdk.Platformtools.LBSManager.IOnLocationGotListener>(handle, transfer);
            }

            /// <summary>
            /// Runs before the base constructor takes the handle, so a handle to an object that
            /// does not implement the interface is rejected with InvalidCastException before any
            /// wrapping happens.
            /// </summary>
            static IntPtr Validate(IntPtr handle)
            {
                if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
                    throw new InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.",
                                JNIEnv.GetClassNameFromInstance(handle), "com.tencent.mm.sdk.platformtools.LBSManager.OnLocationGotListener"));
                return handle;
            }

            protected override void Dispose(bool disposing)
            {
                // Zeroing the field after deleting the reference makes a second Dispose skip the
                // delete instead of releasing the same global reference twice.
                if (this.class_ref != IntPtr.Zero)
                    JNIEnv.DeleteGlobalRef(this.class_ref);
                this.class_ref = IntPtr.Zero;
                base.Dispose (disposing);
            }

            /// <summary>
            /// Validate runs inside the base-constructor argument list, so a mismatched handle
            /// throws before this peer owns anything.
            /// </summary>
            public IOnLocationGotListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
            {
                // GetObjectClass returns a local reference that is valid only in the current
                // native frame; it is promoted to a global reference for the object's lifetime,
                // and then the local one is freed.
                IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
                this.class_ref = JNIEnv.NewGlobalRef (local_ref);
                JNIEnv.DeleteLocalRef (local_ref);
            }

            /// <summary>
            /// Cached delegate for Java calls to onLocationGot on a managed implementation; the
            /// interface's Register attribute names this handler.
            /// </summary>
            static Delegate? cb_onLocationGot_FFIILjava_lang_String_Ljava_lang_String_Z;
#pragma warning disable 0169
            static Delegate GetOnLocationGot_FFIILjava_lang_String_Ljava_lang_String_ZHandler ()
            {
                if (cb_onLocationGot_FFIILjava_lang_String_Ljava_lang_String_Z == null)
                    cb_onLocationGot_FFIILjava_lang_String_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPFFIILLZ_V) n_OnLocationGot_FFIILjava_lang_String_Ljava_lang_String_Z);
                return cb_onLocationGot_FFIILjava_lang_String_Ljava_lang_String_Z;
            }

            /// <summary>
            /// The string handles belong to the Java caller, so they are copied with DoNotTransfer
            /// and are not freed here.
            /// </summary>
            static void n_OnLocationGot_FFIILjava_lang_String_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, float p0, float p1, int p2, int p3, IntPtr native_p4, IntPtr native_p5, bool p6)
            {
                global::Com.Tencent.MM.Sdk.Platformtools.LBSManager.IOnLocationGotListener __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.MM.Sdk.Platformtools.LBSManager.IOnLocationGotListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                string? p4 = JNIEnv.GetString (native_p4, JniHandleOwnership.DoNotTransfer);
                string? p5 = JNIEnv.GetString (native_p5, JniHandleOwnership.DoNotTransfer);
                __this.OnLocationGot (p0, p1, p2, p3, p4, p5, p6);
            }
#pragma warning restore 0169

            /// <summary>
            /// Method ID for onLocationGot, looked up per instance because class_ref differs from
            /// one wrapped object to another.
            /// </summary>
            IntPtr id_onLocationGot_FFIILjava_lang_String_Ljava_lang_String_Z;
            public unsafe void OnLocationGot (float p0, float p1, int p2, int p3, string? p4, string? p5, bool p6)
            {
                // The lookup runs on the first call only; later calls reuse the stored ID.
                if (id_onLocationGot_FFIILjava_lang_String_Ljava_lang_String_Z == IntPtr.Zero)
                    id_onLocationGot_FFIILjava_lang_String_Ljava_lang_String_Z = JNIEnv.GetMethodID (class_ref, "onLocationGot", "(FFIILjava/lang/String;Ljava/lang/String;Z)V");
                // Both strings become new local references (a null string becomes a null handle)
                // and are deleted right after the call, so repeated callbacks do not fill the
                // local reference table.
                IntPtr native_p4 = JNIEnv.NewString (p4);
                IntPtr native_p5 = JNIEnv.NewString (p5);
                // The seven JValue slots follow the "(FFIILjava/lang/String;Ljava/lang/String;Z)V"
                // signature exactly; reordering them would pass values into the wrong Java
                // parameters.
                JValue* __args = stackalloc JValue [7];
                __args [0] = new JValue (p0);
                __args [1] = new JValue (p1);
                __args [2] = new JValue (p2);
                __args [3] = new JValue (p3);
                __args [4] = new JValue (native_p4);
                __args [5] = new JValue (native_p5);
                __args [6] = new JValue (p6);
                JNIEnv.CallVoidMethod (Handle, id_onLocationGot_FFIILjava_lang_String_Ljava_lang_String_Z, __args);
                JNIEnv.DeleteLocalRef (native_p4);
                JNIEnv.DeleteLocalRef (native_p5);
            }

            /// <summary>
            /// A separate table bound to the listener interface's Java name; java_class_ref reads
            /// the interface class from it.
            /// </summary>
            static readonly JniPeerMembers _members = new XAPeerMembers ("com/tencent/mm/sdk/platformtools/LBSManager$OnLocationGotListener", typeof (IOnLocationGotListenerInvoker));
        }
        /// <summary>
        /// Immutable holder for the seven onLocationGot arguments, exposed as P0 through P6 in the
        /// same order as the Java parameters.
        /// </summary>
        public class LocationGotEventArgs : global::System.EventArgs {
            
            /// <summary>
            /// Values are stored as given; the strings may be null.
            /// </summary>
            public LocationGotEventArgs (float p0, float p1, int p2, int p3, string? p4, string? p5, bool p6)
            {
                this.p0 = p0;
                this.p1 = p1;
                this.p2 = p2;
                this.p3 = p3;
                this.p4 = p4;
                this.p5 = p5;
                this.p6 = p6;
            }

            public float P0 {
                get { return p0; }
            }
            float p0;

            public float P1 {
                get { return p1; }
            }
            float p1;

            public int P2 {
                get { return p2; }
            }
            int p2;

            public int P3 {
                get { return p3; }
            }
            int p3;

            public string? P4 {
                get { return p4; }
            }
            string? p4;

            public string? P5 {
                get { return p5; }
            }
            string? p5;

            public bool P6 {
                get { return p6; }
            }
            bool p6;
        }

        /// <summary>
        /// Managed listener object whose Java peer is registered under the `mono/...` class name;
        /// the listener callback reaches OnLocationGot below and is raised as an EventHandler call.
        /// </summary>
        [global::Android.Runtime.Register ("mono/com/tencent/mm/sdk/platformtools/LBSManager_OnLocationGotListenerImplementor")]
        internal sealed class IOnLocationGotListenerImplementor : global::Java.Lang.Object, IOnLocationGotListener {
            /// <summary>
            /// The object reported as the event sender; it is fixed when the implementor is
            /// constructed.
            /// </summary>
            object sender;

            /// <summary>
            /// Public multicast delegate; subscribers are added and removed by combining delegates
            /// on this field.
            /// </summary>
            public global::System.EventHandler<global::Com.Tencent.MM.Sdk.Platformtools.LBSManager.LocationGotEventArgs>? Handler;

            /// <summary>
            /// Creates the Java peer through its no-argument constructor, and the base constructor
            /// takes ownership of the returned local reference.
            /// </summary>
            public IOnLocationGotListenerImplementor (object sender) : base (
                    global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/tencent/mm/sdk/platformtools/LBSManager_OnLocationGotListenerImplementor", "()V"),
                    JniHandleOwnership.TransferLocalRef)
            {
                // The Java constructor runs only after the managed peer holds the handle, so the
                // Java side can already reach it.
                global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
                this.sender = sender;
            }

            public void OnLocationGot (float p0, float p1, int p2, int p3, string? p4, string? p5, bool p6)
            {
                // Copying Handler into a local first means a subscriber removed after the null
                // check cannot cause a null invocation.
                var __h = Handler;
                // With no subscribers the callback is dropped and no event args are allocated.
                if (__h != null)
                    __h (sender, new global::Com.Tencent.MM.Sdk.Platformtools.LBSManager.LocationGotEventArgs (p0, p1, p2, p3, p4, p5, p6));
            }

            /// <summary>
            /// Returns true once every subscriber has been removed and Handler is null.
            /// </summary>
            internal static bool __IsEmpty (IOnLocationGotListenerImplementor value)
            {
                return value.Handler == null;
            }
        }

        /// <summary>
        /// The third Register argument names IOnLocationGotListenerInvoker as the wrapper type for
        /// Java implementations. The handler string on OnLocationGot names the same type together
        /// with the assembly name "Shared.Droid", so renaming either type or assembly breaks how
        /// the handler is bound.
        /// </summary>
        [global::Android.Runtime.Register ("com/tencent/mm/sdk/platformtools/LBSManager$OnLocationGotListener", "", "Com.Tencent.MM.Sdk.Platformtools.LBSManager/IOnLocationGotListenerInvoker")]
        public interface IOnLocationGotListener : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable {

            // Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.platformtools']/class[@name='LBSManager.OnLocationGotListener']/method[@name='onLocationGot' and count(parameter)=7 and parameter[1][@type='float'] and parameter[2][@type='float'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='java.lang.String'] and parameter[7][@type='boolean']]"
            [global::Android.Runtime.Register ("onLocationGot", "(FFIILjava/lang/String;Ljava/lang/String;Z)V", "GetOnLocationGot_FFIILjava_lang_String_Ljava_lang_String_ZHandler:Com.Tencent.MM.Sdk.Platformtools.LBSManager/IOnLocationGotListenerInvoker, Shared.Droid")]
            void OnLocationGot (float p0, float p1, int p2, int p3, string? p4, string? p5, bool p6);

        }
    }
}
