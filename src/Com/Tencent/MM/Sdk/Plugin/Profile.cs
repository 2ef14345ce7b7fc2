/*
 * Binds a Java class Profile that extends BaseProfile. Its static CONTENT_URI, bO and columns
 * fields appear as static properties, and its getDBInfo getter appears as the overridable DBInfo
 * property. Static field reads and writes cross JNI on every access, with no managed-side cache.
 * DBInfo works both ways: managed code calls the Java getter, and the registration on the getter
 * lets Java reach a managed override through GetGetDBInfoHandler and n_GetDBInfo.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Tencent.MM.Sdk.Plugin {


	// Metadata.xml XPath class reference: path="/api/package[@name='com.tencent.mm.sdk.plugin']/class[@name='Profile']"
	[global::Android.Runtime.Register ("com/tencent/mm/sdk/plugin/Profile", DoNotGenerateAcw=true)]
	public partial class Profile : global::Com.Tencent.MM.Sdk.Plugin.BaseProfile {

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

		protected Profile (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Profile's own table, used separately from BaseProfile's for its fields and methods.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/tencent/mm/sdk/plugin/Profile", typeof (Profile));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.tencent.mm.sdk.plugin']/class[@name='Profile']/constructor[@name='Profile' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe Profile () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips Java creation when a peer is already attached, as the other bindings do.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			JniObjectReference o;
			o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.mm.sdk.plugin']/class[@name='Profile']/field[@name='CONTENT_URI']"
		[Register ("CONTENT_URI")]
		public static global::Android.Net.Uri ContentUri {
			get {
				// Each read fetches the field again and wraps the result, so two reads can return
				// different wrapper objects.
				return global::Java.Lang.Object.GetObject<Android.Net.Uri> (_members.StaticFields.GetObjectValue ("CONTENT_URI.Landroid/net/Uri;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.mm.sdk.plugin']/class[@name='Profile']/field[@name='bO']"
		[Register ("bO")]
		protected unsafe static global::Com.Tencent.MM.Sdk.Storage.IAutoDBItem.MAutoDBInfo BO {
			get {
				// The field is read through JNI on each access, keyed by name and type descriptor,
				// and the local reference is handed to the wrapper.
				return global::Java.Lang.Object.GetObject<Com.Tencent.MM.Sdk.Storage.IAutoDBItem.MAutoDBInfo> (_members.StaticFields.GetObjectValue ("bO.Lcom/tencent/mm/sdk/storage/IAutoDBItem$MAutoDBInfo;").Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// Makes a temporary local reference for the value. The Java field keeps its own
				// reference once set, so the temporary can be deleted right after.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try { 
					// The descriptor must give the nested type with '$', the same as in the
					// getter, or the setter and getter would address different fields.
					_members.StaticFields.SetValue ("bO.Lcom/tencent/mm/sdk/storage/IAutoDBItem$MAutoDBInfo;", new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.mm.sdk.plugin']/class[@name='Profile']/field[@name='columns']"
		[Register ("columns")]
		public unsafe static global::System.Collections.Generic.IList<string> Columns {
			get {
				// Wraps the Java String[] held by the field as an IList<string> through JavaArray.
				// A new wrapper is made on each read.
				return global::Android.Runtime.JavaArray<string>.FromJniHandle (_members.StaticFields.GetObjectValue ("columns.[Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// Converts the managed list into a new Java String[] local reference. That
				// reference is stored in the field and then freed in the finally block.
				IntPtr native_value = global::Android.Runtime.JavaArray<string>.ToLocalJniHandle (value);
				try { 
					_members.StaticFields.SetValue ("columns.[Ljava/lang/String;", new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Holds the callback delegate once created. The static field keeps it reachable for as
		/// long as Java may call it.
		/// </summary>
		static Delegate cb_getDBInfo;
#pragma warning disable 0169
		static Delegate GetGetDBInfoHandler ()
		{
			if (cb_getDBInfo == null)
				cb_getDBInfo = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetDBInfo);
			return cb_getDBInfo;
		}

		/// <summary>
		/// Entry point from Java. It looks up the managed wrapper for native__this without taking
		/// ownership, because that reference belongs to the calling Java frame. It then reads
		/// DBInfo, which runs a managed override if there is one, and returns a new local reference
		/// for Java.
		/// </summary>
		static IntPtr n_GetDBInfo (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Com.Tencent.MM.Sdk.Plugin.Profile> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).DBInfo);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.plugin']/class[@name='Profile']/method[@name='getDBInfo' and count(parameter)=0]"
		protected override unsafe global::Com.Tencent.MM.Sdk.Storage.IAutoDBItem.MAutoDBInfo DBInfo {
			// The third argument links the Java getDBInfo to GetGetDBInfoHandler, so Java calls
			// can be routed into managed overrides.
			[Register ("getDBInfo", "()Lcom/tencent/mm/sdk/storage/IAutoDBItem$MAutoDBInfo;", "GetGetDBInfoHandler")]
			get {
				// InvokeVirtualObjectMethod gets this, so the runtime can check the instance
				// against ThresholdType. For a managed subclass it calls the Java implementation
				// non-virtually, so an override calling base.DBInfo does not loop back into itself
				// through n_GetDBInfo.
				return global::Java.Lang.Object.GetObject<Com.Tencent.MM.Sdk.Storage.IAutoDBItem.MAutoDBInfo> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getDBInfo.()Lcom/tencent/mm/sdk/storage/IAutoDBItem$MAutoDBInfo;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

	}
}
