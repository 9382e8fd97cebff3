// Stand-in for a fingerprint terminal: Terminal.exe <ip> <dn> <password> <nine counts>, the counts
// in the order users, managers, fingerprints, cards, passwords, SLog, GLog, history SLog,
// history GLog.
using System;
using System.Linq;
using System.Net;
using System.Threading;

namespace Terminal
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 12)
            {
                Console.Error.WriteLine("usage: Terminal.exe <ip> <dn> <password> <nine counts>");
                return 2;
            }
            var server = new TerminalServer(IPAddress.Parse(args[0]), int.Parse(args[1]), args[2],
                args.Skip(3).Select(uint.Parse).ToArray());
            server.Start();
            Console.WriteLine("Terminal " + args[1] + " listening on " + args[0] + ":" + TerminalServer.Port);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
