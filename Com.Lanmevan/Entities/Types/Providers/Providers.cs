// The namespace that UserPermissionJsonObject imports; it holds no type that the code uses.
namespace Com.Lanmevan.Entities.Types.Providers
{
}
