/*
 * Managed binding for a Java class that exposes one compile-time Debug constant and a no-argument
 * constructor. Every JNI lookup goes through the static _members table, which the handle
 * properties and the constructor share. The constructor either keeps a Java handle that is already
 * set or asks that table to create a new Java instance.
 */
using System;
using Android.Runtime;

namespace Com.Tencent.MM
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.tencent.mm']/class[@name='BuildConfig']"
	[global::Android.Runtime.Register ("com/tencent/mm/BuildConfig", DoNotGenerateAcw=true)]
	public sealed partial class BuildConfig : global::Java.Lang.Object
	{
		// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.mm']/class[@name='BuildConfig']/field[@name='DEBUG']"
		[Register ("DEBUG")]
		public const bool Debug = (bool) false;

		/// <summary>
		/// JNI class handle taken from the shared peer table; the new modifier hides the base
		/// class's member of the same name, so lookups here resolve to this Java type.
		/// </summary>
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

		/// <summary>
		/// Used to wrap an existing Java object: the handle and its ownership mode pass straight to
		/// the base class, and no new Java instance is made.
		/// </summary>
		internal BuildConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly global::Java.Interop.JniPeerMembers _members =
			new global::Android.Runtime.XAPeerMembers ("com/tencent/mm/BuildConfig", typeof (BuildConfig));
		
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.tencent.mm']/class[@name='BuildConfig']/constructor[@name='BuildConfig' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe BuildConfig () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "()V";
			// A non-zero handle means a Java peer already exists for this object, so no new
			// instance is created.
			if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
				return;

			var __o = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			// The local reference from StartCreateInstance is handed to this object, which takes
			// ownership of it; FinishCreateInstance must follow to complete construction on the
			// Java side.
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			 _members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}
	}
}
