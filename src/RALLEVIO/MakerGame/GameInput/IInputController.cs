/*
 * Declares an input source with an on/off flag, a direction scale, two axes and a jump check.
 */
namespace RALLEVIO.MakerGame.GameInput
{
    public interface IInputController
    {
        bool isActive { get; set; }
        float ScaleDirection { get; }
        float GetDirectionX();
        float GetDirectionY();
        bool IsJumping();
    }
}
