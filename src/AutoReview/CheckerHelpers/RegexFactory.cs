/*
 * Builds regex pattern strings that match x:Bind attribute text in XAML. Arguments are inserted
 * without escaping, so callers can pass regex fragments as names.
 */
namespace AutoReview.CheckerHelpers;

public static class RegexFactory
{
    public static String CreateBindingRegexStringFromNameAndXamlPropertyName(String name, String xamlProperty)
    {
        // Doubled braces give literal braces. For example, name Title and xamlProperty Text match
        // Text = "{x:Bind Title}" and also the same with Mode=OneTime.
        return $"{xamlProperty}[ \\t]*=[ \\t]*\"{{\\s*x:Bind\\s*{name}\\s*(,\\s*Mode\\s*=\\s*OneTime\\s*)?}}\"";
    }

    public static String CreateBindingRegexStringFromNameAndXamlPropertyNameExtraInfo(String name, String xamlProperty,
        String extraInfo)
    {
        return $"{xamlProperty}[ \\t]*=[ \\t]*\"{{\\s*x:Bind\\s*{name}\\s*,\\s*{extraInfo}\\s*}}\"";
    }
    
    public static String CreateRegexFromWordsDividedByDot(String startWord, String endWord)
    {
        return $"\\s*{startWord}\\s*\\.\\s*{endWord}\\s*";
    }

    /// <summary>
    /// The brace patterns around x:Null accept zero or more braces, and a trailing Mode=OneTime is
    /// optional.
    /// </summary>
    public static string DeadlineRegex { get; } = "Text\\s*=\\s*\"{\\s*x:Bind\\s*Deadline\\s*\\.\\s*ToString\\s*\\(\\s*'yyyy\\s*\\.\\s*MM\\s*\\.\\s*dd'\\s*,\\s*{*\\s*x:Null\\s*}*\\s*\\)\\s*(,\\s*Mode\\s*=\\s*OneTime\\s*)?}\"";
}
