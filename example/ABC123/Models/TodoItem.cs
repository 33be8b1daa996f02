// Part of the plain-.NET stand-in for a student's WinUI TodoXaml app.
using System;

namespace TodoXaml.Models;

public class TodoItem
{
    public int Id { get; set; }
    public string Title { get; set; } = string.Empty;
    public string Description { get; set; } = string.Empty;
    public DateTimeOffset Deadline { get; set; }
    public bool IsDone { get; set; }
    public Priority Priority { get; set; }
}
