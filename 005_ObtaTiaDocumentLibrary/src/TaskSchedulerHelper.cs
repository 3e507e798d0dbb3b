/*
 * Builds the shared task folder path, ObtaTia\Tasks, under the machine-wide common application
 * data folder; the folder is not created here.
 */
using System;
using System.Windows.Forms;

namespace ObtaTia.DocumentLibrary
{
    public static class TaskSchedulerHelper
    {
        public static string GetFolder()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\ObtaTia\\Tasks";
        }
    }
}
