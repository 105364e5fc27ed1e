// Stands in for the modules of Volo.Abp.Ddd.Application.Contracts, Volo.Abp.Authorization and Volo.Abp.Features.
using Volo.Abp.Modularity;

namespace Volo.Abp.Application
{
    public class AbpDddApplicationContractsModule : AbpModule
    {
    }
}

namespace Volo.Abp.Authorization
{
    public class AbpAuthorizationModule : AbpModule
    {
    }
}

namespace Volo.Abp.Features
{
    public class AbpFeaturesModule : AbpModule
    {
    }
}
