/*
 * Exposes a Java class's constants and static methods to .NET by forwarding each call through JNI.
 * One static JniPeerMembers instance, keyed by the Java class name, resolves the Java type and
 * caches method lookups. Each wrapper packs its arguments into a stack-allocated JniArgumentValue
 * array and invokes the Java static method by a name-plus-signature string. It then converts the
 * result, a bool, an int or a Java string, back to a managed value. Methods that take a Context
 * pass its JNI handle, or a null reference for a null Context, and keep the Context reachable
 * until the call returns.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Tencent.MM.Sdk.Platformtools
{
	/// <summary>
	/// Binds this managed class to the named Java class. DoNotGenerateAcw=true means the Java class
	/// already exists, so no Java wrapper class is produced for this type.
	/// </summary>
	[global::Android.Runtime.Register ("com/tencent/mm/sdk/platformtools/NetStatusUtil", DoNotGenerateAcw=true)]
	public class NetStatusUtil : global::Java.Lang.Object {
		/// <summary>
		/// Each Register name is the Java field this constant mirrors. Being C# consts, the values
		/// are copied into calling assemblies at compile time, so changing one requires rebuilding
		/// its callers.
		/// </summary>
		[Register ("CMNET")]
		public const int Cmnet = 6;
		[Register ("CMWAP")]
		public const int Cmwap = 5;
		[Register ("CTNET")]
		public const int Ctnet = 8;
		[Register ("CTWAP")]
		public const int Ctwap = 7;
		/// <summary>
		/// Lte is 10, the largest value among the network-type constants.
		/// </summary>
		[Register ("LTE")]
		public const int Lte = 10;
		[Register ("MOBILE")]
		public const int Mobile = 9;
		[Register ("NET_3G")]
		public const int Net3g = 4;
		/// <summary>
		/// NonNetwork is the only negative constant. Together with Wifi at 0 and Uninet through Lte
		/// at 1 to 10, the network-type codes form a gap-free range from -1 to 10.
		/// </summary>
		[Register ("NON_NETWORK")]
		public const int NonNetwork = -1;
		/// <summary>
		/// NoSimOperator, PolicyNone, TbackgroundNotLimited and Wifi all equal 0. A bare 0
		/// therefore cannot say which of these it means without knowing which call produced it.
		/// </summary>
		[Register ("NO_SIM_OPERATOR")]
		public const int NoSimOperator = 0;
		/// <summary>
		/// PolicyNone (0) and PolicyRejectMeteredBackground (1) form a two-value group.
		/// </summary>
		[Register ("POLICY_NONE")]
		public const int PolicyNone = 0;
		[Register ("POLICY_REJECT_METERED_BACKGROUND")]
		public const int PolicyRejectMeteredBackground = 1;
		/// <summary>
		/// The four Tbackground constants cover 0 to 3 with no gaps, though they are declared out
		/// of numeric order: NotLimited 0, ProcessLimited 1, DataLimited 2, WifiLimited 3.
		/// </summary>
		[Register ("TBACKGROUND_DATA_LIMITED")]
		public const int TbackgroundDataLimited = 2;
		[Register ("TBACKGROUND_NOT_LIMITED")]
		public const int TbackgroundNotLimited = 0;
		[Register ("TBACKGROUND_PROCESS_LIMITED")]
		public const int TbackgroundProcessLimited = 1;
		[Register ("TBACKGROUND_WIFI_LIMITED")]
		public const int TbackgroundWifiLimited = 3;
		[Register ("UNINET")]
		public const int Uninet = 1;
		[Register ("UNIWAP")]
		public const int Uniwap = 2;
		[Register ("WAP_3G")]
		public const int Wap3g = 3;
		[Register ("WIFI")]
		public const int Wifi = 0;

		/// <summary>
		/// Gives internal code the JNI class handle for the bound Java class, which is the same
		/// handle ThresholdClass returns. The `new` modifier hides the base member of the same
		/// name.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				// The handle belongs to the shared _members instance and lives as long as it does,
				// so callers must not delete or release it.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CQ1004:MarkTypesWithJavaPeerAttribute.", Justification = "Not overriding Dispose().")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Returns the single static instance, so base-class machinery uses this class's cached
			// Java type and method lookups rather than those of Java.Lang.Object.
			get { return _members; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CQ1004:MarkTypesWithJavaPeerAttribute.", Justification = "Not overriding Dispose().")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Reports the bound Java class handle to the Java.Lang.Object base, taken from the
			// same cached peer type as class_ref.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CQ1004:MarkTypesWithJavaPeerAttribute.", Justification = "Not overriding Dispose().")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// Reports the managed type registered with _members, which is typeof(NetStatusUtil),
			// to the base-class machinery.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object rather than creating one. transfer tells the base whether
		/// this wrapper takes ownership of javaReference or leaves it with the caller.
		/// </summary>
		protected NetStatusUtil (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Holds the Java type and method lookups that every member here goes through. The class
		/// name string must match the Register attribute on the class, or lookups resolve against
		/// the wrong Java type.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members =             new global::Android.Runtime.XAPeerMembers ("com/tencent/mm/sdk/platformtools/NetStatusUtil", typeof (NetStatusUtil));

		/// <summary>
		/// Registers this constructor as the Java no-argument constructor.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe NetStatusUtil () : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle here means a Java peer was already attached during base
			// construction. Returning early avoids creating a second Java object for the same
			// managed instance.
			if (Handle != IntPtr.Zero)
				return;

			// JNI signature for a constructor with no parameters and a void return.
			const string __id = "()V";
			// Passes the runtime type rather than typeof(NetStatusUtil), so the creation step is
			// resolved for the actual managed type, which may be a subclass.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
			// TransferLocalRef makes this object take over the local reference returned by the
			// creation step. The object then owns its own reference instead of leaving a local one
			// behind.
			SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			// Must come after SetHandle, because completing construction acts on this object's
			// handle. Reversing the two would work on a zero handle.
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.platformtools']/class[@name='NetStatusUtil']/method[@name='checkFromXml' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("checkFromXml", "(I)Z", "")]
		public static unsafe bool CheckFromXml (int p0)
		{
			// One slot for the single int argument. The stack memory exists only for this call,
			// which is all the JNI invocation needs.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// The key "checkFromXml.(I)Z" selects the Java static method taking an int and
			// returning a boolean. The signature part must match the Java declaration exactly, or
			// the lookup fails.
			return _members.StaticMethods.InvokeBooleanMethod ("checkFromXml.(I)Z", __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.platformtools']/class[@name='NetStatusUtil']/method[@name='dumpNetStatus' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("dumpNetStatus", "(Landroid/content/Context;)V", "")]
		public static unsafe void DumpNetStatus (global::Android.Content.Context p0)
		{
			// try/finally makes sure KeepAlive runs even when the Java call throws, since Java
			// exceptions surface here as managed exceptions.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null Context becomes a null Java reference (IntPtr.Zero), not a managed
				// exception. Whatever follows from a null argument is decided on the Java side.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.StaticMethods.InvokeVoidMethod ("dumpNetStatus.(Landroid/content/Context;)V", __args);
			} finally {
				// Keeps p0 reachable until the JNI call has finished. Otherwise it could be
				// collected after its Handle was read, invalidating the reference passed to Java.
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.platformtools']/class[@name='NetStatusUtil']/method[@name='getBackgroundLimitType' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("getBackgroundLimitType", "(Landroid/content/Context;)I", "")]
		public static unsafe int GetBackgroundLimitType (global::Android.Content.Context p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The Java int is returned unchanged, with no mapping to the constants declared
				// above.
				return _members.StaticMethods.InvokeInt32Method ("getBackgroundLimitType.(Landroid/content/Context;)I", __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.platformtools']/class[@name='NetStatusUtil']/method[@name='getISPCode' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("getISPCode", "(Landroid/content/Context;)I", "")]
		public static unsafe int GetISPCode (global::Android.Content.Context p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Returns the Java int as is. Interpreting the code is left to the caller.
				return _members.StaticMethods.InvokeInt32Method ("getISPCode.(Landroid/content/Context;)I", __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.platformtools']/class[@name='NetStatusUtil']/method[@name='getISPName' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("getISPName", "(Landroid/content/Context;)Ljava/lang/String;", "")]
		public static unsafe string GetISPName (global::Android.Content.Context p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The returned JNI reference points to a java.lang.String and is a local reference
				// that must be released.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getISPName.(Landroid/content/Context;)Ljava/lang/String;", __args);
				// Converts the Java string to a managed string and, through TransferLocalRef,
				// releases the local reference. A null Java result becomes a null managed string.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.platformtools']/class[@name='NetStatusUtil']/method[@name='getNetType' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("getNetType", "(Landroid/content/Context;)I", "")]
		public static unsafe int GetNetType (global::Android.Content.Context p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Same pattern as the other Context methods: handle in, raw Java int out, with no
				// conversion.
				return _members.StaticMethods.InvokeInt32Method ("getNetType.(Landroid/content/Context;)I", __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.platformtools']/class[@name='NetStatusUtil']/method[@name='getNetTypeString' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("getNetTypeString", "(Landroid/content/Context;)Ljava/lang/String;", "")]
		public static unsafe string GetNetTypeString (global::Android.Content.Context p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Same string-return path as GetISPName: the local reference is converted and
				// released in one step.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getNetTypeString.(Landroid/content/Context;)Ljava/lang/String;", __args);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.platformtools']/class[@name='NetStatusUtil']/method[@name='getWifiSleeepPolicy' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("getWifiSleeepPolicy", "(Landroid/content/Context;)I", "")]
		public static unsafe int GetWifiSleeepPolicy (global::Android.Content.Context p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Passes the method name exactly as written, since the lookup key must match the
				// Java method name character for character.
				return _members.StaticMethods.InvokeInt32Method ("getWifiSleeepPolicy.(Landroid/content/Context;)I", __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.platformtools']/class[@name='NetStatusUtil']/method[@name='guessNetSpeed' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("guessNetSpeed", "(Landroid/content/Context;)I", "")]
		public static unsafe int GuessNetSpeed (global::Android.Content.Context p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Returns the Java int unchanged. Its unit and range are defined only by the Java
				// method.
				return _members.StaticMethods.InvokeInt32Method ("guessNetSpeed.(Landroid/content/Context;)I", __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.platformtools']/class[@name='NetStatusUtil']/method[@name='is2G' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("is2G", "(Landroid/content/Context;)Z", "")]
		public static unsafe bool Is2G (global::Android.Content.Context p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Uses the Context overload of is2G. The "(Landroid/content/Context;)Z" part of
				// the key is what tells it apart from the int overload below.
				return _members.StaticMethods.InvokeBooleanMethod ("is2G.(Landroid/content/Context;)Z", __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.platformtools']/class[@name='NetStatusUtil']/method[@name='is2G' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("is2G", "(I)Z", "")]
		public static unsafe bool Is2G (int p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// The "(I)Z" signature picks the Java overload of is2G that takes an int. No Context
			// is involved, so no KeepAlive is needed.
			return _members.StaticMethods.InvokeBooleanMethod ("is2G.(I)Z", __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.platformtools']/class[@name='NetStatusUtil']/method[@name='is3G' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("is3G", "(Landroid/content/Context;)Z", "")]
		public static unsafe bool Is3G (global::Android.Content.Context p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Same Context-to-boolean call shape as Is2G, aimed at the Java is3G method.
				return _members.StaticMethods.InvokeBooleanMethod ("is3G.(Landroid/content/Context;)Z", __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.platformtools']/class[@name='NetStatusUtil']/method[@name='is3G' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("is3G", "(I)Z", "")]
		public static unsafe bool Is3G (int p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// Int overload of is3G, selected only by the "(I)Z" signature in the lookup key.
			return _members.StaticMethods.InvokeBooleanMethod ("is3G.(I)Z", __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.platformtools']/class[@name='NetStatusUtil']/method[@name='is4G' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("is4G", "(Landroid/content/Context;)Z", "")]
		public static unsafe bool Is4G (global::Android.Content.Context p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Context overload of is4G, which returns the Java boolean directly.
				return _members.StaticMethods.InvokeBooleanMethod ("is4G.(Landroid/content/Context;)Z", __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.platformtools']/class[@name='NetStatusUtil']/method[@name='is4G' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("is4G", "(I)Z", "")]
		public static unsafe bool Is4G (int p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// Int overload of is4G. The caller supplies the code, and nothing is queried through a
			// Context.
			return _members.StaticMethods.InvokeBooleanMethod ("is4G.(I)Z", __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.platformtools']/class[@name='NetStatusUtil']/method[@name='isConnected' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("isConnected", "(Landroid/content/Context;)Z", "")]
		public static unsafe bool IsConnected (global::Android.Content.Context p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Passes the Context handle and returns the Java boolean as is.
				return _members.StaticMethods.InvokeBooleanMethod ("isConnected.(Landroid/content/Context;)Z", __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.platformtools']/class[@name='NetStatusUtil']/method[@name='isImmediatelyDestroyActivities' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("isImmediatelyDestroyActivities", "(Landroid/content/Context;)Z", "")]
		public static unsafe bool IsImmediatelyDestroyActivities (global::Android.Content.Context p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Same Context-to-boolean call shape. The result comes straight from the Java
				// method.
				return _members.StaticMethods.InvokeBooleanMethod ("isImmediatelyDestroyActivities.(Landroid/content/Context;)Z", __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.platformtools']/class[@name='NetStatusUtil']/method[@name='isLimited' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("isLimited", "(I)Z", "")]
		public static unsafe bool IsLimited (int p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// Takes only an int, so there is no reference to keep alive and no try/finally.
			return _members.StaticMethods.InvokeBooleanMethod ("isLimited.(I)Z", __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.platformtools']/class[@name='NetStatusUtil']/method[@name='isMobile' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("isMobile", "(Landroid/content/Context;)Z", "")]
		public static unsafe bool IsMobile (global::Android.Content.Context p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Context overload of isMobile. The int overload below is a separate Java method
				// chosen by signature.
				return _members.StaticMethods.InvokeBooleanMethod ("isMobile.(Landroid/content/Context;)Z", __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.platformtools']/class[@name='NetStatusUtil']/method[@name='isMobile' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("isMobile", "(I)Z", "")]
		public static unsafe bool IsMobile (int p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// Int overload of isMobile, keyed by "(I)Z".
			return _members.StaticMethods.InvokeBooleanMethod ("isMobile.(I)Z", __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.platformtools']/class[@name='NetStatusUtil']/method[@name='isRestrictBacground' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("isRestrictBacground", "(Landroid/content/Context;)Z", "")]
		public static unsafe bool IsRestrictBacground (global::Android.Content.Context p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The method name in the key is kept exactly as the Java method spells it, since
				// the lookup is by exact name.
				return _members.StaticMethods.InvokeBooleanMethod ("isRestrictBacground.(Landroid/content/Context;)Z", __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.platformtools']/class[@name='NetStatusUtil']/method[@name='isWap' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("isWap", "(Landroid/content/Context;)Z", "")]
		public static unsafe bool IsWap (global::Android.Content.Context p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Context overload of isWap, returning the Java boolean.
				return _members.StaticMethods.InvokeBooleanMethod ("isWap.(Landroid/content/Context;)Z", __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.platformtools']/class[@name='NetStatusUtil']/method[@name='isWap' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("isWap", "(I)Z", "")]
		public static unsafe bool IsWap (int p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// Int overload of isWap. The argument slot carries the caller's int unchanged.
			return _members.StaticMethods.InvokeBooleanMethod ("isWap.(I)Z", __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.platformtools']/class[@name='NetStatusUtil']/method[@name='isWifi' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("isWifi", "(Landroid/content/Context;)Z", "")]
		public static unsafe bool IsWifi (global::Android.Content.Context p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Context overload of isWifi. Its handle comes from the same null-to-zero
				// conversion as the other Context methods.
				return _members.StaticMethods.InvokeBooleanMethod ("isWifi.(Landroid/content/Context;)Z", __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.platformtools']/class[@name='NetStatusUtil']/method[@name='isWifi' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("isWifi", "(I)Z", "")]
		public static unsafe bool IsWifi (int p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// Int overload of isWifi, selected by the "(I)Z" part of the key.
			return _members.StaticMethods.InvokeBooleanMethod ("isWifi.(I)Z", __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.platformtools']/class[@name='NetStatusUtil']/method[@name='runRootCommand' and count(parameter)=0]"
		[global::Android.Runtime.Register ("runRootCommand", "()Z", "")]
		public static unsafe bool RunRootCommand ()
		{
			// The Java method takes no parameters, so null is passed in place of an argument
			// array.
			return _members.StaticMethods.InvokeBooleanMethod ("runRootCommand.()Z", null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.platformtools']/class[@name='NetStatusUtil']/method[@name='startSettingItent' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register ("startSettingItent", "(Landroid/content/Context;I)V", "")]
		public static unsafe void StartSettingItent (global::Android.Content.Context p0, int p1)
		{
			try {
				// The Context reference is built first, and the int goes in the second slot. Slot
				// order must follow the Java signature: Context, then int.
				var __p0 = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = __p0;
				__args [1] = new JniArgumentValue (p1);
				// Invokes the two-argument static void method. No value is returned, but Java
				// exceptions still propagate through the finally.
				_members.StaticMethods.InvokeVoidMethod ("startSettingItent.(Landroid/content/Context;I)V", __args);
			} finally {
				// Only p0 needs KeepAlive, because p1 is a plain int copied into the argument
				// slot.
				global::System.GC.KeepAlive (p0);
			}
		}

	}
}
