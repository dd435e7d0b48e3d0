/*
 * Declares a contract for anything with a parameterless Update method.
 */
namespace RHYTHM {
    interface IUpdatableOnBeat {
        void Update();
    }
}
