namespace Finjector
{
    /// <summary>
    /// The collection that holds the bindings, keyed by type or by name.
    /// </summary>
    public interface IBindingCollection
    {
    }
}
