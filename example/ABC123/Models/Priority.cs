// Part of the plain-.NET stand-in for a student's WinUI TodoXaml app.
namespace TodoXaml.Models;

public enum Priority
{
    Low,
    Normal,
    High
}
