// Imported by NetworkManager, PatchManager and FBPayments; nothing in it is used.
namespace ProudNetClient
{
}
