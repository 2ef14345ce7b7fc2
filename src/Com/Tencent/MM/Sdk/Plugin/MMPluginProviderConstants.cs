/*
 * Exposes a Java class of plugin-provider constants, and its nested PluginIntent and Resolver
 * classes, to managed code as JNI peer wrappers. Each of the three classes keeps its own static
 * JniPeerMembers table keyed by a JNI class name. Its class-handle properties, constructors and
 * static calls all resolve through that one table. The int and string constants are C# consts, so
 * the compiler inlines them at each use and reading them never reaches Java. Resolver's three
 * static methods turn managed arguments into JNI values, call the Java method by name and
 * signature, and convert the result back.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Tencent.MM.Sdk.Plugin {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.tencent.mm.sdk.plugin']/class[@name='MMPluginProviderConstants']"
	[global::Android.Runtime.Register ("com/tencent/mm/sdk/plugin/MMPluginProviderConstants", DoNotGenerateAcw=true)]
	public partial class MMPluginProviderConstants : global::Java.Lang.Object {

		/// <summary>
		/// Returns the raw JNI class handle held by _members. It is internal, so only code in this
		/// assembly can pass it where a jclass is expected.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the runtime this class's member table, so member lookups made through an instance
		/// resolve against this Java class and not against Java.Lang.Object's.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Gives the JNI class handle of this binding. The runtime compares it, together with
		/// ThresholdType, with an instance's actual type when it chooses how to dispatch virtual
		/// calls.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "CA1821:Remove empty Finalizers", Justification="This is a generated type. Do not remove finalizers.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// The managed type paired with ThresholdClass, read from the same table so the two always
		/// name the same class.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "CA1821:Remove empty Finalizers", Justification="This is a generated type. Do not remove finalizers.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// Wraps an existing Java reference. With transfer TransferLocalRef the wrapper takes over
		/// the local reference; with DoNotTransfer it leaves ownership with the caller.
		/// </summary>
		protected MMPluginProviderConstants (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Binds the JNI class name to this managed type once for the type. Every handle property
		/// and JNI call in this class depends on it, so the string must match the Java class name
		/// exactly or the class cannot be found.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/tencent/mm/sdk/plugin/MMPluginProviderConstants", typeof (MMPluginProviderConstants));

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.mm.sdk.plugin']/class[@name='MMPluginProviderConstants']/field[@name='AUTHORITY']"
		[Register ("AUTHORITY")]
		public const string Authority = (string) "com.tencent.mm.sdk.plugin.provider";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.mm.sdk.plugin']/class[@name='MMPluginProviderConstants']/field[@name='PLUGIN_PACKAGE_PATTERN']"
		[Register ("PLUGIN_PACKAGE_PATTERN")]
		public const string PluginPackagePattern = (string) "com.tencent.mm.plugin";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.mm.sdk.plugin']/class[@name='MMPluginProviderConstants']/field[@name='TYPE_BOOLEAN']"
		[Register ("TYPE_BOOLEAN")]
		public const int TypeBoolean = (int) 4;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.mm.sdk.plugin']/class[@name='MMPluginProviderConstants']/field[@name='TYPE_DOUBLE']"
		[Register ("TYPE_DOUBLE")]
		public const int TypeDouble = (int) 6;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.mm.sdk.plugin']/class[@name='MMPluginProviderConstants']/field[@name='TYPE_FLOAT']"
		[Register ("TYPE_FLOAT")]
		public const int TypeFloat = (int) 5;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.mm.sdk.plugin']/class[@name='MMPluginProviderConstants']/field[@name='TYPE_INT']"
		[Register ("TYPE_INT")]
		public const int TypeInt = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.mm.sdk.plugin']/class[@name='MMPluginProviderConstants']/field[@name='TYPE_LONG']"
		[Register ("TYPE_LONG")]
		public const int TypeLong = (int) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.mm.sdk.plugin']/class[@name='MMPluginProviderConstants']/field[@name='TYPE_STRING']"
		[Register ("TYPE_STRING")]
		public const int TypeString = (int) 3;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.mm.sdk.plugin']/class[@name='MMPluginProviderConstants']/field[@name='TYPE_UNKNOWN']"
		[Register ("TYPE_UNKNOWN")]
		public const int TypeUnknown = (int) 0;

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.tencent.mm.sdk.plugin']/class[@name='MMPluginProviderConstants']/constructor[@name='MMPluginProviderConstants' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe MMPluginProviderConstants () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call is given IntPtr.Zero, so no Java object exists yet. If a handle is
			// already attached at this point, the Java peer already exists, and creating a second
			// instance would leave this wrapper paired with the wrong object.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			JniObjectReference o;
			// Passes the runtime type rather than typeof(MMPluginProviderConstants), so a derived
			// managed class gets an object of its own Java counterpart class.
			o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			// Attaches the new reference to this wrapper before the Java constructor runs. That
			// way, anything reached during construction can already map the Java object back to
			// this managed instance.
			SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
			// Runs the Java no-argument constructor on the object allocated by
			// StartCreateInstance. This finishes the two-step creation the previous lines began.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.tencent.mm.sdk.plugin']/class[@name='MMPluginProviderConstants']/class[@name='PluginIntent']"
		[global::Android.Runtime.Register ("com/tencent/mm/sdk/plugin/MMPluginProviderConstants$PluginIntent", DoNotGenerateAcw=true)]
		public partial class PluginIntent : global::Java.Lang.Object {

			/// <summary>
			/// Same role as the outer class_ref, but it reads PluginIntent's own table, so it
			/// yields the nested class's handle and not the outer one.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Returns PluginIntent's table, so instance lookups use the nested Java class.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Threshold handle for PluginIntent, used in the same dispatch check as the outer
			/// class's.
			/// </summary>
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
				// Managed type registered for PluginIntent in its table.
				get {
					return _members.ManagedPeerType;
				}
			}

			/// <summary>
			/// Activation constructor for wrapping a Java PluginIntent reference; ownership follows
			/// transfer as in the outer class.
			/// </summary>
			protected PluginIntent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// A separate table from the outer class's. The '$' in the name is how JNI writes a
			/// nested class, and dropping it would point at a different class.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/tencent/mm/sdk/plugin/MMPluginProviderConstants$PluginIntent", typeof (PluginIntent));

			// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.mm.sdk.plugin']/class[@name='MMPluginProviderConstants']/class[@name='PluginIntent']/field[@name='ACCESS_TOKEN']"
			[Register ("ACCESS_TOKEN")]
			public const string AccessToken = (string) "com.tencent.mm.sdk.plugin.Intent.ACCESS_TOKEN";

			// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.mm.sdk.plugin']/class[@name='MMPluginProviderConstants']/class[@name='PluginIntent']/field[@name='ACTION_QRCODE_SCANNED']"
			[Register ("ACTION_QRCODE_SCANNED")]
			public const string ActionQrcodeScanned = (string) "com.tencent.mm.sdk.plugin.Intent.ACTION_QRCODE_SCANNED";

			// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.mm.sdk.plugin']/class[@name='MMPluginProviderConstants']/class[@name='PluginIntent']/field[@name='ACTION_REQUEST_TOKEN']"
			[Register ("ACTION_REQUEST_TOKEN")]
			public const string ActionRequestToken = (string) "com.tencent.mm.sdk.plugin.Intent.ACTION_REQUEST_TOKEN";

			// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.mm.sdk.plugin']/class[@name='MMPluginProviderConstants']/class[@name='PluginIntent']/field[@name='ACTION_RESPONSE']"
			[Register ("ACTION_RESPONSE")]
			public const string ActionResponse = (string) "com.tencent.mm.sdk.plugin.Intent.ACTION_RESPONSE";

			// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.mm.sdk.plugin']/class[@name='MMPluginProviderConstants']/class[@name='PluginIntent']/field[@name='APP_PACKAGE_PATTERN']"
			[Register ("APP_PACKAGE_PATTERN")]
			public const string AppPackagePattern = (string) "com.tencent.mm";

			// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.mm.sdk.plugin']/class[@name='MMPluginProviderConstants']/class[@name='PluginIntent']/field[@name='AUTH_KEY']"
			[Register ("AUTH_KEY")]
			public const string AuthKey = (string) "com.tencent.mm.sdk.plugin.Intent.AUTHKEY";

			// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.mm.sdk.plugin']/class[@name='MMPluginProviderConstants']/class[@name='PluginIntent']/field[@name='NAME']"
			[Register ("NAME")]
			public const string Name = (string) "com.tencent.mm.sdk.plugin.Intent.NAME";

			// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.mm.sdk.plugin']/class[@name='MMPluginProviderConstants']/class[@name='PluginIntent']/field[@name='PACKAGE']"
			[Register ("PACKAGE")]
			public const string Package = (string) "com.tencent.mm.sdk.plugin.Intent.PACKAGE";

			// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.mm.sdk.plugin']/class[@name='MMPluginProviderConstants']/class[@name='PluginIntent']/field[@name='PERMISSIONS']"
			[Register ("PERMISSIONS")]
			public const string Permissions = (string) "com.tencent.mm.sdk.plugin.Intent.PERMISSIONS";

			// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.mm.sdk.plugin']/class[@name='MMPluginProviderConstants']/class[@name='PluginIntent']/field[@name='PLUGIN_PACKAGE_PATTERN']"
			[Register ("PLUGIN_PACKAGE_PATTERN")]
			public const string PluginPackagePattern = (string) "com.tencent.mm.plugin";

			// Metadata.xml XPath field reference: path="/api/package[@name='com.tencent.mm.sdk.plugin']/class[@name='MMPluginProviderConstants']/class[@name='PluginIntent']/field[@name='REQUEST_TOKEN']"
			[Register ("REQUEST_TOKEN")]
			public const string RequestToken = (string) "com.tencent.mm.sdk.plugin.Intent.REQUEST_TOKEN";

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.tencent.mm.sdk.plugin']/class[@name='MMPluginProviderConstants']/class[@name='PluginIntent']/constructor[@name='MMPluginProviderConstants.PluginIntent' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public unsafe PluginIntent () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Same guard as the outer constructor: skip creation when a Java peer is already
				// attached.
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
					return;

				JniObjectReference o;
				// Allocates using the runtime type, so derived classes get their own Java
				// counterpart.
				o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				// The wrapper takes over the new local reference before the constructor call
				// below.
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				// Invokes the Java ()V constructor on the allocated object.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.tencent.mm.sdk.plugin']/class[@name='MMPluginProviderConstants']/class[@name='Resolver']"
		[global::Android.Runtime.Register ("com/tencent/mm/sdk/plugin/MMPluginProviderConstants$Resolver", DoNotGenerateAcw=true)]
		public sealed partial class Resolver : global::Java.Lang.Object {

			/// <summary>
			/// Handle of the nested Resolver class from its own table.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Returns Resolver's table, so instance lookups resolve against it.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "CA1821:Remove empty Finalizers", Justification="This is a generated type. Do not remove finalizers.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				// Threshold handle for Resolver. The class is sealed, so no managed subclass can
				// differ from it.
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "CA1821:Remove empty Finalizers", Justification="This is a generated type. Do not remove finalizers.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				// Managed type registered for Resolver.
				get {
					return _members.ManagedPeerType;
				}
			}

			/// <summary>
			/// The only constructor, and it is internal. Outside this assembly, Resolver is used
			/// only through its static methods or through wrappers made from existing Java
			/// references.
			/// </summary>
			internal Resolver (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Resolver's own table; the static methods below look up their Java methods through
			/// it.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/tencent/mm/sdk/plugin/MMPluginProviderConstants$Resolver", typeof (Resolver));

			// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.plugin']/class[@name='MMPluginProviderConstants']/class[@name='Resolver']/method[@name='resolveObj' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
			[Register ("resolveObj", "(ILjava/lang/String;)Ljava/lang/Object;", "")]
			public unsafe static global::Java.Lang.Object ResolveObj (int p0, string p1)
			{
				// Makes a Java string local reference from p1 before the call. The finally block
				// deletes it whether the call returns or throws, so repeated calls do not
				// accumulate local references.
				IntPtr native_p1 = JNIEnv.NewString (p1);
				try {
					// Two argument slots on the stack, in the order of the signature (I, then
					// String).
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					// The int is passed by value.
					__args [0] = new JniArgumentValue (p0);
					__args [1] = new JniArgumentValue (native_p1);
					// The lookup key joins the Java method name and its descriptor. It must match
					// the Java declaration exactly, including the return type Object.
					JniObjectReference __rm = _members.StaticMethods.InvokeObjectMethod ("resolveObj.(ILjava/lang/String;)Ljava/lang/Object;", __args);
					// TransferLocalRef hands the returned local reference to the wrapper, which
					// takes it over; nothing here deletes it.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Frees only the argument string. The result reference is owned by the
					// returned wrapper.
					JNIEnv.DeleteLocalRef (native_p1);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.plugin']/class[@name='MMPluginProviderConstants']/class[@name='Resolver']/method[@name='getType' and count(parameter)=1 and parameter[1][@type='java.lang.Object']]"
			[Register ("getType", "(Ljava/lang/Object;)I", "")]
			public unsafe static int GetType (global::Java.Lang.Object p0)
			{
				// This static overload takes a parameter, so it sits beside the parameterless
				// object.GetType() without replacing it. The two differ by signature alone.
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null p0 is sent as IntPtr.Zero, which Java receives as null.
					__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					// The Java int comes back as-is; there is no conversion or range check on this
					// side.
					var __rm = _members.StaticMethods.InvokeInt32Method ("getType.(Ljava/lang/Object;)I", __args);
					return __rm;
				} finally {
					// Keeps p0's wrapper reachable until the call has returned. Otherwise the
					// collector could finalize it and release its handle while Java is still using
					// the object.
					GC.KeepAlive (p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.tencent.mm.sdk.plugin']/class[@name='MMPluginProviderConstants']/class[@name='Resolver']/method[@name='unresolveObj' and count(parameter)=2 and parameter[1][@type='android.content.ContentValues'] and parameter[2][@type='java.lang.Object']]"
			[Register ("unresolveObj", "(Landroid/content/ContentValues;Ljava/lang/Object;)Z", "")]
			public unsafe static bool UnresolveObj (global::Android.Content.ContentValues p0, global::Java.Lang.Object p1)
			{
				// Both arguments travel as object handles; the Java boolean result is returned
				// directly.
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					// A null ContentValues becomes a Java null, as does a null p1 on the next
					// line.
					__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
					// The descriptor's trailing Z selects a boolean-returning method, which is why
					// InvokeBooleanMethod is used.
					var __rm = _members.StaticMethods.InvokeBooleanMethod ("unresolveObj.(Landroid/content/ContentValues;Ljava/lang/Object;)Z", __args);
					return __rm;
				} finally {
					// Both wrappers stay alive until the Java call finishes, for the same reason
					// as in GetType.
					GC.KeepAlive (p0);
					GC.KeepAlive (p1);
				}
			}

		}

	}
}
