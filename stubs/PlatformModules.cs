// Stands in for the platform's other modules, and for the feature and permission groups that they define.
using System.Collections.Generic;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.Features;
using Volo.Abp.Modularity;
using Zalvotia.Ics.ProjectManagement;

namespace Zalvotia.Abp.Upload
{
    public class UploadApplicationContractsModule : AbpModule
    {
    }
}

namespace Zalvotia.Ics.MessageCenter
{
    public class MessageCenterApplicationContractsModule : AbpModule
    {
    }
}

namespace Zalvotia.Ics.OrganizationUnit
{
    public class OrganizationUnitApplicationContractsModule : AbpModule
    {
    }
}

namespace Zalvotia.Ics.Face
{
    public class FaceApplicationContractsModule : AbpModule
    {
    }
}

namespace Zalvotia.Ics.ProjectManagement
{
    public class ProjectManagementApplicationContractsModule : AbpModule
    {
    }
}

namespace Zalvotia.Ics.PrefabricationYard
{
    public class PrefabricationYardApplicationContractsModule : AbpModule
    {
    }
}

namespace Zalvotia.Ics.DeviceHealth
{
    public class DeviceHealthApplicationContractsModule : AbpModule
    {
    }
}

namespace Zalvotia.Ics.LedScreen
{
    public class LedScreenApplicationContractsModule : AbpModule
    {
    }
}

namespace Zalvotia.Ics.WeixinManagement
{
    public class WeixinManagementApplicationContractsModule : AbpModule
    {
    }
}

namespace Zalvotia.Ics.EasyFlow
{
    public class EasyFlowApplicationContractsModule : AbpModule
    {
    }
}

namespace Zalvotia.Ics.Attendance
{
    public class AttendanceApplicationContractsModule : AbpModule
    {
    }
}

namespace Zalvotia.Ics.Uwb
{
    public class UwbApplicationContractsModule : AbpModule
    {
    }
}

namespace Zalvotia.Ics.EasyFlow.Localization
{
    public class EasyFlowResource
    {
    }
}

namespace Zalvotia.Ics.Attendance.Localization
{
    public class AttendanceResource
    {
    }
}

namespace Zalvotia.Ics.PrefabricationYard.Localization
{
    public class PrefabricationYardResource
    {
    }
}

namespace Zalvotia.Ics.ProjectManagement
{
    public interface IProjectManagementConfig
    {
        string Name { get; }
    }
}

namespace Zalvotia.Ics
{
    public class PlatformFeatureDefinitionProvider : FeatureDefinitionProvider
    {
        public override void Define(IFeatureDefinitionContext context)
        {
            foreach (var name in new[] { "Ics.MessageCenter", "Ics.Face", "Ics.PrefabricationYard", "Ics.DeviceHealth", "Ics.Uwb" })
            {
                var feature = context.AddGroup(name).AddFeature(name + ".Enable", "true", isVisibleToClients: false);
                feature.Children.Add(new FeatureDefinition(name + ".MaxCount", "10", null, null, null, true, false));
            }
        }
    }

    public class PlatformPermissionDefinitionProvider : PermissionDefinitionProvider
    {
        public override void Define(IPermissionDefinitionContext context)
        {
            var names = new List<string> { "OrganizationUnit", "LedScreen", "WeixinManagement", "EasyFlow", "Attendance",
                "PrefabricationYard", "ProjectManagement", "Face" };
            foreach (var projectManagementConfig in context.ServiceProvider.GetRequiredService<IEnumerable<IProjectManagementConfig>>())
            {
                names.Add("ProjectManagement." + projectManagementConfig.Name);
            }
            foreach (var name in names)
            {
                context.AddGroup(name).AddPermission(name + ".Manage").Children.Add(new PermissionDefinition(name + ".Manage.Create"));
            }
        }
    }
}
