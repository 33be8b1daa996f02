using System;
using System.Collections.Generic;
using System.Reflection;

namespace AutoReview
{
    public static class AssemblyExtension
    {
        /// <summary>
        /// Returns every type in the assembly. CSChecker calls this once and reuses the result.
        /// </summary>
        public static IEnumerable<Type> GetLoadableTypes(this Assembly? assembly)
        {
            return assembly.GetTypes();
        }
    }
}
