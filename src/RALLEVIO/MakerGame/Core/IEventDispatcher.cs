/*
 * Declares dispatching of a game event identified only by its string name.
 */
namespace RALLEVIO.MakerGame.Core
{
    public interface IEventDispatcher
    {
        void Dispatch(string eventName);
    }
}
