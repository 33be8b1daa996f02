// Part of the plain-.NET stand-in for a student's WinUI TodoXaml app: the code-behind of
// MainPage.xaml, without the WinUI Page it would derive from.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using TodoXaml.Models;

namespace TodoXaml.Views;

public class MainPage : INotifyPropertyChanged
{
    private TodoItem? editedTodo;

    public event PropertyChangedEventHandler? PropertyChanged;

    public ObservableCollection<TodoItem> Todos { get; } = new();

    public List<Priority> Priorities { get; } = new() { Priority.Low, Priority.Normal, Priority.High };

    public TodoItem? EditedTodo
    {
        get => editedTodo;
        set
        {
            editedTodo = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(EditedTodo)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsEditing)));
        }
    }

    public bool IsEditing => EditedTodo != null;

    public static string GetForeground(Priority priority) => priority == Priority.High ? "Red" : "Black";
}
