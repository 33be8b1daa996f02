// Test data: a submission's TodoItem whose Id is neither int? nor int.
namespace TodoXaml.Models;

public class TodoItem
{
    public DateTimeOffset Deadline { get; set; }
    public string Description { get; set; } = string.Empty;
    public long Id { get; set; }
}
