/*
 * Runs the typing game by feeding queued lines to the player one at a time and judging each typed
 * character for both correctness and beat timing. Keys reach TakeInput, which routes them through
 * a DoOncePerBeat_Er so that only the first key in each beat window is judged. Do scores a hit,
 * while the Miss action charges a missed beat. When the current line is used up, the next one is
 * shown with a melody and countdown, and once the queue is empty the game stops.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace RHYTHM {
    public static class InputChecker {
        const string targetString1 = "tickle the fizz";
        const string targetString2 = "The Fizz has been tickled";
        const string targetString3 = "She asks, \"Why?\"";
        const string targetString4 = "\"Why hath thou tickled me?\"";
        const string targetString5 = "Suddenly, here come a bunch of other letters!";
        const string targetString6 = "qoxn riwposw pvcnwotu fhdsla";
        const string targetString7 = ".delkxit neeb ton sah zziF ehT .kcab ti ekat uoY";

        public const ConsoleColor ColorRightOnBeat = ConsoleColor.DarkCyan;
        public const ConsoleColor ColorOnBeat      = ConsoleColor.Blue;
        public const ConsoleColor ColorOnMiss      = ConsoleColor.DarkRed;

        static Queue<string> targetStrings = new Queue<string>();
        static string currentTargetString = string.Empty;
        public static char currentInputChar = '~';

        /// <summary>
        /// A key scores only if it is inside the beat window and equal to the first remaining
        /// target character, which is then removed. Otherwise the character stays, so the player
        /// must type it again.
        /// </summary>
        static DoOncePerBeat_Er.ThingToDo Do = () => {
            if (BeatTracker.IsOnBeat() && currentInputChar == currentTargetString.First()) {
                currentTargetString = currentTargetString.Remove(0, 1);
                if (BeatTracker.IsRightOnBeat()) {
                    Console.BackgroundColor = InputChecker.ColorRightOnBeat;
                    Score.ScoredRightOnBeat();
                }
                else {
                    Console.BackgroundColor = InputChecker.ColorOnBeat;
                    Score.ScoredOnBeat();
                }
                Console.Write(currentInputChar);
            }
            else {
                Console.BackgroundColor = InputChecker.ColorOnMiss;
                Console.Write(currentInputChar);

                // Calls the Miss field below, not DoOncePerBeat_Er.Miss, so a wrong key costs a
                // point and breaks the chain.
                InputChecker.Miss();
            }
            Console.BackgroundColor = ConsoleColor.Black;
        };

        static DoOncePerBeat_Er.ThingToDo Miss = () => {
            Console.BackgroundColor = InputChecker.ColorOnMiss;
            Console.Write('-');
            Score.ScoreMissedBeat();
        };

        /// <summary>
        /// Static fields initialize in textual order, so Do and Miss must stay above this line or
        /// the constructor would receive null delegates.
        /// </summary>
        static DoOncePerBeat_Er doOncePerBeat_Er = new DoOncePerBeat_Er(Do, Miss);

        public static void TakeInput(char input) {
            currentInputChar = input;
            doOncePerBeat_Er.DoIfOnBeat();

            // A line that has only whitespace left also counts as finished.
            if (string.IsNullOrWhiteSpace(currentTargetString)) {
                Console.WriteLine("\n");
                InputChecker.DisplayNextStringAndGiveTimeToRead();
            }
        }

        public static void Reset() {
            targetStrings.Clear();
            targetStrings.Enqueue(targetString1);
            targetStrings.Enqueue(targetString2);
            targetStrings.Enqueue(targetString3);
            targetStrings.Enqueue(targetString4);
            targetStrings.Enqueue(targetString5);
            targetStrings.Enqueue(targetString6);

            // Registering here lets BeatTracker charge a miss when a window closes with no key
            // pressed.
            BeatTracker.AddThingToDoOncePerBeat(doOncePerBeat_Er);
        }

        public static void DisplayNextStringAndGiveTimeToRead() {
            Console.WriteLine("Current score: " + Score.CurrentScore);
            Console.WriteLine("Your next line of text is...");

            Beeper.Beep(349); // F4
            Beeper.Beep(440); // A4
            Beeper.Beep(349); // F4
            Beeper.Beep(311); // Eb4

            if (targetStrings.Count == 0) {
                Console.WriteLine("None! You've finished! Your score is: " + Score.CurrentScore.ToString());
                Console.WriteLine("\nGame over!");
                while (true) ;
            }
            else {
                currentTargetString = targetStrings.Dequeue();
            }

            Console.WriteLine(currentTargetString);

            Beeper.Beep(293); // D4
            Beeper.Beep(233); // Bb3
            Beeper.Beep(261); // C4
            Beeper.Beep(329); // E4
            Beeper.Beep(349); // F4
            Beeper.Beep(311); // Eb4
            Beeper.Beep(293); // D4
            Beeper.Beep(277); // C4#

            Beeper.GiveCountdown();
        }
    }
}
