namespace Manager.Model
{
    /// <summary>
    /// One task in the truck details window's task list.
    /// </summary>
    public class TaskListItem
    {
        public string Executor { get; set; }
        public int Priority { get; set; }
        public int Status { get; set; }
        public string TaskName { get; set; }
        public string Text { get; set; }
    }
}
