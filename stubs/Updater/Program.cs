// Stand-in for the separate Updater.exe program, which can't be had here. Manager writes it out of
// its resources and starts it when it closes. It downloads nothing: given "1" it waits for the
// Manager process to exit and starts Manager.exe again; with no argument it just ends.
using System.Diagnostics;

namespace Updater
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            if (args.Length == 0 || args[0] != "1")
                return;
            foreach (var process in Process.GetProcessesByName("Manager"))
            {
                process.WaitForExit();
            }
            Process.Start("Manager.exe");
        }
    }
}
