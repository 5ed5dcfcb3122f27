/*
 * Starts the community service stand-in (ModioServer) from the command line:
 *   mono ModioServer.exe [port] [--latest-version X] [--update-file PATH]
 * then point the program at it with MODIO_SERVER=http://127.0.0.1:<port>/modio/resources/.
 */
using System;
using System.Globalization;
using System.Threading;

namespace Modio.Stubs
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = 8080;
            double latest = 5.3;
            string update = null;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--latest-version" && i + 1 < args.Length)
                    latest = double.Parse(args[++i], CultureInfo.InvariantCulture);
                else if (args[i] == "--update-file" && i + 1 < args.Length)
                    update = args[++i];
                else
                    port = int.Parse(args[i]);
            }
            ModioServer server = new ModioServer(port) { LatestVersion = latest, UpdateFile = update };
            server.Start();
            Console.WriteLine("Community service stand-in listening. Start the program with:");
            Console.WriteLine("  MODIO_SERVER=" + server.BaseUrl);
            Console.WriteLine("  MODIO_IMAGES=" + server.ImagesUrl);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
