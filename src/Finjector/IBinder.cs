/*
 * Maps a type or a name to a target type, built with new() or supplied as an instance.
 */
namespace Finjector
{
    public interface IBinder
    {
        void Bind<FromT, ToT>() where ToT : class, new();
        void Bind<FromT, ToT>(ToT instance) where ToT : class;
        void Bind<ToT>(string name) where ToT : class, new();
        void Bind<ToT>(string name, ToT instance) where ToT : class;
    }

}
