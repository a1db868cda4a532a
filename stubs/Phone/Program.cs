// The phone's console: starts the app, then reads one command a line from standard input and
// prints the screen after each. "quit" or the end of input ends it.
//   dotnet run --project stubs/Phone
using System;

namespace PhoneHost
{
    static class Program
    {
        static int Main(string[] args)
        {
            using (var phone = new Phone(Console.Out))
            {
                phone.Start();
                string line;
                while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
                    phone.Run(line);
            }
            return 0;
        }
    }
}
