using System;
using AutoReview.OutputPrinter;
using System.Reflection;
using System.Collections.Generic;
using System.Linq;

namespace AutoReview.Checkers
{
    public class CSChecker
    {
        private IOutputPrinter outputPrinter;
        private Assembly toDodll;
        /// <summary>
        /// Filled once by GetLoadableTypes in the constructor, so types that fail to load are
        /// already left out of every test.
        /// </summary>
        private IEnumerable<Type> allTypes;

        public CSChecker(IOutputPrinter op, Assembly toDodll)
        {
            outputPrinter = op;
            this.toDodll = toDodll;
            allTypes = toDodll.GetLoadableTypes();
        }


        /// <summary>
        /// Prints one passing and one failing line to show both result styles. With FileOutput, the
        /// failing line alone makes the run go to Error.txt.
        /// </summary>
        public void Test_IOP()
        {
            outputPrinter.PrintOutput("Testing correct", true);
            outputPrinter.PrintOutput("Testing wrong", false);
        }


        public IEnumerable<Type> GetAllTypes()
        {
            return allTypes;
        }

        public void Test_ModelsNamespace()
        {

            if (allTypes == null)
            {
                outputPrinter.PrintOutput("Zero types found.", false);
                return;
            }

            if (!allTypes.Any(t => t.Namespace == "TodoXaml.Models"))
            {
                outputPrinter.PrintOutput("No Models folder exists.", false);
                return;
            }

            outputPrinter.PrintOutput("Models folder seems okay.", true);
        }

        public void Test_Priority()
        {

            // The whole assembly must contain exactly one enum.
            if (!CheckerValidationHelper.CheckIfOnlyOneEnum(allTypes))
            {
                outputPrinter.PrintOutput("There isn't exactly ONE enum type (only Property should be enum).", false);
                return;
            }

            // Once exactly one enum is confirmed, the first enum found is that one, whatever its
            // name.
            Type? priority = CheckerGetters.FindFirstEnumFromTypes(allTypes);
            if (priority is null)
            {
                outputPrinter.PrintOutput("There is no enum found.", false);
                return;
            }

            Array? values = Enum.GetValues(priority);

            if (values is null)
            {
                outputPrinter.PrintOutput("No values exist for any enum.", false);
                return;

            }

            // The enum must have three values. For example, Low, Normal and High pass, while
            // adding Urgent fails.
            if (values.Length != 3)
            {
                outputPrinter.PrintOutput("No enum with exactly 3 possible values exist.", false);
                return;
            }

            outputPrinter.PrintOutput("Priority enum seems okay.", true);



        }

