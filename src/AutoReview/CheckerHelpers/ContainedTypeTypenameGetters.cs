/*
 * Finds public instance properties of a type by reflection. The first method matches properties
 * whose type is built from a given open generic type. The other two return the name of the first
 * directly declared property that matches a given name or an exact type. Every method returns null
 * when nothing matches.
 */
using System.Reflection;

namespace AutoReview.CheckerHelpers;

public static class ContainedTypeTypenameGetters
{
    // Get type among parent's properties
    public static PropertyInfo? GetTypeIsContainedAmongOtherTypesPropertiesGeneric(Type searchingForThisType,
        Type containingOtherTypeAmongItsProperties)
    {
        return containingOtherTypeAmongItsProperties.GetProperties(BindingFlags.Instance | BindingFlags.Public)
            .Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() ==
                searchingForThisType).FirstOrDefault();
    }

    public static String? GetNameOfTypeNameContainedAmongOtherTypesProperties(String searchingForThisTypeName,
        Type containingOtherTypeAmongItsProperties)
    {
        var properties = containingOtherTypeAmongItsProperties.GetProperties(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public );
        // On success this returns the same string it was given, so in effect it only tests whether
        // the name is present.
        var property = properties.Where(p => p.Name == searchingForThisTypeName).FirstOrDefault();
        if (property != null)
            return property.Name;
        return null;
    }

    public static String? GetNameOfTypeContainedAmongOtherTypesProperties(Type searchingForThisType,
        Type containingOtherTypeAmongItsProperties)
    { 
        var properties = containingOtherTypeAmongItsProperties.GetProperties(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public );

        // Exact type equality, so searching for typeof(bool) skips a bool? property.
        var property = properties.Where(p => p.PropertyType == searchingForThisType).FirstOrDefault();
        if (property != null)
            return property.Name;
        return null;
    }
}
