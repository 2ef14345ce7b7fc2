/*
 * Binds a Java constants holder and its nested Contact class, exposing their string constants as
 * C# const fields that are inlined at each use site, so reading them never crosses into Java. Each
 * of the two classes keeps its own static peer table keyed by its JNI name, and its handle and
 * type properties read from that table. The nested class's JNI name uses the $ separator for inner
 * classes. Neither class has a public constructor, so instances only arise by wrapping an existing
 * Java handle.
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
	// Metadata.xml XPath class reference: path="/api/package[@name='com.tencent.mm.sdk']/class[@name='ConstantsUI']"
	[global::Android.Runtime.Register ("com/tencent/mm/sdk/ConstantsUI", DoNotGenerateAcw=true)]
	public sealed partial class ConstantsUI : global::Java.Lang.Object {

		// Metadata.xml XPath class reference: path="/api/package[@name='com.tencent.mm.sdk']/class[@name='ConstantsUI$Contact']"
		[global::Android.Runtime.Register ("com/tencent/mm/sdk/ConstantsUI$Contact", DoNotGenerateAcw=true)]
		public sealed partial class Contact : global::Java.Lang.Object {

			// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.mm.sdk']/class[@name='ConstantsUI$Contact']/field[@name='KUser']"
			[Register ("KUser")]
			public const string KUser = (string) "Contact_User";

			/// <summary>
			/// Returns the handle of the nested Java class, not the outer one, because this
			/// _members is the nested class's own table.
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

			internal Contact (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Initialized once per type; the string must match the Java binary name, including the
			/// $, for the nested class to be found.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members =
				new global::Android.Runtime.XAPeerMembers ("com/tencent/mm/sdk/ConstantsUI$Contact", typeof (Contact));

		}

		/// <summary>
		/// Peer table for the outer class; the nested Contact type declares its own field of the
		/// same name, which hides this one inside it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members =
			new global::Android.Runtime.XAPeerMembers ("com/tencent/mm/sdk/ConstantsUI", typeof (ConstantsUI));

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.mm.sdk']/class[@name='ConstantsUI']/field[@name='PREF_FILE_PATH']"
		[Register ("PREF_FILE_PATH")]
		public const string PrefFilePath = (string) "";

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
			// Both threshold properties report this binding's own Java class and managed type,
			// read from the same peer table.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference; ownership follows the transfer flag the caller passes.
		/// </summary>
		internal ConstantsUI (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
