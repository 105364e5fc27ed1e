/*
 * Holds the remote service name and module name constants for BaseGroup.
 */
namespace Zalvotia.Ics.BaseGroup;

public class BaseGroupRemoteServiceConsts
{
    public const string RemoteServiceName = "BaseGroup";
    public const string ModuleName = "baseGroup";
}
