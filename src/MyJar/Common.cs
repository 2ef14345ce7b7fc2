/*
 * Binds a Java class that has a no-argument constructor and one static method taking an Activity.
 * Both the constructor and the static call go through the shared _members table, which is
 * registered under the class's JNI name. The call passes the Activity's handle, or zero for null,
 * and keeps the wrapper alive until Java returns.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Interop;

namespace MyJar
{
	[global::Android.Runtime.Register ("MyJar/Common", DoNotGenerateAcw=true)]
	public sealed partial class Common : global::Java.Lang.Object {

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal Common (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly global::Java.Interop.JniPeerMembers _members =
			new global::Android.Runtime.XAPeerMembers ("MyJar/Common", typeof (Common));

		[Register (".ctor", "()V", "")]
		public unsafe Common () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "()V";
			// Non-zero means a Java peer already exists, so the constructor stops without creating
			// another.
			if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
				return;

			var __o = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			// Ownership of the new local reference moves to this object before
			// FinishCreateInstance completes the Java construction.
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			 _members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		[Register ("HideVirtualButtons", "(Landroid/app/Activity;)V", "")]
		public static unsafe void HideVirtualButtons (global::Android.App.Activity p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The argument count of one must match the single parameter in the
				// (Landroid/app/Activity;)V signature.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.StaticMethods.InvokeVoidMethod ("HideVirtualButtons.(Landroid/app/Activity;)V", __args);
			} finally {
				// Keeps the Activity wrapper from being collected while the Java call uses its raw
				// handle.
				global::System.GC.KeepAlive (p0);
			}
		}

	}
}
