/*
 * Checks how the base group reshapes the platform's definitions, both through the example's Start
 * and by calling its providers directly. Module feature groups should collapse into one group
 * beside the switch features. Permissions of gated groups should follow switches read from
 * configuration. Groups that were never defined should be skipped.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.Features;
using Volo.Abp.SimpleStateChecking;
using Xunit;
using Zalvotia.Ics.BaseGroup.Example;
using Zalvotia.Ics.BaseGroup.Features;
using Zalvotia.Ics.BaseGroup.Permissions;

namespace Zalvotia.Ics.BaseGroup.Tests;

public class BaseGroupTests
{
    [Fact]
    public void Folds_the_module_feature_groups_beside_the_seven_switches()
    {
        // With no arguments, every switch keeps its default.
        using var application = Program.Start(Array.Empty<string>());

        // The platform provider defines five module groups, yet only one group may remain after
        // folding.
        var group = Assert.Single(application.ServiceProvider.GetRequiredService<FeatureDefinitionManager>().Groups.Values);
        Assert.Equal(BaseGroupFeatures.GroupName, group.Name);
        // The switches must be exactly GetAll minus the group name. Both sides are sorted, so
        // order is ignored.
        var switches = group.GetFeaturesWithChildren().Where(feature => feature.Name.StartsWith("Ics.Platform.")).ToList();
        Assert.Equal(BaseGroupFeatures.GetAll().Where(name => name != BaseGroupFeatures.GroupName).Order(),
            switches.Select(feature => feature.Name).Order());
        // "False" parses case-insensitively through bool.TryParse, so each switch is off by
        // default.
        Assert.All(switches, feature => Assert.Equal("False", feature.DefaultValue));
        var folded = group.GetFeaturesWithChildren().Except(switches).ToList();
        // Ten comes from five module groups times Enable plus its MaxCount child.
        Assert.Equal(10, folded.Count);
        // Enable was defined hidden from clients and MaxCount unavailable to host, so folding must
        // set both flags.
        Assert.All(folded, feature => Assert.True(feature.IsVisibleToClients && feature.IsAvailableToHost));
    }

    [Fact]
    public async Task Enables_the_permissions_of_a_gated_group_only_while_its_switch_is_on()
    {
        // The command-line configuration maps this to the key
        // Features:Ics.Platform.EnableLedScreen, which FeatureChecker reads before any default.
        using var application = Program.Start(new[] { "--Features:Ics.Platform.EnableLedScreen=true" });

        var stateCheckerManager = application.ServiceProvider.GetRequiredService<ISimpleStateCheckerManager<PermissionDefinition>>();
        var groups = application.ServiceProvider.GetRequiredService<PermissionDefinitionManager>().Groups;
        Assert.Contains("ProjectManagement.Bridge", groups.Keys);
        foreach (var group in groups.Values)
        {
            foreach (var permission in group.GetPermissionsWithChildren())
            {
                // LedScreen is on through the argument, and Face is expected enabled as well.
                // Every other group stays disabled, including both ProjectManagement config
                // groups, and child Manage.Create permissions must match their parent.
                Assert.Equal(group.Name is "LedScreen" or "Face", await stateCheckerManager.IsEnabledAsync(permission));
            }
        }
    }

    [Fact]
    public void Skips_the_groups_that_no_module_defined()
    {
        // These managers have no providers, so only the groups added by hand exist.
        var features = new FeatureDefinitionManager(Array.Empty<IFeatureDefinitionProvider>());
        // Only Ics.Face is present, and the other module groups must be skipped without error.
        features.AddGroup("Ics.Face").AddFeature("Ics.Face.Enable", isAvailableToHost: false);
        new BaseGroupFeatureDefinitionProvider().Define(features);
        var group = Assert.Single(features.Groups.Values);
        // The Enable feature was added with isAvailableToHost false, but after folding it must
        // read true.
        Assert.True(group.GetFeaturesWithChildren().Single(feature => feature.Name == "Ics.Face.Enable").IsAvailableToHost);

        var permissions = new PermissionDefinitionManager(new ServiceCollection().BuildServiceProvider(),
            Array.Empty<IPermissionDefinitionProvider>());
        // The permission is defined outside any provider, so only PostDefine can attach its
        // checker.
        var permission = permissions.AddGroup("LedScreen").AddPermission("LedScreen.Manage");
        new BaseGroupPermissionDefinitionProvider().PostDefine(permissions);
        Assert.Single(permission.StateCheckers);

        // The base group declares no permission names beyond its group name.
        Assert.Equal(new[] { BaseGroupPermissions.GroupName }, BaseGroupPermissions.GetAll());
    }
}
