/*
 * Lets C# code use and subclass a Java abstract class through JNI. Each public method forwards to
 * the Java method with the same name and signature on the underlying Java object. Each method also
 * has a static n_ callback and a lazily built delegate, so that Java code calling that method on a
 * C# subclass runs the C# override. The static _members table resolves methods by their
 * "name.signature" keys and is shared by all instances. The Java type parameters T and E are
 * erased, so every argument is passed as a Java.Lang.Object.
 */
using System;
using System.Collections.Generic;

using Java.Lang;
using Android.Runtime;

namespace Com.Tencent.MM.Sdk.Storage
{
	[Register ("com/tencent/mm/sdk/storage/MStorageEvent", DoNotGenerateAcw = true)]
	[Java.Interop.JavaTypeParameters (new string [] { "T", "E" })]
	public abstract class MStorageEvent : Java.Lang.Object
	{
		// Resolves and caches JNI method IDs for this Java class. The invoker below keeps its own
		// table, tied to its own C# type.
		static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/tencent/mm/sdk/storage/MStorageEvent", typeof (MStorageEvent));

		// Each cb_ field holds the delegate that its Get...Handler builds on first request, so
		// later registrations reuse it.
		static Delegate cb_isLocked;
		static Delegate cb_add_Ljava_lang_Object_Landroid_os_Looper_;
		static Delegate cb_doNotify;
		static Delegate cb_event_Ljava_lang_Object_;
		static Delegate cb_lock;
		static Delegate cb_processEvent_Ljava_lang_Object_Ljava_lang_Object_;
		static Delegate cb_remove_Ljava_lang_Object_;
		static Delegate cb_removeAll;
		static Delegate cb_unlock;

