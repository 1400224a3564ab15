using System;

namespace DraneDex.DevicesDataBase.Context.Initializer
{
    /// <summary>
    /// Writes the name of a seeding step to the console when it starts and when it ends.
    /// </summary>
    public class ConsoleLogger : IDisposable
    {
        private readonly string _name;

        public ConsoleLogger(string name)
        {
            _name = name;
            Console.WriteLine(_name);
        }

        public void Dispose()
        {
            Console.WriteLine(_name + " - OK");
        }
    }
}
