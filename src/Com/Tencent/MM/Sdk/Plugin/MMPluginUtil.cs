/*
 * Binds a Java utility class whose single static method takes an Android Context and returns the
 * plugin manager as an IMMPluginAPI wrapper. A static JniPeerMembers table ties the class to its
 * JNI name. The handle properties, the no-argument constructor and the static call all go through
 * that table.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Tencent.MM.Sdk.Plugin {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.tencent.mm.sdk.plugin']/class[@name='MMPluginUtil']"
	[global::Android.Runtime.Register ("com/tencent/mm/sdk/plugin/MMPluginUtil", DoNotGenerateAcw=true)]
	public partial class MMPluginUtil : global::Java.Lang.Object {

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "CA1821:Remove empty Finalizers", Justification="This is a generated type. Do not remove finalizers.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "CA1821:Remove empty Finalizers", Justification="This is a generated type. Do not remove finalizers.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		protected MMPluginUtil (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Keyed by the Java class name; QueryPluginMgr finds its Java method through this table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/tencent/mm/sdk/plugin/MMPluginUtil", typeof (MMPluginUtil));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.tencent.mm.sdk.plugin']/class[@name='MMPluginUtil']/constructor[@name='MMPluginUtil' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe MMPluginUtil () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor got a zero handle, so a non-zero handle here means the Java
			// peer already exists and creation is skipped.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			JniObjectReference o;
			o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.plugin']/class[@name='MMPluginUtil']/method[@name='queryPluginMgr' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("queryPluginMgr", "(Landroid/content/Context;)Lcom/tencent/mm/sdk/plugin/IMMPluginAPI;", "")]
		public unsafe static global::Com.Tencent.MM.Sdk.Plugin.IMMPluginAPI QueryPluginMgr (global::Android.Content.Context p0)
		{
			// The finally block runs even if the Java call throws, so p0 is always kept alive
			// until this point.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null Context is passed as Java null; this wrapper adds no check of its own.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				JniObjectReference __rm = _members.StaticMethods.InvokeObjectMethod ("queryPluginMgr.(Landroid/content/Context;)Lcom/tencent/mm/sdk/plugin/IMMPluginAPI;", __args);
				// The returned local reference is taken over by an IMMPluginAPI wrapper, so the
				// caller gets an interface-typed object without any cast of its own.
				return global::Java.Lang.Object.GetObject<global::Com.Tencent.MM.Sdk.Plugin.IMMPluginAPI> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the Context wrapper, and so its handle, valid for the whole Java call.
				GC.KeepAlive (p0);
			}
		}

	}
}
