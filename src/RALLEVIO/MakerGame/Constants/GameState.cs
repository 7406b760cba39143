namespace RALLEVIO.MakerGame.Constants
{
    /// <summary>
    /// Value used to check the state of the current game.
    /// </summary>
    public enum GameState
    {
        /// <summary>
        /// Order gives the underlying integer values; reordering changes them.
        /// </summary>
        Playing,
        OutOfLevel,
        Winning,
        Losing
    }
}
