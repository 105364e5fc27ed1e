/*
 * Boots an ABP application around BaseGroupApplicationContractsModule, with the arguments as
 * configuration and two project-management configs registered. It then prints each feature group
 * with its features and defaults, and each permission as enabled or disabled. The tests reuse
 * Start, and the caller owns and disposes the returned application.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.Features;
using Volo.Abp.SimpleStateChecking;
using Zalvotia.Ics.ProjectManagement;

namespace Zalvotia.Ics.BaseGroup.Example;

public record ProjectManagementConfig(string Name) : IProjectManagementConfig;

public static class Program
{
    // The arguments are the configuration, so --Features:{name}=true switches a feature on.
    public static IAbpApplicationWithInternalServiceProvider Start(string[] args)
    {
        var application = AbpApplicationFactory.Create<BaseGroupApplicationContractsModule>(options =>
        {
            options.Configuration.CommandLineArgs = args;
            // Both configs are registered for one interface, so
            // IEnumerable<IProjectManagementConfig> yields both. The platform permission provider
            // turns them into the groups ProjectManagement.Bridge and ProjectManagement.Tunnel.
            options.Services.AddSingleton<IProjectManagementConfig>(new ProjectManagementConfig("Bridge"));
            options.Services.AddSingleton<IProjectManagementConfig>(new ProjectManagementConfig("Tunnel"));
        });
        // Initialize builds the internal service provider and runs module initialization, so
        // ServiceProvider is usable only after this call.
        application.Initialize();
        return application;
    }

    public static async Task Main(string[] args)
    {
        using var application = Start(args);
        foreach (var group in application.ServiceProvider.GetRequiredService<FeatureDefinitionManager>().Groups.Values)
        {
            Console.WriteLine("Feature group " + group.Name);
            // Each feature comes before its children, for example Enable and then its MaxCount.
            foreach (var feature in group.GetFeaturesWithChildren())
            {
                Console.WriteLine($"  {feature.Name} = {feature.DefaultValue}");
            }
        }

        var stateCheckerManager = application.ServiceProvider.GetRequiredService<ISimpleStateCheckerManager<PermissionDefinition>>();
        foreach (var group in application.ServiceProvider.GetRequiredService<PermissionDefinitionManager>().Groups.Values)
        {
            foreach (var permission in group.GetPermissionsWithChildren())
            {
                // The manager runs the permission's attached state checkers, so a gated permission
                // reports disabled while its switch is off.
                var state = await stateCheckerManager.IsEnabledAsync(permission) ? "enabled" : "disabled";
                Console.WriteLine($"Permission {permission.Name}: {state}");
            }
        }
    }
}
