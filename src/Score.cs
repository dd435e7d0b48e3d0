/*
 * Tracks the score and a chain bonus. A hit adds 5 plus the chain and then grows the chain by one,
 * and an exact hit grows it by three first (9 points from a chain of 0). A miss zeroes the chain
 * and subtracts one.
 */
namespace RHYTHM {
    public static class Score {
        const int scorePerBeat = 5;
        static int score;
        static int currentChain = 0;

        public static int CurrentScore {
            get { return score; }
            set { score = value; }
        }

        public static void ScoredOnBeat() {
            score += scorePerBeat + currentChain;
            currentChain++;
        }

        public static void ScoredRightOnBeat() {
            currentChain += 3;
            score += scorePerBeat + currentChain;
        }

        public static void ScoreMissedBeat() {
            currentChain = 0;
            score--;
        }
    }
}
