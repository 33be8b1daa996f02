/*
 * Reads a XAML file once and keeps only the lines that contain x:Bind. Each check finds the
 * MainPage type among allTypes, picks property names by reflection, turns them into regex patterns
 * and reports one pass or fail through the output printer. The binding helper only ever sees the
 * filtered lines, so text on other lines is never examined. The checks do not depend on each
 * other.
 */
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using AutoReview.CheckerHelpers;
using AutoReview.OutputPrinter;

namespace AutoReview.Checkers;

/* WHAT THIS MODULE DOES
 *  Implements xaml validation
 *  Build on idea that
 *   - ListView should have at least 4 bindings/assignments with "x:" Prefix: (the Names are not neccessarily the same)
 *     - ItemSource
 *     - Visibility
 *     - Priority
 *    Checks for other bindings with "{x:Bind" string in general
 *    checks and lists what is expected
 *    lists what is actually found
 */


public class XamlChecker
{
    private IOutputPrinter outputPrinter;
    private IEnumerable<Type> allTypes;
    /// <summary>
    /// Set to an empty string when the file gives no content.
    /// </summary>
    private String content;
    private String[] linesWithBindings;

    public XamlChecker(IOutputPrinter op, String path, IEnumerable<Type> allTypes)
    {
        this.allTypes = allTypes;
        outputPrinter = op;
        // For empty content, Split returns one empty line with no x:Bind, so linesWithBindings is
        // empty rather than null.
        content = CheckerGetters.ContentFromFile(path) ?? "";
        linesWithBindings = GetLinesFromContent(content);
    }

    private String[] GetLinesFromContent(String content)
    {
        // On CRLF files each line keeps a trailing \r.
        var lines = content.Split('\n');
      // A plain, case-sensitive substring test.
      var bindingRegex = new Regex("x:Bind");
      return lines.Where(l => bindingRegex.IsMatch(l)).ToArray();
    }

    /// <summary>
    /// Runs the checks in a fixed order, then always reports the number of binding lines as a
    /// success.
    /// </summary>
    public void Test_Bindings()
    {
        Test_ObservableCollectionBinding();
        Test_VisibilityBinding();
        Test_PriorityBinding();
        Test_ListViewTodoItemBindings();
        Test_StackPanelTodoItemBindings();
        outputPrinter.PrintOutput($"Lines found: {linesWithBindings.Count()}", true);
    }

    public void Test_ObservableCollectionBinding()
    {
        // Check for ObservableCollection type binding in xaml
        var contextType = CheckerGetters.FindTypeFromFullName(allTypes, "TodoXaml.Views.MainPage");
        if (contextType is null)
        {
            outputPrinter.PrintOutput("No MainPage type exists.", false);
            return;
        }

        // Takes the first public instance property of any ObservableCollection element type,
        // inherited ones included.
        var property = ContainedTypeTypenameGetters
            .GetTypeIsContainedAmongOtherTypesPropertiesGeneric(typeof(ObservableCollection<>), contextType);

        if (property is null)
        {
            outputPrinter.PrintOutput("No ObservableCollection type Property exists.", false);
            return;
        }

        var bindingNameRegexString = RegexFactory.CreateBindingRegexStringFromNameAndXamlPropertyName(property.Name, "ItemsSource");

        if (!CheckerValidationHelper.CheckIfBindingIsCorrectForName(linesWithBindings, bindingNameRegexString))
            outputPrinter.PrintOutput("No ItemsSource binding with Todos ObservableCollection.", false);
        else
            outputPrinter.PrintOutput("Binding to ObservableCollection is seemingly correct.", true);
    }

