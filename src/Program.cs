/*
 * Sets the start time, shows the rules and waits for a key. It then runs a busy frame loop that
 * refreshes the clock, checks for closed beat windows and passes each available key to
 * InputChecker.
 */
using System;

namespace RHYTHM {
    class Program {
        static void Main(string[] args) {
            // Every beat phase is measured from this moment, so it must be set before any timing
            // check.
            GameTime.gameStartTime = DateTime.Now;

            // SetBufferSize is only supported on Windows, and the taller buffer keeps earlier
            // lines scrollable.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT) {
                Console.SetBufferSize(Console.BufferWidth, 5000);
            }
            InputChecker.Reset();

            Console.WriteLine("Welcome to Tickle the Fizz!");
            Console.WriteLine("Type the text provided to the rhythm.");

            Console.BackgroundColor = InputChecker.ColorOnBeat;
            Console.Write("Type with good timing to build a chain.");

            Console.BackgroundColor = InputChecker.ColorRightOnBeat;
            Console.Write("\nPerfect timing gives bonus points!");

            Console.BackgroundColor = InputChecker.ColorOnMiss;
            Console.WriteLine("\nMisses dock points.");

            Console.BackgroundColor = ConsoleColor.Black;
            Console.WriteLine(
"(Capitalization, spaces, and punctuation count.)\n\nWhen you're ready, press any key.\n");

            // Waits for the key, then consumes it so it is not judged as the first input.
            do {
            }
            while (!Console.KeyAvailable);
            Console.ReadKey(true);

            InputChecker.DisplayNextStringAndGiveTimeToRead();

            while (true) {
                // The clock must refresh before the beat check so that both use this frame's time.
                GameTime.Update();
                BeatTracker.UpdateEachFrame();
                if (Console.KeyAvailable) {
                    char input = Console.ReadKey(true).KeyChar;
                    InputChecker.TakeInput(input);
                }
            }
        }
    }
}
