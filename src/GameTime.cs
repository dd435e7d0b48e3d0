/*
 * Holds one clock snapshot per frame, so every timing check in a frame sees the same moment,
 * relative to the start time that Main sets.
 */
using System;

namespace RHYTHM {
    public static class GameTime {
        public static DateTime gameStartTime;
        private static DateTime currentFrameTime;

        public static void Update() {
            currentFrameTime = DateTime.Now;
        }

        public static double GetSecondsSinceGameStart() {
            return (currentFrameTime - gameStartTime).TotalSeconds;
        }
    }
}
