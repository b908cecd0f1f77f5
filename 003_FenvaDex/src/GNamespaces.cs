// Namespace the system files name in a using and nothing else declares; they use no type from it.
namespace shine.data.store.local
{
}
