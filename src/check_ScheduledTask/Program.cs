/*
 * Finds the tasks in the root Task Scheduler folder that are in the Running state and reports them
 * as one line on standard output plus an exit code: 0 when none are running, 2 when any are.
 * Matching names are joined with a trailing comma and counted, then the last comma is cut off when
 * the message is built.
 */
using Microsoft.Win32.TaskScheduler;
using System;

namespace check_ScheduledTask
{
    class Program
    {
        private static int Main(string[] args)
        {
            string running_tasks = "";
            string status_message = "UNKNOWN: initialization error";
            int status_code = 3;
            int num_tasks = 0;
            using (TaskService ts = new TaskService())
            {
                TaskDefinition td = ts.NewTask();
                TaskFolder rootFolder = ts.RootFolder;
                // Only tasks directly in the root folder are checked; subfolders are not walked.
                foreach (Task task in rootFolder.Tasks)
                {
                    // If reading a task's state throws, that task is skipped and not counted.
                    try
                    {
                        if (task.State == TaskState.Running)
                        {
                            running_tasks += task.Name + ",";
                            num_tasks++;
                        }
                    }
                    catch
                    {

                    }
                }
            }

            if (running_tasks != "")
            {
                if (num_tasks == 1)
                {
                    // Remove cuts off the last comma, so "Backup," becomes "Backup".
                    status_message = "CRITICAL: " + running_tasks.Remove((running_tasks.Length - 1)) + " is running";
                    status_code = 2;
                }

                // Two or more names, such as "A,B", take the plural "are running".
                if (num_tasks > 1)
                {
                    status_message = "CRITICAL: " + running_tasks.Remove((running_tasks.Length - 1)) + " are running";
                    status_code = 2;
                }
            }
            else
            {
                status_message = "OK: no scheduled tasks are running";
                status_code = 0;
            }

            Console.Write(status_message);
            return status_code;
        }
    }
}
