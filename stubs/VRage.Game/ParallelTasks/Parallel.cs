// Engine stand-in: the engine's task scheduler; offline each task runs at once on the calling thread, then its completion.
using System;

namespace ParallelTasks
{
    public static partial class Parallel
    {
        public static void Start(Action<WorkData> action, Action<WorkData> completionCallback, WorkData workData)
        {
            action(workData);
            completionCallback?.Invoke(workData);
        }

        public static void Start(Action action, WorkPriority priority = WorkPriority.Normal) => action();

        public static void StartBackground(Action action, Action completion = null)
        {
            action();
            completion?.Invoke();
        }
    }
}
