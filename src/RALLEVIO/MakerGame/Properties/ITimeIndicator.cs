/*
 * Declares a toggleable timer holding a countdown value that callers can both read and set.
 */
namespace RALLEVIO.MakerGame.Properties
{
    public interface ITimeIndicator
    {
        bool isActive { get; set; }
        float CountdownTimer { get; set; }
    }
}
