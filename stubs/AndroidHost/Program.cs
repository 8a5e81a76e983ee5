// Stand-in for the phone: runs the app and takes one command a line from standard input, or from the file
// named on the command line, printing the screen after each (see Device for the commands).
using System;
using System.IO;

namespace AndroidHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
            var device = new Device();
            Console.WriteLine(device.Launch());
            string line;
            while ((line = input.ReadLine()) != null)
            {
                if (line.Trim() == "quit")
                {
                    break;
                }
                if (line.Trim().Length == 0)
                {
                    continue;
                }
                Console.WriteLine("> " + line);
                Console.WriteLine(device.Run(line));
            }
            return 0;
        }
    }
}
