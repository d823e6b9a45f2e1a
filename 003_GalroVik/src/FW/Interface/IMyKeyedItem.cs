/*
 * Lets an item expose a key of type T through GetKey.
 */
namespace GalroVik.FW.Interface
{
    public interface IMyKeyedItem<T>
    {
        T GetKey();
    }
}
