namespace RALLEVIO.MakerGame.Constants
{
    /// <summary>
    /// Game tags declared within the component tag editor.
    /// </summary>
    public static class GameTag
    {
        /// <summary>
        /// Values must match the tags declared in the editor exactly, including case.
        /// </summary>
        public const string PLAYER = "Player";
        public const string ROAD = "Road";
        public const string TIMER = "Timer";
        public const string FINISH_LINE = "FinishLine";
        public const string CHANNEL_MUSIC = "ChannelMusic";
        public const string CHANNEL_ENGINE = "ChannelEngine";
    }
}
