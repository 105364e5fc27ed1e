/*
 * Declares the ABP module for the BaseGroup application contracts, with no configuration of its
 * own. Its effect comes from the DependsOn attributes, which make ABP load the shared domain
 * module, the feature and authorization systems, and the listed contracts modules of the business
 * areas as part of this module.
 */
using Zalvotia.Abp.Upload;
using Zalvotia.Ics.Attendance;
using Zalvotia.Ics.DeviceHealth;
using Zalvotia.Ics.EasyFlow;
using Zalvotia.Ics.Face;
using Zalvotia.Ics.LedScreen;
using Zalvotia.Ics.MessageCenter;
using Zalvotia.Ics.OrganizationUnit;
using Zalvotia.Ics.PrefabricationYard;
using Zalvotia.Ics.ProjectManagement;
using Zalvotia.Ics.Uwb;
using Zalvotia.Ics.WeixinManagement;
using Volo.Abp.Application;
using Volo.Abp.Authorization;
using Volo.Abp.Features;
using Volo.Abp.Localization;
using Volo.Abp.Modularity;
using Volo.Abp.Validation;
using Volo.Abp.Validation.StringValues;

namespace Zalvotia.Ics.BaseGroup;

/// <summary>
/// ABP starts every module named in these attributes before this one, so the feature and permission
/// providers here can find the groups those modules define.
/// </summary>
[DependsOn(
     typeof(BaseGroupDomainSharedModule),
     typeof(AbpFeaturesModule)
     )]
[DependsOn(
    typeof(UploadApplicationContractsModule),
    typeof(MessageCenterApplicationContractsModule),
    typeof(OrganizationUnitApplicationContractsModule),
    typeof(FaceApplicationContractsModule),
    typeof(ProjectManagementApplicationContractsModule),
    typeof(PrefabricationYardApplicationContractsModule),
    typeof(DeviceHealthApplicationContractsModule),
    typeof(LedScreenApplicationContractsModule),
    typeof(WeixinManagementApplicationContractsModule),
    typeof(EasyFlowApplicationContractsModule),
    typeof(AttendanceApplicationContractsModule),
    typeof(UwbApplicationContractsModule)
)]
[DependsOn(typeof(AbpDddApplicationContractsModule))]
[DependsOn(typeof(AbpAuthorizationModule))]
public class BaseGroupApplicationContractsModule : AbpModule
{
}
