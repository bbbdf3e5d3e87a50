// Stand-in for an in-app billing package: the game only imports its namespace.
namespace Soomla.Store
{
}
