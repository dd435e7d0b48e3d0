using System;
using System.IO;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RHYTHM.Tests {
    public class GameTests {
        // The game's state is static: the action is registered once, as Program.Main does, and the
        // queue's six lines are shared, so all the tests together may show at most six lines.
        static readonly StringWriter screen = new StringWriter { NewLine = "\n" };

        static GameTests() {
            Console.SetOut(screen);
            InputChecker.Reset();
        }

        // Sets the frame time to a position within a beat, 0 to 1, as the program's loop does.
        static void At(double positionInBeat) {
            GameTime.gameStartTime = DateTime.Now.AddSeconds(-(10 + positionInBeat) / BeatTracker.BeatsPerSecond);
            GameTime.Update();
        }

        // One pass of the program's loop, with a key when one is given.
        static void Frame(double positionInBeat, char? key = null) {
            At(positionInBeat);
            BeatTracker.UpdateEachFrame();
            if (key.HasValue) {
                InputChecker.TakeInput(key.Value);
            }
        }

        static string TakeScreen() {
            string text = screen.ToString();
            screen.GetStringBuilder().Clear();
            return text;
        }

        // Ends any beat in progress, then clears the chain and the score.
        static void StartFresh() {
            Frame(0.0);
            Frame(0.5);
            Score.ScoreMissedBeat();
            Score.CurrentScore = 0;
            TakeScreen();
        }

        static string ShowNextLine() {
            InputChecker.DisplayNextStringAndGiveTimeToRead();
            return TakeScreen().Split('\n')[2];
        }

        [Fact]
        public void ShowsTheScoreTheLineAndTheCountdown() {
            StartFresh();
            Score.CurrentScore = 12;
            InputChecker.DisplayNextStringAndGiveTimeToRead();
            string[] lines = TakeScreen().Split('\n');
            Assert.Equal("Current score: 12", lines[0]);
            Assert.Equal("Your next line of text is...", lines[1]);
            Assert.NotEmpty(lines[2]);
            Assert.Equal("3 . 2 . 1 . Go!", lines[3]);
        }

        [Fact]
        public void KeysOnTheBeatAreConsumedAndBuildTheChain() {
            StartFresh();
            string line = ShowNextLine();
            // A perfect hit raises the chain to 3 first: 5 + 3.
            Frame(0.02, line[0]);
            Assert.Equal(8, Score.CurrentScore);
            Frame(0.5);
            // Plain hits, after and before the beat, score 5 + chain, then raise it by one.
            Frame(0.3, line[1]);
            Assert.Equal(16, Score.CurrentScore);
            Frame(0.5);
            Frame(0.7, line[2]);
            Assert.Equal(25, Score.CurrentScore);
            Assert.Equal(line.Substring(0, 3), TakeScreen());
        }

        [Fact]
        public void MissesClearTheChainAndCostAPoint() {
            StartFresh();
            string line = ShowNextLine();
            Frame(0.0, line[0]);
            Frame(0.5);
            // A wrong key on the beat; the second key of that beat and the beat's end charge nothing.
            Frame(0.0, '#');
            Frame(0.0, line[1]);
            Frame(0.5);
            Assert.Equal(7, Score.CurrentScore);
            // The chain was cleared, so a plain hit scores 5.
            Frame(0.3, line[1]);
            Assert.Equal(12, Score.CurrentScore);
            Frame(0.5);
            // A beat that ends with no key, then a key off the beat.
            Frame(0.0);
            Frame(0.5);
            Frame(0.5, line[2]);
            Assert.Equal(10, Score.CurrentScore);
            Assert.Equal(line[0] + "#-" + line[1] + "--", TakeScreen());
        }

        [Fact]
        public void FinishingALineShowsTheNext() {
            StartFresh();
            string line = ShowNextLine();
            foreach (char key in line) {
                Frame(0.0, key);
                Frame(0.5);
            }
            Assert.StartsWith(line + "\n\nCurrent score: " + Score.CurrentScore + "\nYour next line of text is...", TakeScreen());
        }

        [Fact]
        public void CountdownWaitsForTheBeatAfterAStaleFrame() {
            // The frame time stays right on the beat while the clock moves on half a beat.
            At(0.0);
            Thread.Sleep(250);
            Beeper.GiveCountdown();
            GameTime.Update();
            Assert.True(BeatTracker.IsRightOnBeat());
            TakeScreen();
        }

        [Theory]
        [InlineData(0.38, true, false)]
        [InlineData(0.42, false, false)]
        [InlineData(0.58, false, false)]
        [InlineData(0.62, true, false)]
        [InlineData(0.08, true, true)]
        [InlineData(0.12, true, false)]
        [InlineData(0.88, true, false)]
        [InlineData(0.92, true, true)]
        public void BeatWindowsSpanEachBeat(double positionInBeat, bool onBeat, bool rightOnBeat) {
            At(positionInBeat);
            Assert.Equal(onBeat, BeatTracker.IsOnBeat());
            Assert.Equal(rightOnBeat, BeatTracker.IsRightOnBeat());
        }
    }
}
