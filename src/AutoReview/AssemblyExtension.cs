using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace AutoReview
{
    public static class AssemblyExtension
    {
        /// <summary>
        /// Returns every type in the assembly that can be loaded; types whose dependencies cannot be
        /// loaded are skipped. CSChecker calls this once and reuses the result.
        /// </summary>
        public static IEnumerable<Type> GetLoadableTypes(this Assembly? assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.OfType<Type>();
            }
        }
    }
}
