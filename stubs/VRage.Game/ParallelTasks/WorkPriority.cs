// Engine stand-in: how soon a scheduled task should run.
namespace ParallelTasks
{
    public enum WorkPriority
    {
        Normal,
        Low,
    }
}
