/*
 * Converts metadata tokens into runtime type and field handles, looked up in the first module of
 * this class's own assembly.
 */
using System;

namespace MetadataSupport {
	internal class TokenResolver {
		internal static RuntimeTypeHandle ResolveTypeHandle(int token) => OwnModule.GetRuntimeTypeHandleFromMetadataToken(token);
		internal static RuntimeFieldHandle ResolveFieldHandle(int token) => OwnModule.GetRuntimeFieldHandleFromMetadataToken(token);

		public TokenResolver() {
		}

		/// <summary>
		/// Both resolvers read tokens against this module's metadata tables.
		/// </summary>
		internal static ModuleHandle OwnModule = typeof(TokenResolver).Assembly.GetModules()[0].ModuleHandle;
	}
}
