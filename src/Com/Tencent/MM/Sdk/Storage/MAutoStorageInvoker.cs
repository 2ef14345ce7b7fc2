/*
 * Gives the runtime a concrete managed type for wrapping an existing Java MAutoStorage reference.
 * The constructor only hands the handle to the base, and its peer-member table makes calls resolve
 * against the Java MAutoStorage class.
 */
using System;
using Android.Runtime;

namespace Com.Tencent.MM.Sdk.Storage {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.tencent.mm.sdk.storage']/class[@name='MAutoStorage']"
	[global::Android.Runtime.Register ("com/tencent/mm/sdk/storage/MAutoStorage", DoNotGenerateAcw=true)]
	internal class MAutoStorageInvoker : MAutoStorage {
		public MAutoStorageInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}


		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/tencent/mm/sdk/storage/MAutoStorage", typeof (MAutoStorageInvoker));

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

	}
}