    public void Test_VisibilityBinding()
    {
        // Check for visibility type binding in xaml
        var contextType = CheckerGetters.FindTypeFromFullName(allTypes, "TodoXaml.Views.MainPage");
        if (contextType is null)
        {
            outputPrinter.PrintOutput("No MainPage type exists.", false);
            return;
        }
        
        // Looks for a property literally named Visibility, not for a property of type Visibility.
        var name = ContainedTypeTypenameGetters.GetNameOfTypeNameContainedAmongOtherTypesProperties("Visibility", contextType);
        if (name is null)
        {  
            // Falls back to the first declared bool property.
            var nameOfBoolType =
                ContainedTypeTypenameGetters.GetNameOfTypeContainedAmongOtherTypesProperties(typeof(bool),
                    contextType);
            if (nameOfBoolType is null)
            {
                outputPrinter.PrintOutput("No bool or Visibility type property found in Mainpage.cs.", false);
                return;
            }
            name = nameOfBoolType;
        }

        // An explicit Mode=OneWay or Mode=TwoWay is needed, so a binding with no mode or with
        // OneTime fails both patterns. For example, Visibility="{x:Bind IsEditing, Mode=OneWay}"
        // passes.
        var bindingOneWayRegexString =
            RegexFactory.CreateBindingRegexStringFromNameAndXamlPropertyNameExtraInfo(name,"Visibility", "Mode\\s*=\\s*OneWay");
        var bindingTwoWayRegexString =
            RegexFactory.CreateBindingRegexStringFromNameAndXamlPropertyNameExtraInfo(name,"Visibility", "Mode\\s*=\\s*TwoWay");
        if (!CheckerValidationHelper.CheckIfBindingIsCorrectForName(linesWithBindings, bindingOneWayRegexString) &&
            !CheckerValidationHelper.CheckIfBindingIsCorrectForName(linesWithBindings, bindingTwoWayRegexString))
        {
            outputPrinter.PrintOutput(
                "No One- or TwoWay Visibility/bool Property binding in Xaml, but it is needed for the editable Todo.",
                false);
        }
        else
        {
            outputPrinter.PrintOutput("Binding to Visibility of Edited Todo is seemingly correct.", true);
        }
    }

    public void Test_PriorityBinding()
    {
        // Check for priority type binding in xaml
        var contextType = CheckerGetters.FindTypeFromFullName(allTypes, "TodoXaml.Views.MainPage");
        if (contextType is null)
        {
            outputPrinter.PrintOutput("No MainPage type exists.", false);
            return;
        }

        // Search for enum type
        Type? priority = CheckerGetters.FindTypeFromFullName(allTypes, "TodoXaml.Models.Priority");

        if (priority is null)
        {
            outputPrinter.PrintOutput("No priority enum found.", false);
            return;
        }

        // check if mainpage has a list property of the previously found enum type
        var property = contextType.GetProperties()
            .Where(p => p.PropertyType.IsGenericType &&
                        p.PropertyType.GetGenericTypeDefinition() == typeof(List<>) &&
                        p.PropertyType.GetGenericArguments()[0] == priority)
            .FirstOrDefault();

        // Only the exact type List<Priority> is accepted, so a collection or array of Priority
        // fails here.
        if (property is null)
        {
            outputPrinter.PrintOutput("No priority list property in MainPage.", false);
            return;
        }

        // The pattern below is fixed and does not include this name; the property lookup only
        // decides whether the check runs.
        var name = property.Name;
        if (name is null)
        {
            outputPrinter.PrintOutput("No priority enum Name found. Idk how this could occur, but I dont want warnings.", false);
            return;
        }

        // Search for binding with this name
        string bindingRegexString =
            "Foreground\\s*=\\s*\"\\s*{\\s*x:Bind\\s*local\\s*:\\s*MainPage\\s*\\.\\s*GetForeground\\s*\\(*\\s*Priority\\s*\\)*\\s*}\\s*\"";
        // In this pattern, \(* and \)* allow zero or more parentheses, so GetForeground(Priority)
        // and GetForeground Priority both match.
        if (!CheckerValidationHelper.CheckIfBindingIsCorrectForName(linesWithBindings, bindingRegexString))
            outputPrinter.PrintOutput("No priority Binding found in Xaml.", false);
        else
            outputPrinter.PrintOutput("Binding to Priority is seemingly correct.", true);
    }