        public void Test_TodoItem()
        {
            Type? todoItem = CheckerGetters.FindTypeFromFullName(allTypes, "TodoXaml.Models.TodoItem");

            if (todoItem is null)
            {
                outputPrinter.PrintOutput("No TodoItem type exists.", false);
                return;
            }


            // Names and expected types are paired by index, so both arrays must keep the same
            // length and order. Index 2 ("Id") gets special handling below.
            string[] neededPropertyNames = { "Deadline", "Description", "Id", "IsDone", "Title" };
            Type[] expectedPropertyTypes = {
                typeof(DateTimeOffset),
                typeof(string),
                typeof(int?),
                typeof(bool),
                typeof(string)
            };


            for (int i = 0; i < neededPropertyNames.Length; i++)
            {
                string propName = neededPropertyNames[i];
                Type expectedType = expectedPropertyTypes[i];

                // GetProperty matches the name case-sensitively and only among public properties.
                PropertyInfo? prop = todoItem.GetProperty(propName);

                if (prop is null)
                {
                    outputPrinter.PrintOutput(propName + " property is nowhere to be found.", false);
                    return;
                }

                if (!CheckerValidationHelper.CheckIfPropertyHasPublicGetterSetter(prop))
                {
                    outputPrinter.PrintOutput(propName + " property does not have a public getter and setter.", false);
                    return;
                }

                if (!CheckerValidationHelper.CheckIfPropertyTypesAreSame(prop.PropertyType, expectedType))
                {
                    // Only Id, at index 2, has a second accepted type. For example, an Id declared
                    // as int fails the int? comparison, then passes the int check, and the loop
                    // goes on to IsDone.
                    if (i != 2)
                    {
                        outputPrinter.PrintOutput($"{propName} property type is incorrect. Expected: {expectedType.Name}, Found: {prop.PropertyType.Name}", false);
                        return;
                    }
                    else
                    {
                        if (!CheckerValidationHelper.CheckIfPropertyTypesAreSame(prop.PropertyType, typeof(int)))
                        {
                            outputPrinter.PrintOutput($"{propName} property type is incorrect. Expected: {expectedType.Name} or {typeof(int)}, Found: {prop.PropertyType.Name}", false);
                            return;
                        }
                    }


                }

            }

            // Looks up Priority by full name, separately from Test_Priority, which accepts any
            // single enum.
            Type? priority = CheckerGetters.FindTypeFromFullName(allTypes, "TodoXaml.Models.Priority");
            if (priority is null)
            {
                outputPrinter.PrintOutput("No priority type found.", false);
                return;
            }

            if (!CheckerValidationHelper.CheckIfTypeIsContainedAmongOtherTypesProperties(priority, todoItem))
            {
                outputPrinter.PrintOutput(priority.Name + " enum must be a property in TodoItem.", false);
                return;
            }

            outputPrinter.PrintOutput("TodoItem seems to be working just fine.", true);

        }
        /// <summary>
        /// Finds MainPage by full name, asks the helper for an ObservableCollection&lt;&gt;
        /// property on it, and then checks the element type of that property.
        /// </summary>
        public void Test_ObservableCollection()
        {
            Type? mainPage = allTypes.Where(t => t.FullName == "TodoXaml.Views.MainPage").FirstOrDefault();

            if (mainPage is null)
            {
                outputPrinter.PrintOutput("No MainPage type exists.", false);
                return;
            }

            PropertyInfo? obsCol = AutoReview.CheckerHelpers.ContainedTypeTypenameGetters.GetTypeIsContainedAmongOtherTypesPropertiesGeneric(typeof(System.Collections.ObjectModel.ObservableCollection<>), mainPage);

            if (obsCol is null)
            {
                outputPrinter.PrintOutput("No ObservableCollection<> type exists in " + mainPage.Name + ".", false);
                return;
            }

            if (obsCol.PropertyType.GetGenericArguments()[0].Name != "TodoItem")
            {
                outputPrinter.PrintOutput("No observable collection with TodoItem types exists in " + mainPage.Name + ".", false);
                return;

            }

            outputPrinter.PrintOutput("ObservableCollection is seemingly implemented.", true);
        }

        public void Test_INotifyPropertyChanged()
        {
            Type? mainPage = allTypes.Where(t => t.FullName == "TodoXaml.Views.MainPage").FirstOrDefault();
            Type? todoItem = allTypes.Where(t => t.FullName == "TodoXaml.Models.TodoItem").FirstOrDefault();


            if (mainPage is null)
            {
                outputPrinter.PrintOutput("No MainPage type exists.", false);
                return;
            }

            if (todoItem is null)
            {
                outputPrinter.PrintOutput("No TodoItem type exists.", false);
                return;
            }


            Type? interfaceInMain = mainPage.GetInterface("INotifyPropertyChanged");
            Type? interfaceInTodoItem = todoItem.GetInterface("INotifyPropertyChanged");

            if (interfaceInMain is null && interfaceInTodoItem is null)
            {
                outputPrinter.PrintOutput("Neither MainPage or TodoItem implements INotifyPropertyChanged interface.", false);
                return;
            }

            outputPrinter.PrintOutput("INotifyPropertyChanged is seemingly implemented.", true);

        }

