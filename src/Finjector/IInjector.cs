/*
 * Declares a single method, Inject, which takes any object and returns nothing.
 */
namespace Finjector
{
    public interface IInjector
    {
        void Inject(object obj);
    }
}
