/*
 * Binds the Java class com.tencent.mm.sdk.platformtools.MTimerHandler, an Android Handler
 * subclass, so managed code can create it, start and stop its timer, and ask whether it has
 * stopped. Each managed method forwards through the shared _members table to the Java method with
 * the matching name and JNI signature. Each n_ method and its cached delegate lets Java reach a
 * managed override of the same method. The nested ICallBack interface mirrors the Java CallBack
 * interface, and ICallBackInvoker wraps callback objects that Java created so managed code can
 * call OnTimerExpired on them.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Com.Tencent.MM.Sdk.Platformtools
{
    /// <summary>
    /// DoNotGenerateAcw tells the build not to generate a Java wrapper class, because the Java
    /// class named here already exists.
    /// </summary>
    [Register("com/tencent/mm/sdk/platformtools/MTimerHandler", DoNotGenerateAcw = true)]
    public class MTimerHandler : Android.OS.Handler {

		/// <summary>
		/// The runtime uses this constructor to wrap a Java object that already exists; transfer
		/// says whether this wrapper takes over the given reference.
		/// </summary>
		protected MTimerHandler (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
		[Register (".ctor", "(Lcom/tencent/mm/sdk/platformtools/MTimerHandler$CallBack;Z)V", "")]
		public unsafe MTimerHandler (Com.Tencent.MM.Sdk.Platformtools.MTimerHandler.ICallBack p0, bool p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
		    // A nonzero Handle means the Java peer was already created, for example during a
		    // subclass's construction, so a second Java object must not be made.
		    if (Handle != IntPtr.Zero)
		        return;

		    try {
		    	JniArgumentValue* __args = stackalloc JniArgumentValue [2];
		    	// A null callback becomes a null Java reference; a non-null callback must derive
		    	// from Java.Lang.Object, or the cast throws InvalidCastException.
		    	__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
		    	__args [1] = new JniArgumentValue (p1);
		    	// The order is required: StartCreateInstance allocates the Java object, SetHandle
		    	// binds it to this wrapper and takes over the local reference, and
		    	// FinishCreateInstance then runs the Java constructor with the same arguments.
		    	var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/tencent/mm/sdk/platformtools/MTimerHandler$CallBack;Z)V", this.GetType (), __args);
		    	SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
		    	_members.InstanceMethods.FinishCreateInstance ("(Lcom/tencent/mm/sdk/platformtools/MTimerHandler$CallBack;Z)V", this, __args);
		    } finally {
		    	// Keeps the callback reachable until the native call that uses its handle has
		    	// returned.
		    	GC.KeepAlive (p0);
		    }
		}

		[Register (".ctor", "(Landroid/os/Looper;Lcom/tencent/mm/sdk/platformtools/MTimerHandler$CallBack;Z)V", "")]
		public unsafe MTimerHandler (Android.OS.Looper p0, Com.Tencent.MM.Sdk.Platformtools.MTimerHandler.ICallBack p1, bool p2) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
		    if (Handle != IntPtr.Zero)
		        return;

		    try {
		    	JniArgumentValue* __args = stackalloc JniArgumentValue [3];
		    	__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
		    	__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((Java.Lang.Object) p1).Handle);
		    	__args [2] = new JniArgumentValue (p2);
		    	var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/os/Looper;Lcom/tencent/mm/sdk/platformtools/MTimerHandler$CallBack;Z)V", this.GetType (), __args);
		    	SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
		    	_members.InstanceMethods.FinishCreateInstance ("(Landroid/os/Looper;Lcom/tencent/mm/sdk/platformtools/MTimerHandler$CallBack;Z)V", this, __args);
		    } finally {
		    	// Both reference arguments must stay alive for the whole native construction,
		    	// because only their raw handles were passed.
		    	GC.KeepAlive (p0);
		    	GC.KeepAlive (p1);
		    }
		}

		/// <summary>
		/// Caches the JNI class and its method IDs, keyed by strings of the form name.signature
		/// such as "startTimer.(J)V".
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/tencent/mm/sdk/platformtools/MTimerHandler", typeof (MTimerHandler));

		internal static IntPtr class_ref {
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2072:target method return value does not satisfy 'DynamicallyAccessedMembersAttribute'", Justification = "ThresholdType is the same type.")]
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override Java.Interop.JniPeerMembers JniPeerMembers {
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2072:target method return value does not satisfy 'DynamicallyAccessedMembersAttribute'", Justification = "ThresholdType is the same type.")]
			get { return _members; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2073:target method return value does not satisfy 'DynamicallyAccessedMembersAttribute'", Justification = "ThresholdClass is the same type.")]
			get { return _members.ManagedPeerType; }
		}

		static Delegate cb_startTimer_J;
		/// <summary>
		/// The delegate is built on first request and reused afterwards; the third string in the
		/// Register attribute on StartTimer names this method.
		/// </summary>
		static Delegate GetStartTimer_JHandler ()
		{
			if (cb_startTimer_J is null)
				cb_startTimer_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_V) n_StartTimer_J);
			return cb_startTimer_J;
		}

		/// <summary>
		/// Java calls this when it invokes startTimer on an object with a managed peer; it looks up
		/// the existing wrapper without taking over the reference and calls the virtual StartTimer,
		/// so a managed override runs.
		/// </summary>
		static void n_StartTimer_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Tencent.MM.Sdk.Platformtools.MTimerHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.StartTimer (p0);
		}
		[Register ("startTimer", "(J)V", "GetStartTimer_JHandler")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2046:'RequiresUnreferencedCodeAttribute' annotations must match across all interface implementations or overrides.", Justification = "<Pending>")]
		public virtual unsafe void StartTimer (long p0)
		{
			const string __id = "startTimer.(J)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The C# long is passed as the Java long that the J in the signature expects.
			__args [0] = new JniArgumentValue (p0);
			// For an object whose type is exactly MTimerHandler, the runtime calls the Java method
			// directly; for a managed subclass it makes a non-virtual call, so a Java-side call
			// does not loop back into the managed override.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_stopTimer;
		static Delegate GetStopTimerHandler ()
		{
			if (cb_stopTimer is null)
				cb_stopTimer = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StopTimer);
			return cb_stopTimer;
		}

		static void n_StopTimer (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Tencent.MM.Sdk.Platformtools.MTimerHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.StopTimer ();
		}
		[Register ("stopTimer", "()V", "GetStopTimerHandler")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2046:'RequiresUnreferencedCodeAttribute' annotations must match across all interface implementations or overrides.", Justification = "<Pending>")]
		public virtual unsafe void StopTimer ()
		{
			const string __id = "stopTimer.()V";
			// No arguments are passed, matching the ()V signature.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate cb_stopped;
		static Delegate GetStoppedHandler ()
		{
			if (cb_stopped is null)
				cb_stopped = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_Stopped);
			return cb_stopped;
		}

		static bool n_Stopped (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Tencent.MM.Sdk.Platformtools.MTimerHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The managed result goes back to Java as its boolean return value.
			return __this.Stopped ();
		}
		[Register ("stopped", "()Z", "GetStoppedHandler")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2046:'RequiresUnreferencedCodeAttribute' annotations must match across all interface implementations or overrides.", Justification = "<Pending>")]
		public virtual unsafe bool Stopped ()
		{
			const string __id = "stopped.()Z";
			// Returns the value produced by the Java stopped() method, or by a managed override
			// reached through n_Stopped.
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			return __rm;
		}

		/// <summary>
		/// The third Register string names ICallBackInvoker, which the runtime uses to wrap Java
		/// objects that implement CallBack but have no managed peer.
		/// </summary>
		[Register ("com/tencent/mm/sdk/platformtools/MTimerHandler$CallBack", "", "Com.Tencent.MM.Sdk.Platformtools.MTimerHandler/ICallBackInvoker")]
		public interface ICallBack : IJavaObject, IJavaPeerable {

			[Register ("onTimerExpired", "()Z", "GetOnTimerExpiredHandler:Com.Tencent.MM.Sdk.Platformtools.MTimerHandler/ICallBackInvoker, Shared.Droid")]
			bool OnTimerExpired ();
		}

		[global::Android.Runtime.Register ("com/tencent/mm/sdk/platformtools/MTimerHandler$CallBack", DoNotGenerateAcw=true)]
		internal class ICallBackInvoker : Java.Lang.Object, ICallBack {

			/// <summary>
			/// This table is separate from the outer class's one and is keyed to the CallBack
			/// interface.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/tencent/mm/sdk/platformtools/MTimerHandler$CallBack", typeof (ICallBackInvoker));

			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				// Returns the runtime class of the wrapped Java object, not the interface, so
				// lookups resolve against the actual implementation.
				get { return class_ref; }
			}

			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// A global reference owned by this invoker; it is created in the constructor and
			/// released in Dispose.
			/// </summary>
			IntPtr class_ref;

			public static ICallBack? GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<ICallBack> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// Runs before the base constructor stores the handle, so a handle that does not
				// implement CallBack is rejected with InvalidCastException before any wrapper
				// exists.
				if (!Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.tencent.mm.sdk.platformtools.MTimerHandler.CallBack"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// Zeroing the field after deleting the reference means a second Dispose call does
				// not delete it again.
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public ICallBackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference that is valid only during the current
				// native call, so it is promoted to a global reference and the local one is freed
				// right away.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate cb_onTimerExpired;

			static Delegate GetOnTimerExpiredHandler ()
			{
				if (cb_onTimerExpired is null)
					cb_onTimerExpired = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_OnTimerExpired);
				return cb_onTimerExpired;
			}

			/// <summary>
			/// Java reaches a managed ICallBack implementation through this entry and gets back the
			/// boolean from its OnTimerExpired.
			/// </summary>
			static bool n_OnTimerExpired (IntPtr jnienv, IntPtr native__this)
			{
				var __this = global::Java.Lang.Object.GetObject<Com.Tencent.MM.Sdk.Platformtools.MTimerHandler.ICallBack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return __this.OnTimerExpired ();
			}

			/// <summary>
			/// Stores the method ID after the first lookup; it is looked up against class_ref, the
			/// object's own class.
			/// </summary>
			IntPtr id_onTimerExpired;
			public unsafe bool OnTimerExpired ()
			{
				if (id_onTimerExpired == IntPtr.Zero)
					id_onTimerExpired = JNIEnv.GetMethodID (class_ref, "onTimerExpired", "()Z");
				// Calls the Java implementation of onTimerExpired on the wrapped object and
				// returns its boolean.
				return JNIEnv.CallBooleanMethod (Handle, id_onTimerExpired);
			}
		}
	}
}
