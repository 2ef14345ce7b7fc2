/*
 * Gives the runtime a concrete MStorage subclass for wrapping a Java MStorage reference when a
 * plain instance is needed. It passes the handle to the base unchanged and reports its own peer
 * table.
 */
using System;
using Android.Runtime;

namespace Com.Tencent.MM.Sdk.Storage {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.tencent.mm.sdk.storage']/class[@name='MStorage']"
	[global::Android.Runtime.Register ("com/tencent/mm/sdk/storage/MStorage", DoNotGenerateAcw=true)]
	internal class MStorageInvoker : MStorage {
		public MStorageInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}


		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/tencent/mm/sdk/storage/MStorage", typeof (MStorageInvoker));

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

	}
}
