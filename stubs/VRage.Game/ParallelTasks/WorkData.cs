// Engine stand-in: the data a scheduled task works on.
namespace ParallelTasks
{
    public partial class WorkData
    {
        public WorkPriority Priority { get; set; } = WorkPriority.Normal;
    }
}
