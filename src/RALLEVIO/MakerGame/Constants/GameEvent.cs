/*
 * String constants naming game events, one per occurrence such as winning, losing, leaving the
 * level, reloading it or reaching a checkpoint.
 */
namespace RALLEVIO.MakerGame.Constants
{
    /// <summary>
    /// Game events dispatched within the game.
    /// </summary>
    public static class GameEvent
    {
        public const string ON_WINNING = "OnWinning";
        public const string ON_OUT_OF_LEVEL = "OnOutOfLevel";
        public const string ON_RELOAD_LEVEL = "OnReloadLevel";
        public const string ON_CHECKPOINT = "OnCheckpoint";
        public const string ON_LOSING = "OnLosing";
    }
}
