/*
 * Holds the BaseGroup permission group name, and GetAll returns it and any other public constants.
 */
using Volo.Abp.Reflection;

namespace Zalvotia.Ics.BaseGroup.Permissions;

public class BaseGroupPermissions
{
    public const string GroupName = "BaseGroup";

    public static string[] GetAll()
    {
        return ReflectionHelper.GetPublicConstantsRecursively(typeof(BaseGroupPermissions));
    }
}
