/*
 * An empty ABP module that adds nothing beyond AbpModule's defaults.
 */
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.BaseGroup;

public class BaseGroupDomainSharedModule : AbpModule
{
}
