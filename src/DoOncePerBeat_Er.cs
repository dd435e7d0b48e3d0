/*
 * Wraps a hit action and a miss action so that, between beat-window resets, only the first call to
 * either one runs.
 */
namespace RHYTHM {
    public class DoOncePerBeat_Er {
        public delegate void ThingToDo();

        private ThingToDo thingToDo;
        private ThingToDo thingToDoOnMiss;
        private bool hasDoneThisBeat = false;

        private bool CanDo() {
            return !this.hasDoneThisBeat;
        }

        public DoOncePerBeat_Er(ThingToDo thingToDo, ThingToDo thingToDoOnMiss) {
            this.thingToDo = thingToDo;
            this.thingToDoOnMiss = thingToDoOnMiss;
        }

        /// <summary>
        /// A press outside the window runs the miss action and still sets the flag, so later
        /// presses are ignored until BeatTracker resets it when the next window closes.
        /// </summary>
        public void DoIfOnBeat() {
            if (CanDo()) {
                if (BeatTracker.IsOnBeat()) {
                    this.thingToDo();
                }
                else {
                    this.Miss();
                }
                this.hasDoneThisBeat = true;
            }
        }

        public void Miss() {
            if (CanDo()) {
                this.thingToDoOnMiss();
                this.hasDoneThisBeat = true;
            }
        }

        public void ResetOnBeatEnd() {
            this.hasDoneThisBeat = false;
        }
    }
}
