/*
 * Plays tones and a printed countdown. Each 499 ms beep takes just under one beat, so consecutive
 * beeps stay close to the grid.
 */
using System;

namespace RHYTHM {
    public static class Beeper {
        public static void Beep(int frequency) {
            Console.Beep(frequency, 499);
        }

        public static void GiveCountdown() {
            GameTime.Update();
            // Spins until the clock is within 0.05 s of a beat, so the countdown starts on it.
            while (!BeatTracker.IsRightOnBeat()) {
                GameTime.Update();
            }

            Console.Write("3 . ");
            Beep(261); // C4
            Console.Write("2 . ");
            Beep(329); // E4
            Console.Write("1 . ");
            Beep(392); // G4
            Console.WriteLine("Go!");
            Beep(466); // A4# (Bb)
        }
    }
}