    public void Test_ListViewTodoItemBindings()
    {
        var bindingTitleRegexString =
            RegexFactory.CreateBindingRegexStringFromNameAndXamlPropertyName(
                "Title", "Text");
        var bindingIsDoneRegexString = RegexFactory.CreateBindingRegexStringFromNameAndXamlPropertyName(
            "IsDone", "Visibility");
        var bindingDescriptionRegexString = RegexFactory.CreateBindingRegexStringFromNameAndXamlPropertyName(
            "Description",
            "Text");
        var bindingDeadlineRegexString = RegexFactory.DeadlineRegex;
        // The three arrays are read in step by index: the entry at each index of names and
        // xamlPropertyNames describes the pattern at the same index.
        String[] regexStrings =
            [bindingTitleRegexString, bindingIsDoneRegexString, bindingDescriptionRegexString, bindingDeadlineRegexString];
        String[] names = ["Title", "IsDone", "Description", "Deadline"];
        String[] xamlPropertyNames = ["Text", "Visibility", "Text", "Text"];

        // The loop runs to regexStrings.Length, so the other two arrays need at least as many
        // entries.
        for (int i = 0; i < regexStrings.Length; i++)
        {
            TodoTester(regexStrings[i], names[i], xamlPropertyNames[i], "ListView");
        }
    }

    public void TodoTester(String regex, String name, String xamlProperty, String context)
    {
        // Only regex, name and xamlProperty are null-checked; context is used as given.
        if (regex is not null && name is not null && xamlProperty is not null)
        {
            if (!CheckerValidationHelper.CheckIfBindingIsCorrectForName(linesWithBindings, regex))
                outputPrinter.PrintOutput(
                    $"No {xamlProperty} binding found to Todo {name} Property when trying to bind in {context}.",
                    false);
            else
                outputPrinter.PrintOutput($"{name} binding is seemingly working when binding in {context}.", true);
        }
        else
        {
            outputPrinter.PrintOutput("Valamit nagyon benéztem.", false);
        }
    }


    public void Test_StackPanelTodoItemBindings()
    {
        // Search for Type
        var contextType = allTypes.Where(t => t.FullName == "TodoXaml.Views.MainPage").FirstOrDefault();
        if (contextType is null)
        {
            outputPrinter.PrintOutput("No MainPage type exists.", false);
            return;
        }

        var property = contextType.GetProperties().Where(p => p.PropertyType.Name == "TodoItem").FirstOrDefault();
        if (property is null)
        {
            outputPrinter.PrintOutput("No TodoItem type property found.", false);
            return;
        }

        var name = property.Name;
        if (name is null)
        {
            outputPrinter.PrintOutput("Itt valami gáz van ha ez tényleg null", false);
            return;
        }

        // The dotted pattern takes the place of the name. For property EditedTodo, this matches
        // Text="{x:Bind EditedTodo.Title, Mode=TwoWay}".
        var bindingTitleNameRegexString =
            RegexFactory.CreateBindingRegexStringFromNameAndXamlPropertyNameExtraInfo(
                RegexFactory.CreateRegexFromWordsDividedByDot(name, "Title"), "Text", "Mode\\s*=\\s*TwoWay");
        var bindingDescriptionRegexString =
            RegexFactory.CreateBindingRegexStringFromNameAndXamlPropertyNameExtraInfo(
                RegexFactory.CreateRegexFromWordsDividedByDot(name, "Description"), "Text", "Mode\\s*=\\s*TwoWay");
        // The deadline is expected on Date and the done flag on IsChecked, both with TwoWay.
        var bindingDeadlineRegexString =
            RegexFactory.CreateBindingRegexStringFromNameAndXamlPropertyNameExtraInfo(
                RegexFactory.CreateRegexFromWordsDividedByDot(name, "Deadline"), "Date", "Mode\\s*=\\s*TwoWay");
        var bindingIsDoneRegexString =
                RegexFactory.CreateBindingRegexStringFromNameAndXamlPropertyNameExtraInfo(
                    RegexFactory.CreateRegexFromWordsDividedByDot(name, "IsDone"), "IsChecked", "Mode\\s*=\\s*TwoWay");
        String[] regexStrings =
            [bindingTitleNameRegexString, bindingDescriptionRegexString, bindingDeadlineRegexString,
                bindingIsDoneRegexString];
        // These labels appear only in messages and read EditedTodo whatever the found property is
        // called.
        String[] names = ["EditedTodo.Title", "EditedTodo.Description", "EditedTodo.Deadline", "EditedTodo.IsDone"];
        String[] xamlPropertyNames = ["Text", "Text", "Date", "IsChecked"];

        for (int i = 0; i < regexStrings.Length; i++)
        {
            TodoTester(regexStrings[i], names[i], xamlPropertyNames[i], "EditedTodo");
        }
    }
}
