/*
 * Exposes a Java storage class to managed code and lets managed subclasses override its Java
 * methods. Each managed call packs its arguments into JNI values and invokes the Java method
 * through the shared _members table, using a "name.signature" string. It then converts the result
 * back and frees the local references it created. In the other direction, each overridable Java
 * method has a lazily cached delegate whose static n_ method finds the managed peer for the Java
 * object and calls the virtual member, so any override runs. It then converts the result into a
 * JNI value for Java. String arrays are copied back after every call, so element changes made by
 * the callee reach the caller's array.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Tencent.MM.Sdk.Storage
{
	/// <summary>
	/// Binds an existing Java class rather than producing a Java wrapper for it. The Java type
	/// parameter T is bounded by the item interface, so item arguments below are typed as
	/// Java.Lang.Object.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute("com/tencent/mm/sdk/storage/MAutoStorage", DoNotGenerateAcw=true)]
	[global::Java.Interop.JavaTypeParametersAttribute (new string[]{"T extends com.tencent.mm.sdk.storage.IAutoDBItem"})]
	public abstract class MAutoStorage : global::Com.Tencent.MM.Sdk.Storage.MStorage {
		// JNI class handle for the bound Java class, resolved through _members; `new` hides the
		// base class's handle so lookups made from this type use this class.
		internal new static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Hands the base-class invocation helpers this type's member table, so method IDs are
			// resolved against this Java class.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Java class at which the runtime's peer handling for this binding stops, compared
			// against a managed subclass's own class.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// Managed counterpart of ThresholdClass: the binding type itself, not a subclass that
			// may extend it.
			get { return _members.ManagedPeerType; }
		}

		// Wraps a Java object that already exists; transfer tells the wrapper whether it takes
		// ownership of javaReference or must leave it to the caller.
		protected MAutoStorage (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{
		}

		// Creates a new Java object. The empty connector means Java cannot route this constructor
		// to a managed override.
		[global::Android.Runtime.Register (".ctor", "(Lcom/tencent/mm/sdk/storage/ISQLiteDatabase;Lcom/tencent/mm/sdk/storage/IAutoDBItem$MAutoDBInfo;Ljava/lang/String;[Ljava/lang/String;)V", "")]
		public unsafe MAutoStorage (global::Com.Tencent.MM.Sdk.Storage.ISQLiteDatabase p0, global::Com.Tencent.MM.Sdk.Storage.IAutoDBItem.MAutoDBInfo p1, string? p2, string?[]? p3)
			: base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already attached when the runtime is activating this peer for a Java
			// object that exists, so no second Java object may be created.
			if (Handle != IntPtr.Zero)
				return;

			// Both conversions create JNI local references that the finally block must release,
			// even if construction throws.
			global::System.IntPtr local_p2 = global::Android.Runtime.JNIEnv.NewString (p2);
			global::System.IntPtr local_p3 = global::Android.Runtime.JNIEnv.NewArray (p3);
			const string __id = "(Lcom/tencent/mm/sdk/storage/ISQLiteDatabase;Lcom/tencent/mm/sdk/storage/IAutoDBItem$MAutoDBInfo;Ljava/lang/String;[Ljava/lang/String;)V";
			try {
				// Four slots in the exact order of the JNI signature: database, info, string,
				// string array.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				// The database is an interface, so it is cast to Java.Lang.Object to reach its
				// handle. A null argument becomes a zero handle, which Java receives as null.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : p1.Handle);
				__args [2] = new JniArgumentValue (local_p2);
				__args [3] = new JniArgumentValue (local_p3);
				// Passing GetType() lets a managed subclass get a Java instance of its own Java
				// type instead of the bound class.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				// The peer takes ownership of the new local reference and attaches the handle
				// before FinishCreateInstance. Calls back into overridden members during Java
				// construction can therefore find this object.
				SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				// Completes construction with the same arguments; they must still be valid here,
				// which is why they are freed only in finally.
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Frees the temporary Java string whether or not construction succeeded.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_p2);
				if (p3 != null) {
					// Copies Java's array contents back into p3, so changes made by the Java
					// constructor are visible to the caller, before the local reference is freed.
					global::Android.Runtime.JNIEnv.CopyArray (local_p3, p3);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (local_p3);
				}
				// The arguments' handles were used without holding the objects, so these keep them
				// from being collected until the native calls are done.
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
				GC.KeepAlive (p3);
			}
		}
		// Delegate for Java's getAll callback, created once on first request and reused
		// afterwards.
		static Delegate? cb_getAll;
		// Named in the Register attribute on All; the runtime calls it when wiring a managed
		// subclass's Java methods to managed code.
		static Delegate GetGetAllHandler ()
		{
			// Lazy creation; until a subclass is registered, no delegate exists.
			if (cb_getAll is null)
				cb_getAll = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAll);
			return cb_getAll;
		}

		static IntPtr n_GetAll (IntPtr jnienv, IntPtr native__this)
		{
			// Java calls getAll on an object with a managed peer. The peer is looked up without
			// taking ownership of Java's reference, and its All runs (an override if present). The
			// cursor is returned as a fresh local reference that Java owns.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle ( global::Java.Lang.Object.GetObject<global::Com.Tencent.MM.Sdk.Storage.MAutoStorage> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer).All);
		}
		// Calls Java's getAll virtually, so a Java subclass's version runs. The result may be
		// null.
		public virtual unsafe global::Android.Database.ICursor? All {
			[global::Android.Runtime.Register ("getAll", "()Landroid/database/Cursor;", "GetGetAllHandler")]
			get {
				const string __id = "getAll.()Landroid/database/Cursor;";
				
				// No arguments, so null is passed instead of an argument buffer.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef makes the returned wrapper own, and later release, the local
				// reference from the call.
				return global::Java.Lang.Object.GetObject<global::Android.Database.ICursor>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate? cb_getCount;
		static Delegate GetGetCountHandler ()
		{
			if (cb_getCount is null)
				cb_getCount = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetCount);
			return cb_getCount;
		}

		// Callback for getCount: reads the managed Count, so a managed override answers Java's
		// call.
		static int n_GetCount (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Tencent.MM.Sdk.Storage.MAutoStorage> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer).Count;
		}
		// Row count as reported by Java's getCount; primitive ints need no reference handling.
		public virtual unsafe int Count {
			[global::Android.Runtime.Register ("getCount", "()I", "GetGetCountHandler")]
			get {
				const string __id = "getCount.()I";
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}

		static Delegate? cb_getPrimaryKey;
		static Delegate GetGetPrimaryKeyHandler ()
		{
			if (cb_getPrimaryKey is null)
				cb_getPrimaryKey = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPrimaryKey);
			return cb_getPrimaryKey;
		}

		static IntPtr n_GetPrimaryKey (IntPtr jnienv, IntPtr native__this)
		{
			// NewString allocates a Java string from the managed result; the new local reference
			// goes to Java with the return.
			return global::Android.Runtime.JNIEnv.NewString (global::Java.Lang.Object.GetObject<global::Com.Tencent.MM.Sdk.Storage.MAutoStorage> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer).PrimaryKey);
		}
		// Reads Java's getPrimaryKey and converts it into a managed string, releasing the Java
		// string's local reference in the process.
		public virtual unsafe string? PrimaryKey {
			[global::Android.Runtime.Register ("getPrimaryKey", "()Ljava/lang/String;", "GetGetPrimaryKeyHandler")]
			get {
				const string __id = "getPrimaryKey.()Ljava/lang/String;";
				
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate? cb_getTableName;
		static Delegate GetGetTableNameHandler ()
		{
			if (cb_getTableName is null)
				cb_getTableName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetTableName);
			return cb_getTableName;
		}

		// Same marshalling as the primary-key callback, for getTableName.
		static IntPtr n_GetTableName (IntPtr jnienv, IntPtr native__this)
		{
			return global::Android.Runtime.JNIEnv.NewString (global::Java.Lang.Object.GetObject<global::Com.Tencent.MM.Sdk.Storage.MAutoStorage> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer).TableName);
		}
		// Table name from Java's getTableName, converted the same way as PrimaryKey.
		public virtual unsafe string? TableName {
			[global::Android.Runtime.Register ("getTableName", "()Ljava/lang/String;", "GetGetTableNameHandler")]
			get {
				const string __id = "getTableName.()Ljava/lang/String;";
				
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Delegate for the delete(item, String[]) callback, cached after first use.
		static Delegate? cb_delete_Lcom_tencent_mm_sdk_storage_IAutoDBItem_arrayLjava_lang_String_;
		static Delegate GetDelete_Lcom_tencent_mm_sdk_storage_IAutoDBItem_arrayLjava_lang_String_Handler ()
		{
			if (cb_delete_Lcom_tencent_mm_sdk_storage_IAutoDBItem_arrayLjava_lang_String_ is null)
				cb_delete_Lcom_tencent_mm_sdk_storage_IAutoDBItem_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_Delete_Lcom_tencent_mm_sdk_storage_IAutoDBItem_arrayLjava_lang_String_);
			return cb_delete_Lcom_tencent_mm_sdk_storage_IAutoDBItem_arrayLjava_lang_String_;
		}

		// Entry point when Java calls delete(item, String[]) on an object with a managed peer.
		static bool n_Delete_Lcom_tencent_mm_sdk_storage_IAutoDBItem_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Tencent.MM.Sdk.Storage.MAutoStorage __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.MM.Sdk.Storage.MAutoStorage> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Java keeps ownership of its references, so the item and array are wrapped with
			// DoNotTransfer.
			global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			// Builds a managed copy of the Java string array; a null Java array gives null here.
			string?[]? p1 = (string?[]?) global::Android.Runtime.JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (string));
			bool __ret = __this.Delete (p0, p1);
			// Writes any elements changed by the managed override back into Java's array before
			// returning.
			if (p1 != null)
				global::Android.Runtime.JNIEnv.CopyArray (p1, native_p1);
			return __ret;
		}

		// The item is passed as Java.Lang.Object because T is erased to its bound on the Java
		// side. With params, Delete(item, "a", "b") sends a two-element array.
		[global::Android.Runtime.Register ("delete", "(Lcom/tencent/mm/sdk/storage/IAutoDBItem;[Ljava/lang/String;)Z", "GetDelete_Lcom_tencent_mm_sdk_storage_IAutoDBItem_arrayLjava_lang_String_Handler")]
		public virtual unsafe bool Delete (global::Java.Lang.Object? p0, params string?[]? p1)
		{
			const string __id = "delete.(Lcom/tencent/mm/sdk/storage/IAutoDBItem;[Ljava/lang/String;)Z";

			// A new local reference is made for the item, so releasing it in finally does not
			// affect p0's own handle.
			global::System.IntPtr local_p0 = global::Android.Runtime.JNIEnv.ToLocalJniHandle (p0);
			global::System.IntPtr local_p1 = global::Android.Runtime.JNIEnv.NewArray (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (local_p0);
				__args [1] = new JniArgumentValue (local_p1);
				// Virtual dispatch, so an override in a Java subclass runs.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Local references are released in finally even if the Java call throws. The array
				// contents are copied back to p1 first.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_p0);
				if (p1 != null) {
					global::Android.Runtime.JNIEnv.CopyArray (local_p1, p1);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (local_p1);
				}
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
			}
		}

		static Delegate? cb_delete_J;
		static Delegate GetDelete_JHandler ()
		{
			if (cb_delete_J is null)
				cb_delete_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_Z) n_Delete_J);
			return cb_delete_J;
		}

		// Callback for delete(long): the long arrives unboxed and is passed straight to the
		// managed override.
		static bool n_Delete_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Tencent.MM.Sdk.Storage.MAutoStorage> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer).Delete (p0);
		}

		// Delete by a long key. The primitive needs no references, so this overload has no
		// cleanup.
		[global::Android.Runtime.Register ("delete", "(J)Z", "GetDelete_JHandler")]
		public virtual unsafe bool Delete (long p0)
		{
			const string __id = "delete.(J)Z";

			// One slot holding the 64-bit value directly.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			return __rm;
		}

		static Delegate? cb_get_Lcom_tencent_mm_sdk_storage_IAutoDBItem_arrayLjava_lang_String_;
		static Delegate GetGet_Lcom_tencent_mm_sdk_storage_IAutoDBItem_arrayLjava_lang_String_Handler ()
		{
			if (cb_get_Lcom_tencent_mm_sdk_storage_IAutoDBItem_arrayLjava_lang_String_ is null)
				cb_get_Lcom_tencent_mm_sdk_storage_IAutoDBItem_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_Get_Lcom_tencent_mm_sdk_storage_IAutoDBItem_arrayLjava_lang_String_);
			return cb_get_Lcom_tencent_mm_sdk_storage_IAutoDBItem_arrayLjava_lang_String_;
		}

		// Callback for get(item, String[]). It follows the same marshalling as the delete
		// callback, including copying array changes back to Java.
		static bool n_Get_Lcom_tencent_mm_sdk_storage_IAutoDBItem_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Tencent.MM.Sdk.Storage.MAutoStorage __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.MM.Sdk.Storage.MAutoStorage> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			string?[]? p1 = (string?[]?) global::Android.Runtime.JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (string));
			bool __ret = __this.Get (p0, p1);
			if (p1 != null)
				global::Android.Runtime.JNIEnv.CopyArray (p1, native_p1);
			return __ret;
		}

		// Calls Java's get(item, String[]) and returns its boolean result. Through p1, element
		// changes made on the Java side come back to the caller.
		[global::Android.Runtime.Register ("get", "(Lcom/tencent/mm/sdk/storage/IAutoDBItem;[Ljava/lang/String;)Z", "GetGet_Lcom_tencent_mm_sdk_storage_IAutoDBItem_arrayLjava_lang_String_Handler")]
		public virtual unsafe bool Get (global::Java.Lang.Object? p0, params string?[]? p1)
		{
			const string __id = "get.(Lcom/tencent/mm/sdk/storage/IAutoDBItem;[Ljava/lang/String;)Z";

			// The array is created before the item's reference. The finally block frees both local
			// references and handles a null p1 by skipping the copy.
			IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewArray (p1);
			global::System.IntPtr local_p0 = global::Android.Runtime.JNIEnv.ToLocalJniHandle (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (local_p0);
				__args [1] = new JniArgumentValue (native_p1);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				if (p1 != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_p1, p1);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
				}
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_p0);
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
			}
		}

		static Delegate? cb_get_JLcom_tencent_mm_sdk_storage_IAutoDBItem_;
		static Delegate GetGet_JLcom_tencent_mm_sdk_storage_IAutoDBItem_Handler ()
		{
			if (cb_get_JLcom_tencent_mm_sdk_storage_IAutoDBItem_ is null)
				cb_get_JLcom_tencent_mm_sdk_storage_IAutoDBItem_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJL_Z) n_Get_JLcom_tencent_mm_sdk_storage_IAutoDBItem_);
			return cb_get_JLcom_tencent_mm_sdk_storage_IAutoDBItem_;
		}

		// Callback for get(long, item): only the item needs wrapping, and Java keeps ownership of
		// it.
		static bool n_Get_JLcom_tencent_mm_sdk_storage_IAutoDBItem_ (IntPtr jnienv, IntPtr native__this, long p0, IntPtr native_p1)
		{
			global::Com.Tencent.MM.Sdk.Storage.MAutoStorage __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.MM.Sdk.Storage.MAutoStorage> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p1, JniHandleOwnership.DoNotTransfer)!;
			bool __ret = __this.Get (p0, p1);
			return __ret;
		}

		// Calls Java's get(long, item). The long goes directly into the argument buffer; only the
		// item needs a local reference.
		[global::Android.Runtime.Register ("get", "(JLcom/tencent/mm/sdk/storage/IAutoDBItem;)Z", "GetGet_JLcom_tencent_mm_sdk_storage_IAutoDBItem_Handler")]
		public virtual unsafe bool Get (long p0, global::Java.Lang.Object? p1)
		{
			const string __id = "get.(JLcom/tencent/mm/sdk/storage/IAutoDBItem;)Z";

			global::System.IntPtr local_p1 = global::Android.Runtime.JNIEnv.ToLocalJniHandle (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (local_p1);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_p1);
				GC.KeepAlive (p1);
			}
		}

		// Static Java helper; the empty connector means it cannot be overridden from managed code.
		[global::Android.Runtime.Register ("getCreateSQLs", "(Lcom/tencent/mm/sdk/storage/IAutoDBItem$MAutoDBInfo;Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string? GetCreateSQLs (global::Com.Tencent.MM.Sdk.Storage.IAutoDBItem.MAutoDBInfo? p0, string? p1)
		{
			const string __id = "getCreateSQLs.(Lcom/tencent/mm/sdk/storage/IAutoDBItem$MAutoDBInfo;Ljava/lang/String;)Ljava/lang/String;";

			global::System.IntPtr local_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
				__args [1] = new JniArgumentValue (local_p1);
				// Invoked through StaticMethods, so no instance is involved and the call is
				// resolved against the bound class itself.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// Converts the returned Java string and releases its local reference.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_p1);
				GC.KeepAlive (p0);
			}
		}

		// Static helper returning a Java list of strings. The database argument is cast to
		// Java.Lang.Object to obtain its handle, as in the constructor.
		[global::Android.Runtime.Register ("getUpdateSQLs", "(Lcom/tencent/mm/sdk/storage/IAutoDBItem$MAutoDBInfo;Ljava/lang/String;Lcom/tencent/mm/sdk/storage/ISQLiteDatabase;)Ljava/util/List;", "")]
		public static unsafe global::System.Collections.Generic.IList<string?>? GetUpdateSQLs (global::Com.Tencent.MM.Sdk.Storage.IAutoDBItem.MAutoDBInfo? p0, string? p1, global::Com.Tencent.MM.Sdk.Storage.ISQLiteDatabase? p2)
		{
			const string __id = "getUpdateSQLs.(Lcom/tencent/mm/sdk/storage/IAutoDBItem$MAutoDBInfo;Ljava/lang/String;Lcom/tencent/mm/sdk/storage/ISQLiteDatabase;)Ljava/util/List;";

			global::System.IntPtr local_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
				__args [1] = new JniArgumentValue (local_p1);
				__args [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// Wraps the returned java.util.List as a managed IList and takes ownership of its
				// local reference.
				return global::Android.Runtime.JavaList<string?>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_p1);
				// Keeps the info and database objects alive while only their raw handles are in
				// use.
				GC.KeepAlive (p0);
				GC.KeepAlive (p2);
			}
		}

		// Delegate for the insert callback, created on first request.
		static Delegate? cb_insert_Lcom_tencent_mm_sdk_storage_IAutoDBItem_;
		static Delegate GetInsert_Lcom_tencent_mm_sdk_storage_IAutoDBItem_Handler ()
		{
			if (cb_insert_Lcom_tencent_mm_sdk_storage_IAutoDBItem_ is null)
				cb_insert_Lcom_tencent_mm_sdk_storage_IAutoDBItem_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_Insert_Lcom_tencent_mm_sdk_storage_IAutoDBItem_);
			return cb_insert_Lcom_tencent_mm_sdk_storage_IAutoDBItem_;
		}

		// Callback for insert(item). It wraps the Java item without taking ownership and returns
		// the managed override's result.
		static bool n_Insert_Lcom_tencent_mm_sdk_storage_IAutoDBItem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Tencent.MM.Sdk.Storage.MAutoStorage __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.MM.Sdk.Storage.MAutoStorage> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			bool __ret = __this.Insert (p0);
			return __ret;
		}

		// Calls Java's insert with one item and returns its boolean result.
		[global::Android.Runtime.Register ("insert", "(Lcom/tencent/mm/sdk/storage/IAutoDBItem;)Z", "GetInsert_Lcom_tencent_mm_sdk_storage_IAutoDBItem_Handler")]
		public virtual unsafe bool Insert (global::Java.Lang.Object? p0)
		{
			const string __id = "insert.(Lcom/tencent/mm/sdk/storage/IAutoDBItem;)Z";

			// Temporary local reference for the item, released in finally.
			global::System.IntPtr local_p0 = global::Android.Runtime.JNIEnv.ToLocalJniHandle (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (local_p0);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_p0);
				GC.KeepAlive (p0);
			}
		}

		// Delegate for the rawQuery callback, created on first request.
		static Delegate? cb_rawQuery_Ljava_lang_String_arrayLjava_lang_String_;
		static Delegate GetRawQuery_Ljava_lang_String_arrayLjava_lang_String_Handler ()
		{
			if (cb_rawQuery_Ljava_lang_String_arrayLjava_lang_String_ is null)
				cb_rawQuery_Ljava_lang_String_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_RawQuery_Ljava_lang_String_arrayLjava_lang_String_);
			return cb_rawQuery_Ljava_lang_String_arrayLjava_lang_String_;
		}

		// Callback for rawQuery(String, String[]). It converts both arguments, runs the managed
		// RawQuery and copies array changes back to Java.
		static IntPtr n_RawQuery_Ljava_lang_String_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Tencent.MM.Sdk.Storage.MAutoStorage __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.MM.Sdk.Storage.MAutoStorage> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Reads Java's string without taking its reference.
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
			string?[]? p1 = (string?[]?) global::Android.Runtime.JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (string));
			global::Android.Database.ICursor __ret = __this.RawQuery (p0, p1);
			if (p1 != null)
				global::Android.Runtime.JNIEnv.CopyArray (p1, native_p1);
			// Hands the managed cursor back to Java as a new local reference.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
		}

		// Runs a query string with string arguments on the Java side. For example, RawQuery(q,
		// "5") sends a one-element array. Returns the resulting cursor, or null.
		[global::Android.Runtime.Register ("rawQuery", "(Ljava/lang/String;[Ljava/lang/String;)Landroid/database/Cursor;", "GetRawQuery_Ljava_lang_String_arrayLjava_lang_String_Handler")]
		public virtual unsafe global::Android.Database.ICursor? RawQuery (string? p0, params string?[]? p1)
		{
			const string __id = "rawQuery.(Ljava/lang/String;[Ljava/lang/String;)Landroid/database/Cursor;";

			// The array reference is created before the query string's; finally frees both whether
			// or not the call throws.
			IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewArray (p1);
			global::System.IntPtr local_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (local_p0);
				__args [1] = new JniArgumentValue (native_p1);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The returned cursor wrapper owns the local reference Java returned.
				return global::Java.Lang.Object.GetObject<global::Android.Database.ICursor>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				if (p1 != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_p1, p1);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
				}
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_p0);
				GC.KeepAlive (p1);
			}
		}

		// Delegate for the replace callback, created on first request.
		static Delegate? cb_replace_Lcom_tencent_mm_sdk_storage_IAutoDBItem_;
		static Delegate GetReplace_Lcom_tencent_mm_sdk_storage_IAutoDBItem_Handler ()
		{
			if (cb_replace_Lcom_tencent_mm_sdk_storage_IAutoDBItem_ is null)
				cb_replace_Lcom_tencent_mm_sdk_storage_IAutoDBItem_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_Replace_Lcom_tencent_mm_sdk_storage_IAutoDBItem_);
			return cb_replace_Lcom_tencent_mm_sdk_storage_IAutoDBItem_;
		}

		// Callback for replace(item). It has the same shape as the insert callback.
		static bool n_Replace_Lcom_tencent_mm_sdk_storage_IAutoDBItem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Tencent.MM.Sdk.Storage.MAutoStorage __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.MM.Sdk.Storage.MAutoStorage> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			bool __ret = __this.Replace (p0);
			return __ret;
		}

		// Calls Java's replace with one item; the marshalling matches Insert.
		[global::Android.Runtime.Register ("replace", "(Lcom/tencent/mm/sdk/storage/IAutoDBItem;)Z", "GetReplace_Lcom_tencent_mm_sdk_storage_IAutoDBItem_Handler")]
		public virtual unsafe bool Replace (global::Java.Lang.Object? p0)
		{
			const string __id = "replace.(Lcom/tencent/mm/sdk/storage/IAutoDBItem;)Z";

			global::System.IntPtr local_p0 = global::Android.Runtime.JNIEnv.ToLocalJniHandle (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (local_p0);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_p0);
				GC.KeepAlive (p0);
			}
		}

		// Delegate for the update(item, String[]) callback, created on first request.
		static Delegate? cb_update_Lcom_tencent_mm_sdk_storage_IAutoDBItem_arrayLjava_lang_String_;
		static Delegate GetUpdate_Lcom_tencent_mm_sdk_storage_IAutoDBItem_arrayLjava_lang_String_Handler ()
		{
			if (cb_update_Lcom_tencent_mm_sdk_storage_IAutoDBItem_arrayLjava_lang_String_ is null)
				cb_update_Lcom_tencent_mm_sdk_storage_IAutoDBItem_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_Update_Lcom_tencent_mm_sdk_storage_IAutoDBItem_arrayLjava_lang_String_);
			return cb_update_Lcom_tencent_mm_sdk_storage_IAutoDBItem_arrayLjava_lang_String_;
		}

		// Callback for update(item, String[]). It wraps both arguments without taking ownership
		// and copies array changes back to Java.
		static bool n_Update_Lcom_tencent_mm_sdk_storage_IAutoDBItem_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Tencent.MM.Sdk.Storage.MAutoStorage __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.MM.Sdk.Storage.MAutoStorage> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			string?[]? p1 = (string?[]?) global::Android.Runtime.JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (string));
			bool __ret = __this.Update (p0, p1);
			if (p1 != null)
				global::Android.Runtime.JNIEnv.CopyArray (p1, native_p1);
			return __ret;
		}

		// Calls Java's update(item, String[]). As with Delete, the params array is copied back
		// into p1 after the call.
		[global::Android.Runtime.Register ("update", "(Lcom/tencent/mm/sdk/storage/IAutoDBItem;[Ljava/lang/String;)Z", "GetUpdate_Lcom_tencent_mm_sdk_storage_IAutoDBItem_arrayLjava_lang_String_Handler")]
		public virtual unsafe bool Update (global::Java.Lang.Object? p0, params string?[]? p1)
		{
			const string __id = "update.(Lcom/tencent/mm/sdk/storage/IAutoDBItem;[Ljava/lang/String;)Z";

			global::System.IntPtr local_p0 = global::Android.Runtime.JNIEnv.ToLocalJniHandle (p0);
			// The array reference is freed in finally only when p1 is not null.
			global::System.IntPtr local_p1 = global::Android.Runtime.JNIEnv.NewArray (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (local_p0);
				__args [1] = new JniArgumentValue (local_p1);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_p0);
				if (p1 != null) {
					global::Android.Runtime.JNIEnv.CopyArray (local_p1, p1);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (local_p1);
				}
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
			}
		}

		// Delegate for update(long, item), created on first request.
		static Delegate? cb_update_JLcom_tencent_mm_sdk_storage_IAutoDBItem_;
		static Delegate GetUpdate_JLcom_tencent_mm_sdk_storage_IAutoDBItem_Handler ()
		{
			if (cb_update_JLcom_tencent_mm_sdk_storage_IAutoDBItem_ is null)
				cb_update_JLcom_tencent_mm_sdk_storage_IAutoDBItem_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJL_Z) n_Update_JLcom_tencent_mm_sdk_storage_IAutoDBItem_);
			return cb_update_JLcom_tencent_mm_sdk_storage_IAutoDBItem_;
		}

		// Callback for update(long, item). The long passes straight through; the item is wrapped
		// without taking ownership.
		static bool n_Update_JLcom_tencent_mm_sdk_storage_IAutoDBItem_ (IntPtr jnienv, IntPtr native__this, long p0, IntPtr native_p1)
		{
			global::Com.Tencent.MM.Sdk.Storage.MAutoStorage __this = global::Java.Lang.Object.GetObject<global::Com.Tencent.MM.Sdk.Storage.MAutoStorage> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p1, JniHandleOwnership.DoNotTransfer)!;
			bool __ret = __this.Update (p0, p1);
			return __ret;
		}

		// Calls Java's update(long, item). Only the item needs a local reference and release.
		[global::Android.Runtime.Register ("update", "(JLcom/tencent/mm/sdk/storage/IAutoDBItem;)Z", "GetUpdate_JLcom_tencent_mm_sdk_storage_IAutoDBItem_Handler")]
		public virtual unsafe bool Update (long p0, global::Java.Lang.Object? p1)
		{
			const string __id = "update.(JLcom/tencent/mm/sdk/storage/IAutoDBItem;)Z";

			global::System.IntPtr local_p1 = global::Android.Runtime.JNIEnv.ToLocalJniHandle (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (local_p1);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_p1);
				GC.KeepAlive (p1);
			}
		}

		// Member table shared by every call in this class. It maps the Java class name to this
		// managed type and caches method IDs for the "name.signature" strings used above.
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/tencent/mm/sdk/storage/MAutoStorage", typeof (MAutoStorage));
	}
}
