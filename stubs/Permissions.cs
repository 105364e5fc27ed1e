// Stands in for the permission definitions of Volo.Abp.Authorization; Volo.Abp.Core's ISimpleStateCheckerManager tells whether one is enabled.
using System;
using System.Collections.Generic;
using System.Linq;
using Volo.Abp.DependencyInjection;
using Volo.Abp.SimpleStateChecking;

namespace Volo.Abp.Authorization.Permissions;

public interface IPermissionDefinitionProvider
{
    void Define(IPermissionDefinitionContext context);

    void PostDefine(IPermissionDefinitionContext context);
}

public abstract class PermissionDefinitionProvider : IPermissionDefinitionProvider, ITransientDependency
{
    public abstract void Define(IPermissionDefinitionContext context);

    public virtual void PostDefine(IPermissionDefinitionContext context)
    {
    }
}

public interface IPermissionDefinitionContext
{
    IServiceProvider ServiceProvider { get; }

    PermissionGroupDefinition AddGroup(string name);

    PermissionGroupDefinition GetGroupOrNull(string name);
}

public class PermissionDefinition(string name) : IHasSimpleStateCheckers<PermissionDefinition>
{
    public string Name { get; } = name;

    public List<PermissionDefinition> Children { get; } = new();

    public List<ISimpleStateChecker<PermissionDefinition>> StateCheckers { get; } = new();
}

public class PermissionGroupDefinition(string name)
{
    private readonly List<PermissionDefinition> _permissions = new();

    public string Name { get; } = name;

    public PermissionDefinition AddPermission(string name)
    {
        var permission = new PermissionDefinition(name);
        _permissions.Add(permission);
        return permission;
    }

    public IEnumerable<PermissionDefinition> GetPermissionsWithChildren()
    {
        return _permissions.SelectMany(WithChildren);
    }

    private static IEnumerable<PermissionDefinition> WithChildren(PermissionDefinition permission)
    {
        return permission.Children.SelectMany(WithChildren).Prepend(permission);
    }
}

public class PermissionDefinitionManager : IPermissionDefinitionContext, ISingletonDependency
{
    public IServiceProvider ServiceProvider { get; }

    public Dictionary<string, PermissionGroupDefinition> Groups { get; } = new();

    public PermissionDefinitionManager(IServiceProvider serviceProvider, IEnumerable<IPermissionDefinitionProvider> providers)
    {
        ServiceProvider = serviceProvider;
        foreach (var provider in providers)
        {
            provider.Define(this);
        }
        foreach (var provider in providers)
        {
            provider.PostDefine(this);
        }
    }

    public PermissionGroupDefinition AddGroup(string name)
    {
        // A duplicate name silently replaces the earlier group, where ABP's context throws.
        return Groups[name] = new PermissionGroupDefinition(name);
    }

    public PermissionGroupDefinition GetGroupOrNull(string name)
    {
        return Groups.GetValueOrDefault(name);
    }
}
