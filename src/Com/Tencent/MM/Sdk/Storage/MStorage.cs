/*
 * Wraps the Java class MStorage so managed code can call it, and so managed subclasses can
 * override it. MStorage registers change and load listeners, sends notifications, and locks and
 * unlocks. Each public virtual method packs its arguments into a JNI argument array and invokes
 * the Java method virtually through the shared static _members table. Each static n_ method runs
 * the other way: Java calls it, and it forwards to the managed virtual method. Java reaches an n_
 * method through a delegate that its Get…Handler method creates once and then caches. The two
 * nested listener interfaces each have an invoker class, which wraps a Java-side listener and
 * calls its method through a cached method ID.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Tencent.MM.Sdk.Storage {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.tencent.mm.sdk.storage']/class[@name='MStorage']"
	[global::Android.Runtime.Register ("com/tencent/mm/sdk/storage/MStorage", DoNotGenerateAcw=true)]
	public abstract class MStorage : global::Java.Lang.Object {


		/// <summary>
		/// One table per managed class, keyed by the JNI class name. Every instance call below
		/// looks up and caches its Java method ID here, using a "name.signature" key.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/tencent/mm/sdk/storage/MStorage", typeof (MStorage));

		internal static IntPtr class_ref {
			// The handle of the Java MStorage class held in the peer table. Callers must not
			// delete it, because the table owns the reference.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the declared Java class and managed type for this binding level. The runtime
		/// compares them with the actual instance's type when it decides how to dispatch.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object rather than creating one; transfer decides whether this
		/// peer takes over the given reference.
		/// </summary>
		protected MStorage (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.tencent.mm.sdk.storage']/class[@name='MStorage']/constructor[@name='MStorage' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe MStorage () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a derived constructor or the runtime has already attached a
			// Java object. Creating a second one here would replace it.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Starts creating the Java object for the runtime type GetType(), not for
				// MStorage. A registered managed subclass therefore gets an instance of its own
				// Java class.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// Takes ownership of the new local reference before the constructor finishes. When
				// construction completes, this peer already holds the Java object.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Stays null until Java first asks for the handler. It is then shared by every instance.
		/// </summary>
		static Delegate cb_add_Lcom_tencent_mm_sdk_storage_MStorage_IOnStorageChange_;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on Add names this method. The runtime calls it to bind Java's add
		/// to n_Add when a managed subclass overrides Add. The wrapper delegate is built only on
		/// the first call.
		/// </summary>
		static Delegate GetAdd_Lcom_tencent_mm_sdk_storage_MStorage_IOnStorageChange_Handler ()
		{
			if (cb_add_Lcom_tencent_mm_sdk_storage_MStorage_IOnStorageChange_ == null)
				cb_add_Lcom_tencent_mm_sdk_storage_MStorage_IOnStorageChange_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Add_Lcom_tencent_mm_sdk_storage_MStorage_IOnStorageChange_);
			return cb_add_Lcom_tencent_mm_sdk_storage_MStorage_IOnStorageChange_;
		}

		static void n_Add_Lcom_tencent_mm_sdk_storage_MStorage_IOnStorageChange_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// DoNotTransfer is used because the incoming references belong to the JNI call frame.
			// The lookup returns the existing managed peer, so the virtual call below reaches a
			// subclass override.
			var __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.MM.Sdk.Storage.MStorage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Tencent.MM.Sdk.Storage.MStorage.IOnStorageChange p0 = global::Java.Lang.Object.GetObject<global::Com.Tencent.MM.Sdk.Storage.MStorage.IOnStorageChange> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Add (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.storage']/class[@name='MStorage']/method[@name='add' and count(parameter)=1 and parameter[1][@type='com.tencent.mm.sdk.storage.MStorage.IOnStorageChange']]"
		[Register ("add", "(Lcom/tencent/mm/sdk/storage/MStorage$IOnStorageChange;)V", "GetAdd_Lcom_tencent_mm_sdk_storage_MStorage_IOnStorageChange_Handler")]
		public virtual unsafe void Add (global::Com.Tencent.MM.Sdk.Storage.MStorage.IOnStorageChange p0)
		{
			const string __id = "add.(Lcom/tencent/mm/sdk/storage/MStorage$IOnStorageChange;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null listener is sent to Java as a null reference. Any other listener is cast
				// to Java.Lang.Object to get its handle, so an implementation that does not derive
				// from Java.Lang.Object fails here with InvalidCastException.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Only the raw handle went to Java. KeepAlive stops the listener and its Java peer
				// from being collected before the call returns.
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cached delegate for the addLoadedListener callback. It follows the same lazy pattern as
		/// the add handler.
		/// </summary>
		static Delegate cb_addLoadedListener_Lcom_tencent_mm_sdk_storage_MStorage_IOnStorageLoaded_;
#pragma warning disable 0169
		static Delegate GetAddLoadedListener_Lcom_tencent_mm_sdk_storage_MStorage_IOnStorageLoaded_Handler ()
		{
			if (cb_addLoadedListener_Lcom_tencent_mm_sdk_storage_MStorage_IOnStorageLoaded_ == null)
				cb_addLoadedListener_Lcom_tencent_mm_sdk_storage_MStorage_IOnStorageLoaded_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddLoadedListener_Lcom_tencent_mm_sdk_storage_MStorage_IOnStorageLoaded_);
			return cb_addLoadedListener_Lcom_tencent_mm_sdk_storage_MStorage_IOnStorageLoaded_;
		}

		static void n_AddLoadedListener_Lcom_tencent_mm_sdk_storage_MStorage_IOnStorageLoaded_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Resolves both the target and the listener as existing peers, and does not take
			// ownership of their references.
			var __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.MM.Sdk.Storage.MStorage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Tencent.MM.Sdk.Storage.MStorage.IOnStorageLoaded p0 = global::Java.Lang.Object.GetObject<global::Com.Tencent.MM.Sdk.Storage.MStorage.IOnStorageLoaded> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AddLoadedListener (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.storage']/class[@name='MStorage']/method[@name='addLoadedListener' and count(parameter)=1 and parameter[1][@type='com.tencent.mm.sdk.storage.MStorage.IOnStorageLoaded']]"
		[Register ("addLoadedListener", "(Lcom/tencent/mm/sdk/storage/MStorage$IOnStorageLoaded;)V", "GetAddLoadedListener_Lcom_tencent_mm_sdk_storage_MStorage_IOnStorageLoaded_Handler")]
		public virtual unsafe void AddLoadedListener (global::Com.Tencent.MM.Sdk.Storage.MStorage.IOnStorageLoaded p0)
		{
			const string __id = "addLoadedListener.(Lcom/tencent/mm/sdk/storage/MStorage$IOnStorageLoaded;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null listener becomes a null Java reference, as in Add.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cached delegate for the no-argument doNotify callback.
		/// </summary>
		static Delegate cb_doNotify;
#pragma warning disable 0169
		static Delegate GetDoNotifyHandler ()
		{
			if (cb_doNotify == null)
				cb_doNotify = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_DoNotify);
			return cb_doNotify;
		}

		/// <summary>
		/// Java calls this entry point when doNotify is overridden in a managed subclass. It only
		/// forwards to the virtual method.
		/// </summary>
		static void n_DoNotify (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.MM.Sdk.Storage.MStorage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DoNotify ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.storage']/class[@name='MStorage']/method[@name='doNotify' and count(parameter)=0]"
		[Register ("doNotify", "()V", "GetDoNotifyHandler")]
		public virtual unsafe void DoNotify ()
		{
			const string __id = "doNotify.()V";
			try {
				// Passes null arguments because the signature ()V takes none.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate cb_doNotify_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetDoNotify_Ljava_lang_String_Handler ()
		{
			if (cb_doNotify_Ljava_lang_String_ == null)
				cb_doNotify_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_DoNotify_Ljava_lang_String_);
			return cb_doNotify_Ljava_lang_String_;
		}

		static void n_DoNotify_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.MM.Sdk.Storage.MStorage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the Java string into a managed string. A null Java reference gives null.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.DoNotify (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.storage']/class[@name='MStorage']/method[@name='doNotify' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("doNotify", "(Ljava/lang/String;)V", "GetDoNotify_Ljava_lang_String_Handler")]
		public virtual unsafe void DoNotify (string? p0)
		{
			const string __id = "doNotify.(Ljava/lang/String;)V";
			// Creates a Java string as a local reference, or a zero handle when p0 is null. The
			// finally block always releases it, so repeated calls do not fill the local reference
			// table.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cached delegate for the lock callback.
		/// </summary>
		static Delegate cb_lock;
#pragma warning disable 0169
		static Delegate GetLockHandler ()
		{
			if (cb_lock == null)
				cb_lock = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Lock);
			return cb_lock;
		}

		static void n_Lock (IntPtr jnienv, IntPtr native__this)
		{
			// Forwards Java's lock call to the managed virtual Lock, so a subclass override runs.
			var __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.MM.Sdk.Storage.MStorage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Lock ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.storage']/class[@name='MStorage']/method[@name='lock' and count(parameter)=0]"
		[Register ("lock", "()V", "GetLockHandler")]
		public virtual unsafe void Lock ()
		{
			const string __id = "lock.()V";
			try {
				// Calls Java's lock() on this instance. A managed override that does not call base
				// never reaches Java.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the remove callback.
		/// </summary>
		static Delegate cb_remove_Lcom_tencent_mm_sdk_storage_MStorage_IOnStorageChange_;
#pragma warning disable 0169
		static Delegate GetRemove_Lcom_tencent_mm_sdk_storage_MStorage_IOnStorageChange_Handler ()
		{
			if (cb_remove_Lcom_tencent_mm_sdk_storage_MStorage_IOnStorageChange_ == null)
				cb_remove_Lcom_tencent_mm_sdk_storage_MStorage_IOnStorageChange_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Remove_Lcom_tencent_mm_sdk_storage_MStorage_IOnStorageChange_);
			return cb_remove_Lcom_tencent_mm_sdk_storage_MStorage_IOnStorageChange_;
		}

		static void n_Remove_Lcom_tencent_mm_sdk_storage_MStorage_IOnStorageChange_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.MM.Sdk.Storage.MStorage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the Java listener handle as IOnStorageChange. If no managed peer exists, the
			// runtime uses the invoker class named in the interface's Register attribute.
			global::Com.Tencent.MM.Sdk.Storage.MStorage.IOnStorageChange p0 = global::Java.Lang.Object.GetObject<global::Com.Tencent.MM.Sdk.Storage.MStorage.IOnStorageChange> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Remove (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.storage']/class[@name='MStorage']/method[@name='remove' and count(parameter)=1 and parameter[1][@type='com.tencent.mm.sdk.storage.MStorage.IOnStorageChange']]"
		[Register ("remove", "(Lcom/tencent/mm/sdk/storage/MStorage$IOnStorageChange;)V", "GetRemove_Lcom_tencent_mm_sdk_storage_MStorage_IOnStorageChange_Handler")]
		public virtual unsafe void Remove (global::Com.Tencent.MM.Sdk.Storage.MStorage.IOnStorageChange p0)
		{
			const string __id = "remove.(Lcom/tencent/mm/sdk/storage/MStorage$IOnStorageChange;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The listener handle must refer to the same Java object that was passed to Add,
				// which is true when the same managed listener instance is reused.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cached delegate for the removeLoadedListener callback.
		/// </summary>
		static Delegate cb_removeLoadedListener_Lcom_tencent_mm_sdk_storage_MStorage_IOnStorageLoaded_;
#pragma warning disable 0169
		static Delegate GetRemoveLoadedListener_Lcom_tencent_mm_sdk_storage_MStorage_IOnStorageLoaded_Handler ()
		{
			if (cb_removeLoadedListener_Lcom_tencent_mm_sdk_storage_MStorage_IOnStorageLoaded_ == null)
				cb_removeLoadedListener_Lcom_tencent_mm_sdk_storage_MStorage_IOnStorageLoaded_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RemoveLoadedListener_Lcom_tencent_mm_sdk_storage_MStorage_IOnStorageLoaded_);
			return cb_removeLoadedListener_Lcom_tencent_mm_sdk_storage_MStorage_IOnStorageLoaded_;
		}

		static void n_RemoveLoadedListener_Lcom_tencent_mm_sdk_storage_MStorage_IOnStorageLoaded_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.MM.Sdk.Storage.MStorage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Tencent.MM.Sdk.Storage.MStorage.IOnStorageLoaded p0 = global::Java.Lang.Object.GetObject<global::Com.Tencent.MM.Sdk.Storage.MStorage.IOnStorageLoaded> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RemoveLoadedListener (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.storage']/class[@name='MStorage']/method[@name='removeLoadedListener' and count(parameter)=1 and parameter[1][@type='com.tencent.mm.sdk.storage.MStorage.IOnStorageLoaded']]"
		[Register ("removeLoadedListener", "(Lcom/tencent/mm/sdk/storage/MStorage$IOnStorageLoaded;)V", "GetRemoveLoadedListener_Lcom_tencent_mm_sdk_storage_MStorage_IOnStorageLoaded_Handler")]
		public virtual unsafe void RemoveLoadedListener (global::Com.Tencent.MM.Sdk.Storage.MStorage.IOnStorageLoaded p0)
		{
			const string __id = "removeLoadedListener.(Lcom/tencent/mm/sdk/storage/MStorage$IOnStorageLoaded;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null listener becomes a null Java reference, as in the other listener methods.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cached delegate for the unlock callback.
		/// </summary>
		static Delegate cb_unlock;
#pragma warning disable 0169
		static Delegate GetUnlockHandler ()
		{
			if (cb_unlock == null)
				cb_unlock = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Unlock);
			return cb_unlock;
		}

		static void n_Unlock (IntPtr jnienv, IntPtr native__this)
		{
			// Forwards Java's unlock call to the managed virtual Unlock.
			var __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.MM.Sdk.Storage.MStorage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Unlock ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.storage']/class[@name='MStorage']/method[@name='unlock' and count(parameter)=0]"
		[Register ("unlock", "()V", "GetUnlockHandler")]
		public virtual unsafe void Unlock ()
		{
			const string __id = "unlock.()V";
			try {
				// Calls Java's unlock() on this instance, with no arguments.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.tencent.mm.sdk.storage']/class[@name='MStorage']/interface[@name='MStorage.IOnStorageChange']"
		[Register ("com/tencent/mm/sdk/storage/MStorage$IOnStorageChange", "", "Com.Tencent.MM.Sdk.Storage.MStorage/IOnStorageChangeInvoker")]
		public interface IOnStorageChange : IJavaObject, IDisposable, IJavaPeerable {

			/// <summary>
			/// The connector string names the handler method, the nested invoker type and the
			/// Shared.Droid assembly. The runtime uses it to bind a managed implementation's
			/// OnNotifyChange to Java.
			/// </summary>
			[Register ("onNotifyChange", "(Ljava/lang/String;)V", "GetOnNotifyChange_Ljava_lang_String_Handler:Com.Tencent.MM.Sdk.Storage.MStorage/IOnStorageChangeInvoker, Shared.Droid")]
			void OnNotifyChange (string? p0);
		}

		/// <summary>
		/// Wraps a Java object that implements the change listener when no managed implementation
		/// stands behind it. Calls on it go straight through JNI to that object.
		/// </summary>
		[global::Android.Runtime.Register ("com/tencent/mm/sdk/storage/MStorage$IOnStorageChange", DoNotGenerateAcw=true)]
		internal class IOnStorageChangeInvoker : global::Java.Lang.Object, IOnStorageChange {

			/// <summary>
			/// The peer table for the Java interface. Here it supplies the interface class and the
			/// managed type.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/tencent/mm/sdk/storage/MStorage$IOnStorageChange", typeof (IOnStorageChangeInvoker));

			/// <summary>
			/// The interface's Java class. Only Validate uses it, for the instance check.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Returns this instance's own class reference rather than the interface class.
			/// Dispatch therefore sees the concrete Java class of the wrapped object.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// A global reference to the wrapped object's concrete class. This invoker owns it, and
			/// Dispose releases it.
			/// </summary>
			IntPtr class_ref;

			public static IOnStorageChange? GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				// Returns the existing managed peer for the handle, or wraps it. A zero handle
				// gives null.
				return global::Java.Lang.Object.GetObject<IOnStorageChange> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// Runs before the base constructor. A handle whose object does not implement the
				// interface is rejected before any peer is created, and the error message names
				// the object's actual Java class.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.tencent.mm.sdk.storage.MStorage.IOnStorageChange"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// Zeroing the field after deletion means a second Dispose does not free the same
				// global reference twice.
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IOnStorageChangeInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference that is valid only in the current JNI
				// frame. It is promoted to a global reference so the invoker can keep it, and the
				// local one is then freed.
				IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Cached delegate for Java calls to onNotifyChange on a managed implementation.
			/// </summary>
			static Delegate cb_onNotifyChange_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetOnNotifyChange_Ljava_lang_String_Handler ()
			{
				if (cb_onNotifyChange_Ljava_lang_String_ == null)
					cb_onNotifyChange_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnNotifyChange_Ljava_lang_String_);
				return cb_onNotifyChange_Ljava_lang_String_;
			}

			static void n_OnNotifyChange_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				// Resolves the listener's managed peer and converts the Java string argument. It
				// then calls the managed implementation.
				var __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.MM.Sdk.Storage.MStorage.IOnStorageChange> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnNotifyChange (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// The method ID, looked up once per instance against the object's concrete class, then
			/// reused on every call.
			/// </summary>
			IntPtr id_onNotifyChange_Ljava_lang_String_;
			public unsafe void OnNotifyChange (string? p0)
			{
				if (id_onNotifyChange_Ljava_lang_String_ == IntPtr.Zero)
					id_onNotifyChange_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onNotifyChange", "(Ljava/lang/String;)V");
				// A null p0 gives a zero handle, so Java receives null.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onNotifyChange_Ljava_lang_String_, __args);
				// Releases the temporary Java string after the call so local references do not
				// pile up.
				JNIEnv.DeleteLocalRef (native_p0);
			}

		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.tencent.mm.sdk.storage']/class[@name='MStorage']/interface[@name='MStorage.IOnStorageLoaded']"
		[Register ("com/tencent/mm/sdk/storage/MStorage$IOnStorageLoaded", "", "Com.Tencent.MM.Sdk.Storage.MStorage/IOnStorageLoadedInvoker")]
		public interface IOnStorageLoaded : IJavaObject, IDisposable, IJavaPeerable {

			/// <summary>
			/// Binds a managed OnNotifyLoaded implementation to Java through the handler named in
			/// this connector string.
			/// </summary>
			[Register ("onNotifyLoaded", "()V", "GetOnNotifyLoadedHandler:Com.Tencent.MM.Sdk.Storage.MStorage/IOnStorageLoadedInvoker, Shared.Droid")]
			void OnNotifyLoaded ();
		}

		/// <summary>
		/// Wraps a Java object that implements the loaded listener. It follows the same pattern as
		/// IOnStorageChangeInvoker.
		/// </summary>
		[global::Android.Runtime.Register ("com/tencent/mm/sdk/storage/MStorage$IOnStorageLoaded", DoNotGenerateAcw=true)]
		internal class IOnStorageLoadedInvoker : global::Java.Lang.Object, IOnStorageLoaded {

			/// <summary>
			/// The peer table for the loaded-listener interface.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/tencent/mm/sdk/storage/MStorage$IOnStorageLoaded", typeof (IOnStorageLoadedInvoker));

			/// <summary>
			/// The interface class. Only Validate uses it.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Returns the wrapped object's concrete class, not the interface class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// A global class reference owned by this invoker. Dispose releases it.
			/// </summary>
			IntPtr class_ref;

			public static IOnStorageLoaded? GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				// Returns the existing peer for the handle or wraps it. A zero handle gives null.
				return global::Java.Lang.Object.GetObject<IOnStorageLoaded> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// Rejects, before construction, any object that does not implement
				// IOnStorageLoaded.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.tencent.mm.sdk.storage.MStorage.IOnStorageLoaded"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// Clearing after deletion makes a repeated Dispose harmless for this reference.
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IOnStorageLoadedInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// Turns the local class reference into a global one so it outlives this call, then
				// frees the local one.
				IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Cached delegate for Java calls to onNotifyLoaded.
			/// </summary>
			static Delegate cb_onNotifyLoaded;
#pragma warning disable 0169
			static Delegate GetOnNotifyLoadedHandler ()
			{
				if (cb_onNotifyLoaded == null)
					cb_onNotifyLoaded = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnNotifyLoaded);
				return cb_onNotifyLoaded;
			}

			static void n_OnNotifyLoaded (IntPtr jnienv, IntPtr native__this)
			{
				// Finds the managed implementation behind the Java reference without taking
				// ownership of it.
				var __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.MM.Sdk.Storage.MStorage.IOnStorageLoaded> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnNotifyLoaded ();
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID cache. It stays zero until the first OnNotifyLoaded call.
			/// </summary>
			IntPtr id_onNotifyLoaded;
			public unsafe void OnNotifyLoaded ()
			{
				// The lookup uses class_ref, so the ID belongs to the wrapped object's concrete
				// class.
				if (id_onNotifyLoaded == IntPtr.Zero)
					id_onNotifyLoaded = JNIEnv.GetMethodID (class_ref, "onNotifyLoaded", "()V");
				// No argument array is needed for a ()V call.
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onNotifyLoaded);
			}

		}
	}
}
