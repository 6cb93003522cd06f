// Entry point: starts the game and reads commands from stdin, or from the file given as argument.
using System;
using System.IO;
using System.Text;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Console.OutputEncoding = Encoding.UTF8;
            var session = new Session(Console.Out);
            session.Boot();
            TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
            string line;
            while ((line = input.ReadLine()) != null)
            {
                if (args.Length > 0) Console.WriteLine("> " + line);
                if (!session.Run(line)) return 0;
            }
            session.Run("quit");
            return 0;
        }
    }
}
