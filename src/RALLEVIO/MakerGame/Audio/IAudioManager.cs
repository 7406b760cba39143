/*
 * Declares audio control: engine pitch from current and maximum RPM, and music per game state.
 */
using RALLEVIO.MakerGame.Constants;

namespace RALLEVIO.MakerGame.Audio
{
    public interface IAudioManager
    {
        void ChangeEnginePitch(float currentRpm, float maximumRpm);
        void ChangeMusic(GameState currentState);
    }
}
