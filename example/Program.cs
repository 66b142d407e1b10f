using System;
using System.IO;

namespace Example
{
    public static class Program
    {
        /// <summary>
        /// Starts the game on the start screen and plays the commands of standard input, or of the
        /// file named as the argument. Saved data goes to GAME_PREFS (default playerprefs.txt).
        /// </summary>
        public static void Main(string[] args)
        {
            var host = new Host(Console.Out, Environment.GetEnvironmentVariable("GAME_PREFS") ?? "playerprefs.txt");
            host.Launch();
            Console.Write(Host.Screen());
            using TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
            host.RunAll(input);
        }
    }
}
