/*
 * Builds the BaseGroup feature group used for tenant feature management. Define first creates the
 * group and then pulls whole feature groups registered by other modules into it, removing the
 * originals. It finally adds one boolean toggle per business module, each defaulting to false. The
 * permission provider reads these toggle names to switch off the permissions of modules a tenant
 * has not enabled.
 */
using Zalvotia.Ics.Attendance.Localization;
using Zalvotia.Ics.BaseGroup.Localization;
using Zalvotia.Ics.EasyFlow.Localization;
using Zalvotia.Ics.PrefabricationYard.Localization;
using Volo.Abp.Features;
using Volo.Abp.Validation.StringValues;
using Volo.Abp.Localization;

namespace Zalvotia.Ics.BaseGroup.Features;

public class BaseGroupFeatureDefinitionProvider : FeatureDefinitionProvider
{
    public override void Define(IFeatureDefinitionContext context)
    {
        var group = context.AddGroup(BaseGroupFeatures.GroupName, L("Feature:BaseGroup"));

        // These are names of other modules' feature groups to absorb. A name that is not
        // registered is skipped, so the list may name groups whose modules are not loaded.
        string[] movedGroupNames = { 
            "Ics.MessageCenter", 
            "Ics.Face", 
            "Ics.PrefabricationYard",
            "Ics.DeviceHealth",
            "Ics.Uwb",
        };
        foreach (var name in movedGroupNames)
        {
            MoveToBaseGroup(context, group, name);
        }
        
        // Each switch defaults to off, so a tenant sees a module only once it is turned on.
        group.AddFeature(BaseGroupFeatures.EnableOrganizationUnit, false.ToString(),
            L("Feature:EnableOrganizationUnit"),
            valueType: new ToggleStringValueType());
        
        group.AddFeature(BaseGroupFeatures.EnableLedScreen, false.ToString(),
            L("Feature:EnableLedScreen"),
            valueType: new ToggleStringValueType());
        
        group.AddFeature(BaseGroupFeatures.EnableWeixinManagement, false.ToString(),
            L("Feature:EnableWeixinManagement"),
            valueType: new ToggleStringValueType());
        
        group.AddFeature(BaseGroupFeatures.EnableEasyFlow, false.ToString(),
            L<EasyFlowResource>("EasyFlow"),
            valueType: new ToggleStringValueType());
        
        group.AddFeature(BaseGroupFeatures.EnableAttendance, false.ToString(),
            L<AttendanceResource>("Attendance"),
            valueType: new ToggleStringValueType());
        
        group.AddFeature(BaseGroupFeatures.EnablePrefabricationYard, false.ToString(),
            L<PrefabricationYardResource>("PrefabricationYard"),
            valueType: new ToggleStringValueType());
        
        group.AddFeature(BaseGroupFeatures.EnableProjectManagement, false.ToString(),
            L("Feature:EnableProjectManagement"),
            valueType: new ToggleStringValueType());
    }
    
    private static LocalizableString L(string name)
    {
        return LocalizableString.Create<BaseGroupResource>(name);
    }
    
    /// <summary>
    /// The generic overload lets a module toggle reuse display text from that module's own resource
    /// instead of BaseGroupResource.
    /// </summary>
    private static LocalizableString L<TResource>(string name)
    {
        return LocalizableString.Create<TResource>(name);
    }

    private void MoveToBaseGroup(IFeatureDefinitionContext context, FeatureGroupDefinition group, string name)
    {
        var sourceGroup = context.GetGroupOrNull(name);
        if (sourceGroup == null)
        {
            return;
        }
        // The source group is dropped before its features are added again, so each moved feature
        // is listed under BaseGroup rather than in two groups.
        context.RemoveGroup(name);
        foreach (var feature in sourceGroup.GetFeaturesWithChildren())
        {
            // GetFeaturesWithChildren flattens the hierarchy, so former child features become
            // top-level entries here. Name, default, display name, description and value type
            // carry over. The two true arguments set visibility to clients and availability to the
            // host, whatever the original feature had.
            group.AddFeature(feature.Name, feature.DefaultValue, feature.DisplayName, feature.Description,
                feature.ValueType, true, true);
        }
    }
}
