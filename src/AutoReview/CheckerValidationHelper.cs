/*
 * Yes-or-no checks used by the checkers on reflected types, properties and text lines. Each method
 * only inspects its input and returns a bool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Reflection;

namespace AutoReview
{
    public static class CheckerValidationHelper
    {
        public static bool CheckIfOnlyOneEnum(IEnumerable<Type> allTypes)
        {
            int enumCount = 0;

            foreach (var type in allTypes)
            {
                if (type.IsEnum)
                {
                    enumCount++;
                }
            }

            return enumCount == 1;
        }

        /// <summary>
        /// Both accessors must exist and both must be public. A property with a private setter
        /// fails.
        /// </summary>
        public static bool CheckIfPropertyHasPublicGetterSetter(PropertyInfo? p)
        {
            return p.GetMethod != null && p.GetMethod.IsPublic && p.SetMethod != null && p.SetMethod.IsPublic;
        }

        public static bool CheckIfPropertyTypesAreSame(Type a, Type b)
        {
            return a == b;
        }

        /// <summary>
        /// Only public properties are searched, and the property type must equal the searched type
        /// exactly. For example, Priority? does not match Priority.
        /// </summary>
        public static bool CheckIfTypeIsContainedAmongOtherTypesProperties(Type searchingForThisType, Type containingOtherTypeAmongItsProperties)
        {
            PropertyInfo[] props = containingOtherTypeAmongItsProperties.GetProperties();

            return props.Any(p => p.PropertyType == searchingForThisType);
        }

        /// <summary>
        /// Treats the second argument as a case-insensitive regex and returns true if any line
        /// matches anywhere in it. An empty array gives false.
        /// </summary>
        public static bool CheckIfBindingIsCorrectForName(string[] lines, string lookingForLineContainingThis)
        {
            if (lines.Any(l => Regex.IsMatch(l, lookingForLineContainingThis, RegexOptions.IgnoreCase)))
                return true;
            else return false;



        }
    }
}
