/*
 * Ties module permissions to the BaseGroup feature toggles. PostDefine runs after the permission
 * providers have defined their groups. It looks up each module's permission group by name and
 * attaches a state checker to every permission in it, so those permissions count as disabled while
 * the matching toggle is off.
 */
using System.Collections.Generic;
using Zalvotia.Ics.BaseGroup.Features;
using Zalvotia.Ics.ProjectManagement;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Authorization.Permissions;


namespace Zalvotia.Ics.BaseGroup.Permissions;

public class BaseGroupPermissionDefinitionProvider : PermissionDefinitionProvider
{
    /// <summary>
    /// Nothing is defined here; the work waits for PostDefine, when the other modules' groups
    /// exist.
    /// </summary>
    public override void Define(IPermissionDefinitionContext context)
    {
        
    }

    public override void PostDefine(IPermissionDefinitionContext context)
    {
        SetStateChecker(context, "OrganizationUnit", BaseGroupFeatures.EnableOrganizationUnit);
        SetStateChecker(context, "LedScreen", BaseGroupFeatures.EnableLedScreen);
        SetStateChecker(context, "WeixinManagement", BaseGroupFeatures.EnableWeixinManagement);
        SetStateChecker(context, "EasyFlow", BaseGroupFeatures.EnableEasyFlow);
        SetStateChecker(context, "Attendance", BaseGroupFeatures.EnableAttendance);
        SetStateChecker(context, "PrefabricationYard", BaseGroupFeatures.EnablePrefabricationYard);
        SetStateChecker(context, "ProjectManagement", BaseGroupFeatures.EnableProjectManagement);
        // Each registered IProjectManagementConfig has its own group named "ProjectManagement."
        // plus its Name, for example "ProjectManagement.X" for a config named X. All of these
        // groups hang on the single project management toggle.
        foreach (var projectManagementConfig in context.ServiceProvider.GetRequiredService<IEnumerable<IProjectManagementConfig>>())
        {
            SetStateChecker(context, "ProjectManagement." + projectManagementConfig.Name, BaseGroupFeatures.EnableProjectManagement);
        }
    }

    private void SetStateChecker(IPermissionDefinitionContext context, string permissionGroupName, string featureName)
    {
        var permissionGroup = context.GetGroupOrNull(permissionGroupName);

        // A group that was never defined is skipped, so a module that is not loaded causes no
        // error.
        if (permissionGroup != null)
        {
            // One checker instance is shared by every permission of the group, nested children
            // included.
            var stateChecker = new BaseGroupSimpleStateChecker(featureName);
            foreach (var permission in permissionGroup.GetPermissionsWithChildren())
            {
                permission.StateCheckers.Add(stateChecker);
            }
        }
    }
}
