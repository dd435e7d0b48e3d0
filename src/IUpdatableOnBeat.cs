namespace RHYTHM {
    /// <summary>
    /// Nothing shown implements or calls this.
    /// </summary>
    interface IUpdatableOnBeat {
        void Update();
    }
}