        public void Test_EditedTodo()
        {
            Type? mainPage = allTypes.Where(t => t.FullName == "TodoXaml.Views.MainPage").FirstOrDefault();

            if (mainPage is null)
            {
                outputPrinter.PrintOutput("No MainPage type exists.", false);
                return;
            }

            var candidates = mainPage.GetProperties()
                .Where(p => p.PropertyType.Name == "TodoItem");

            if (candidates is null || candidates.Count() == 0)
            {
                outputPrinter.PrintOutput("No TodoItem type property found, but there must be one.", false);
                return;
            }

            if (candidates.Count() > 1)
            {
                outputPrinter.PrintOutput("Too many TodoItem type properties found. There must be only one.", false);
                return;
            }

            PropertyInfo? prop = candidates.FirstOrDefault();

            // Same rule as CheckIfPropertyHasPublicGetterSetter, applied inline, with an extra
            // null check on prop.
            if (!(prop != null && prop.GetMethod != null && prop.GetMethod.IsPublic && prop.SetMethod != null && prop.SetMethod.IsPublic))
            {
                outputPrinter.PrintOutput("EditedTodo property must have a getter + setter and both must be public.", false);
                return;
            }


            outputPrinter.PrintOutput("EditedTodo property is seemingly implemented.", true);
        }

        public void Test_PrioritiesProperty()
        {
            Type? mainPage = allTypes.Where(t => t.FullName == "TodoXaml.Views.MainPage").FirstOrDefault();

            if (mainPage is null)
            {
                outputPrinter.PrintOutput("No MainPage type exists.", false);
                return;
            }

            Type? priority = CheckerGetters.FindTypeFromFullName(allTypes, "TodoXaml.Models.Priority");

            if (priority is null)
            {
                outputPrinter.PrintOutput("No priority enum found.", false);
                return;
            }

            // Must be exactly List<T> of the Priority enum, not another collection type.
            PropertyInfo? enumList = mainPage.GetProperties().Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(List<>) && p.PropertyType.GetGenericArguments()[0] == priority).FirstOrDefault();

            if (enumList is null)
            {
                outputPrinter.PrintOutput("No List<Priority> property found.", false);
                return;
            }



            // Requires a public getter and no setter at all. For example, a get-only auto-property
            // passes, while any setter, even a private one, fails.
            if (!(enumList.GetMethod != null && enumList.GetMethod.IsPublic && (enumList.SetMethod == null)))
            {
                outputPrinter.PrintOutput("List<Priority> property must have a public getter and no setter.", false);
                return;
            }

            outputPrinter.PrintOutput("Priority Property is seemingly implemented.", true);



        }

        /// <summary>
        /// Accepts either of two ways to color items. One is a public MainPage method taking a
        /// Priority parameter. The other is any loaded type implementing an interface named
        /// IValueConverter, matched by simple name and not tied to Priority.
        /// </summary>
        public void Test_ColoringTodos()
        {
            Type? mainPage = allTypes.Where(t => t.FullName == "TodoXaml.Views.MainPage").FirstOrDefault();


            if (mainPage is null)
            {
                outputPrinter.PrintOutput("No MainPage type exists.", false);
                return;
            }

            Type? priorityEnum = CheckerGetters.FindTypeFromFullName(allTypes, "TodoXaml.Models.Priority");


            if (priorityEnum is null)
            {
                outputPrinter.PrintOutput("No Enum type exists.", false);
                return;
            }

            // GetMethods returns public methods, including inherited ones. The first method with
            // any Priority parameter is enough.
            MethodInfo? colorFromEnumMain = mainPage.GetMethods().Where(m => m.GetParameters().Any(p => p.ParameterType == priorityEnum)).FirstOrDefault();


            Type? converter = allTypes.Where(
                t => t.GetInterfaces().Any(i => i.Name == "IValueConverter")
            ).FirstOrDefault();

            if (converter is null && colorFromEnumMain is null)
            {
                outputPrinter.PrintOutput("No coloring with either Converter or Binding.", false);
                return;
            }

            outputPrinter.PrintOutput("Coloring is working fine.", true);
        }
    }
}
