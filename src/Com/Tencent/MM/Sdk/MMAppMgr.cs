/*
 * Exposes three static Java methods of an app manager class to C#. Each call packs its arguments
 * into a stack-allocated JNI argument array and invokes the static method through the shared peer
 * table, using its name plus JNI signature as the key. For object results, the returned local
 * reference is wrapped in a managed peer. Object arguments pass their handle, or a zero handle for
 * null, and are kept alive until the Java call returns.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Interop;
using Com.Tencent.MM.Sdk.Plugin;

namespace Com.Tencent.MM.Sdk
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.tencent.mm.sdk']/class[@name='MMAppMgr']"
	[global::Android.Runtime.Register ("com/tencent/mm/sdk/MMAppMgr", DoNotGenerateAcw=true)]
	public sealed partial class MMAppMgr : global::Java.Lang.Object {

		static readonly global::Java.Interop.JniPeerMembers _members =
			new global::Android.Runtime.XAPeerMembers ("com/tencent/mm/sdk/MMAppMgr", typeof (MMAppMgr));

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

		internal MMAppMgr (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk']/class[@name='MMAppMgr']/method[@name='activate' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("activate", "(Z)V", "")]
		public static unsafe void Activate (bool p0)
		{
			// The array lives on the stack only for this call; its length must match the single
			// parameter in the (Z)V signature.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// The lookup key joins the Java method name and its JNI signature with a dot, so it
			// must match the registered signature exactly.
			_members.StaticMethods.InvokeVoidMethod ("activate.(Z)V", __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk']/class[@name='MMAppMgr']/method[@name='getPluginMgr' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("getPluginMgr", "(Landroid/content/Context;)Lcom/tencent/mm/sdk/plugin/IMMPluginAPI;", "")]
		public static unsafe global::Com.Tencent.MM.Sdk.Plugin.IMMPluginAPI GetPluginMgr (global::Android.Content.Context p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null Context becomes a zero handle and reaches Java as null instead of failing
				// here.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getPluginMgr.(Landroid/content/Context;)Lcom/tencent/mm/sdk/plugin/IMMPluginAPI;", __args);
				// TransferLocalRef hands the returned local reference to the wrapper, which takes
				// ownership of it; a zero handle yields null.
				return global::Java.Lang.Object.GetObject<global::Com.Tencent.MM.Sdk.Plugin.IMMPluginAPI> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the Context wrapper, and so its handle, from being collected while Java
				// may still be using the raw handle taken above.
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk']/class[@name='MMAppMgr']/method[@name='getSharedPreferences' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int']]"
		[Register ("getSharedPreferences", "(Landroid/content/Context;I)Landroid/content/SharedPreferences;", "")]
		public static unsafe global::Android.Content.ISharedPreferences GetSharedPreferences (global::Android.Content.Context p0, int p1)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (p1);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getSharedPreferences.(Landroid/content/Context;I)Landroid/content/SharedPreferences;", __args);
				// The result is wrapped as the ISharedPreferences interface, matching the
				// SharedPreferences return type in the signature.
				return global::Java.Lang.Object.GetObject<global::Android.Content.ISharedPreferences> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

	}
}
