// Stand-in for the Windows Task Scheduler: the root folder is the directory in the environment
// variable TASKS; each file in it is a task named by the file, whose text is its state.
using System;
using System.IO;

namespace Microsoft.Win32.TaskScheduler
{
    public enum TaskState { Unknown, Disabled, Queued, Ready, Running }

    /// <summary>
    /// Empty here, unlike the library's TaskDefinition, which holds triggers, actions and settings.
    /// </summary>
    public class TaskDefinition
    {
    }

    public class Task
    {
        internal string file;

        public string Name
        {
            get { return Path.GetFileName(file); }
        }

        public TaskState State
        {
            get { return Enum.Parse<TaskState>(File.ReadAllText(file)); }
        }
    }

    public class TaskFolder
    {
        public Task[] Tasks
        {
            get
            {
                string[] files = Directory.GetFiles(Environment.GetEnvironmentVariable("TASKS"));
                Array.Sort(files);
                return Array.ConvertAll(files, file => new Task { file = file });
            }
        }
    }

    public class TaskService : IDisposable
    {
        public TaskFolder RootFolder
        {
            get { return new TaskFolder(); }
        }

        public TaskDefinition NewTask()
        {
            return new TaskDefinition();
        }

        public void Dispose()
        {
        }
    }
}
