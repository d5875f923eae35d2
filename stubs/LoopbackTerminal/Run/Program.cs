// Starts the loopback card terminal (stubs/LoopbackTerminal/Terminal.cs) on its own:
//   mono LoopbackTerminal.exe <PaymentTerminal|PosTerminal|Json> <port> [result code]
// and prints each request it answers until Enter is pressed.
using System;
using System.Text;

namespace LoopbackTerminal
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            TerminalFraming framing = (TerminalFraming)Enum.Parse(typeof(TerminalFraming), args[0], true);
            using (Terminal terminal = new Terminal(framing, int.Parse(args[1])))
            {
                if (args.Length > 2)
                    terminal.ResultCode = args[2];
                terminal.RequestReceived += request => Console.WriteLine(Encoding.GetEncoding(28591).GetString(request));
                Console.WriteLine("listening on 127.0.0.1:" + terminal.Port + " (" + framing + "), Enter ends");
                Console.ReadLine();
            }
        }
    }
}
