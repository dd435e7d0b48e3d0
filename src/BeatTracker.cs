/*
 * Judges key timing against a grid of two beats per second counted from game start. Each frame,
 * UpdateEachFrame spots the moment a beat window closes and calls Miss then ResetOnBeatEnd on
 * every registered DoOncePerBeat_Er, so each one acts at most once per window.
 */
using System.Collections.Generic;

namespace RHYTHM {
    public static class BeatTracker {
        public const int BeatsPerSecond = 2;
        const float BeatTimeToleranceInSeconds = 0.2f;

        private static bool isCurrentlyInBeat = false;
        private static bool wasBeatJustMissed = false;

        /// <summary>
        /// Takes the fractional part of the elapsed beat count and accepts it near either end. The
        /// default 0.2 s becomes 0.4 beat, so at 1.1 s (2.2 beats, fraction 0.2) it is on beat,
        /// while at 1.25 s (fraction 0.5) it is not.
        /// </summary>
        public static bool IsOnBeat(float tolerance = BeatTimeToleranceInSeconds) {
            double beatsSinceGameStart = BeatsPerSecond * GameTime.GetSecondsSinceGameStart();
            double timePositionInBeat = beatsSinceGameStart - (int)beatsSinceGameStart;
            return timePositionInBeat <= (tolerance * BeatsPerSecond)
                || timePositionInBeat >= (1.0f - (tolerance * BeatsPerSecond));
        }
        public static bool IsRightOnBeat() {
            return IsOnBeat(0.05f);
        }

        static List<DoOncePerBeat_Er> thingsToDoOncePerBeat = new List<DoOncePerBeat_Er>();

        public static void UpdateEachFrame() {
            wasBeatJustMissed = false;
            // This is true only on the first frame after the window has closed.
            if (!IsOnBeat(BeatTimeToleranceInSeconds) && isCurrentlyInBeat) {
                isCurrentlyInBeat = false;
                wasBeatJustMissed = true;
                foreach (DoOncePerBeat_Er thingToDo in thingsToDoOncePerBeat) {
                    thingToDo.Miss();
                    thingToDo.ResetOnBeatEnd();
                }
            }
            isCurrentlyInBeat = IsOnBeat(BeatTimeToleranceInSeconds);
        }

        public static bool WasBeatJustMissed {
            get { return wasBeatJustMissed; }
            set { wasBeatJustMissed = value; }
        }

        public static void AddThingToDoOncePerBeat(DoOncePerBeat_Er thingToDo) {
            thingsToDoOncePerBeat.Add(thingToDo);
        }
    }
}