		// JNI handle of the Java class object for this type.
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
		[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Never)]
		public override Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		// Together with ThresholdType, this tells the runtime which class to dispatch through. A
		// C# subclass's override that calls base then reaches the Java implementation instead of
		// looping back into itself.
		[System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
		[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
		[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Never)]
		protected override System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Wraps an existing Java object. transfer decides whether this peer takes over the given
		// reference or leaves it with the caller.
		protected MStorageEvent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "()V", "")]
		public MStorageEvent () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Handle is already set when Java itself is constructing this object and the runtime
			// is building its C# peer. Creating a second Java object in that case would orphan the
			// first.
			if (Handle != IntPtr.Zero)
				return;

			// Passing GetType() lets a C# subclass be created as its own Java subclass. SetHandle
			// adopts the local reference, and FinishCreateInstance then runs the no-argument Java
			// constructor.
			var reference = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (reference.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// The Register attribute on IsLocked names this method, so the runtime calls it when it
		// binds isLocked for a C# subclass.
		static Delegate GetIsLockedHandler ()
		{
			if (cb_isLocked == null)
				cb_isLocked = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsLocked));
			return cb_isLocked;
		}

		// Entry point from Java. DoNotTransfer looks up the existing C# peer without taking
		// ownership of the caller's reference, and the virtual call then reaches any override.
		static bool n_IsLocked (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<MStorageEvent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsLocked;
		}

		public virtual bool IsLocked {
			[Register ("isLocked", "()Z", "GetIsLockedHandler")]
			get { return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isLocked.()Z", this, null); }
		}

		static Delegate GetAdd_Ljava_lang_Object_Landroid_os_Looper_Handler ()
		{
			if (cb_add_Ljava_lang_Object_Landroid_os_Looper_ == null)
				cb_add_Ljava_lang_Object_Landroid_os_Looper_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLL_V (n_Add_Ljava_lang_Object_Landroid_os_Looper_));
			return cb_add_Ljava_lang_Object_Landroid_os_Looper_;
		}

		// A null native_p0 or native_p1 handle yields a null argument.
		static void n_Add_Ljava_lang_Object_Landroid_os_Looper_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = Java.Lang.Object.GetObject<MStorageEvent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = Java.Lang.Object.GetObject<Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			var p1 = Java.Lang.Object.GetObject<Android.OS.Looper> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.Add (p0, p1);
		}

		[Register ("add", "(Ljava/lang/Object;Landroid/os/Looper;)V", "GetAdd_Ljava_lang_Object_Landroid_os_Looper_Handler")]
		public virtual unsafe void Add (Java.Lang.Object p0, Android.OS.Looper p1)
		{
			// ToLocalJniHandle makes a new local reference, or IntPtr.Zero for null, and the
			// finally block deletes it. The Looper is passed by its existing Handle, so no
			// reference is created or deleted for it.
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			try {
				// Argument slots must follow the order of the Java signature: the Object first,
				// then the Looper.
				Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [2];
				__args [0] = new Java.Interop.JniArgumentValue (native_p0);
				__args [1] = new Java.Interop.JniArgumentValue ((object) p1 == null ? IntPtr.Zero : p1.Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("add.(Ljava/lang/Object;Landroid/os/Looper;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				// Keeps both arguments reachable until the Java call has returned, so their
				// handles stay valid during the call.
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
			}
		}

		static Delegate GetDoNotifyHandler ()
		{
			if (cb_doNotify == null)
				cb_doNotify = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_DoNotify));
			return cb_doNotify;
		}

		// Java-to-C# path for doNotify, so an override of DoNotify runs when Java calls it.
		static void n_DoNotify (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<MStorageEvent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DoNotify ();
		}

		[Register ("doNotify", "()V", "GetDoNotifyHandler")]
		public virtual void DoNotify ()
		{
			_members.InstanceMethods.InvokeVirtualVoidMethod ("doNotify.()V", this, null);
		}

		static Delegate GetEvent_Ljava_lang_Object_Handler ()
		{
			if (cb_event_Ljava_lang_Object_ == null)
				cb_event_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_Z (n_Event_Ljava_lang_Object_));
			return cb_event_Ljava_lang_Object_;
		}

		// Returns the C# result straight back to Java as the jboolean.
		static bool n_Event_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = Java.Lang.Object.GetObject<MStorageEvent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = Java.Lang.Object.GetObject<Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.Event (p0);
		}

		[Register ("event", "(Ljava/lang/Object;)Z", "GetEvent_Ljava_lang_Object_Handler")]
		public virtual unsafe bool Event (Java.Lang.Object p0)
		{
			// The finally block still runs after the return, so the local reference is freed
			// whether the call returns or throws.
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			try {
				Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [1];
				__args [0] = new Java.Interop.JniArgumentValue (native_p0);
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("event.(Ljava/lang/Object;)Z", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				GC.KeepAlive (p0);
			}
		}

		static Delegate GetLockHandler ()
		{
			if (cb_lock == null)
				cb_lock = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_Lock));
			return cb_lock;
		}

		// Routes a Java lock() call to the C# Lock, which subclasses may override.
		static void n_Lock (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<MStorageEvent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Lock ();
		}

		[Register ("lock", "()V", "GetLockHandler")]
		public virtual void Lock ()
		{
			// Calls lock() on the Java object, or on its Java base implementation when invoked
			// from an override.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("lock.()V", this, null);
		}

		static Delegate GetProcessEvent_Ljava_lang_Object_Ljava_lang_Object_Handler ()
		{
			if (cb_processEvent_Ljava_lang_Object_Ljava_lang_Object_ == null)
				cb_processEvent_Ljava_lang_Object_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLL_V (n_ProcessEvent_Ljava_lang_Object_Ljava_lang_Object_));
			return cb_processEvent_Ljava_lang_Object_Ljava_lang_Object_;
		}

		// Java callers reach a C# subclass's ProcessEvent through this method; null handles become
		// null arguments.
		static void n_ProcessEvent_Ljava_lang_Object_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = Java.Lang.Object.GetObject<MStorageEvent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = Java.Lang.Object.GetObject<Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			var p1 = Java.Lang.Object.GetObject<Java.Lang.Object> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.ProcessEvent (p0, p1);
		}

		// Subclasses must implement this. For a Java instance with no C# subclass, the invoker's
		// override forwards the call back to Java.
		[Register ("processEvent", "(Ljava/lang/Object;Ljava/lang/Object;)V", "GetProcessEvent_Ljava_lang_Object_Ljava_lang_Object_Handler")]
		protected abstract void ProcessEvent (Java.Lang.Object p0, Java.Lang.Object p1);

		static Delegate GetRemove_Ljava_lang_Object_Handler ()
		{
			if (cb_remove_Ljava_lang_Object_ == null)
				cb_remove_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_Remove_Ljava_lang_Object_));
			return cb_remove_Ljava_lang_Object_;
		}

		// Java-to-C# path for remove.
		static void n_Remove_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = Java.Lang.Object.GetObject<MStorageEvent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = Java.Lang.Object.GetObject<Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Remove (p0);
		}

		[Register ("remove", "(Ljava/lang/Object;)V", "GetRemove_Ljava_lang_Object_Handler")]
		public virtual unsafe void Remove (Java.Lang.Object p0)
		{
			// Same reference handling as Event: one local reference, deleted in finally.
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			try {
				Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [1];
				__args [0] = new Java.Interop.JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("remove.(Ljava/lang/Object;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				GC.KeepAlive (p0);
			}
		}

		static Delegate GetRemoveAllHandler ()
		{
			if (cb_removeAll == null)
				cb_removeAll = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_RemoveAll));
			return cb_removeAll;
		}

		// Java-to-C# path for removeAll; no arguments to convert.
		static void n_RemoveAll (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<MStorageEvent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RemoveAll ();
		}

		[Register ("removeAll", "()V", "GetRemoveAllHandler")]
		public virtual void RemoveAll ()
		{
			// Forwards to the Java removeAll with no arguments.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("removeAll.()V", this, null);
		}

		static Delegate GetUnlockHandler ()
		{
			if (cb_unlock == null)
				cb_unlock = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_Unlock));
			return cb_unlock;
		}

		// Java-to-C# path for unlock.
		static void n_Unlock (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<MStorageEvent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Unlock ();
		}

		[Register ("unlock", "()V", "GetUnlockHandler")]
		public virtual void Unlock ()
		{
			// Forwards to the Java unlock with no arguments.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("unlock.()V", this, null);
		}
	}

	[Register ("com/tencent/mm/sdk/storage/MStorageEvent", DoNotGenerateAcw = true)]
	internal class MStorageEventInvoker : MStorageEvent
	{
		/// <summary>
		/// Tied to the invoker type, so ThresholdType matches this object's own type and calls
		/// dispatch virtually on the Java object.
		/// </summary>
		static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/tencent/mm/sdk/storage/MStorageEvent", typeof (MStorageEventInvoker));

		/// <summary>
		/// Only wraps existing Java objects; it never creates one.
		/// </summary>
		public MStorageEventInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		[System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
		[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Never)]
		public override Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
		[System.ComponentModel.EditorBrowsable (System.ComponentModel.EditorBrowsableState.Never)]
		protected override System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		[Register ("processEvent", "(Ljava/lang/Object;Ljava/lang/Object;)V", "GetProcessEvent_Ljava_lang_Object_Ljava_lang_Object_Handler")]
		protected override unsafe void ProcessEvent (Java.Lang.Object p0, Java.Lang.Object p1)
		{
			// Both arguments get their own local references, and both are deleted in finally even
			// if the call throws.
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			IntPtr native_p1 = JNIEnv.ToLocalJniHandle (p1);
			try {
				Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [2];
				__args [0] = new Java.Interop.JniArgumentValue (native_p0);
				__args [1] = new Java.Interop.JniArgumentValue (native_p1);
				// Uses an abstract-method call because Java has no base implementation to call
				// non-virtually; the Java object's own processEvent always runs.
				_members.InstanceMethods.InvokeAbstractVoidMethod ("processEvent.(Ljava/lang/Object;Ljava/lang/Object;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
			}
		}
	}
}
