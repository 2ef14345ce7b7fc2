/*
 * Registers Java package-to-type mappings with the type manager; both arrays passed here are
 * empty, and Lookup returns null when no mapping matches.
 */
using System;
using Java.Interop;

namespace Java.Interop {
	internal class __TypeRegistrations {
		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (new string[]{
			}, new Converter<string, Type>[]{
			});
		}

		static Type Lookup (string[] mappings, string javaType)
		{
			var type = TypeManager.LookupTypeMapping (mappings, javaType);
			if (type == null)
				return null;
			return Type.GetType (type);
		}

	}
}
