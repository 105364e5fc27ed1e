/*
 * Defines the feature names that the BaseGroup providers share, each built from the "Ics.Platform"
 * prefix, and GetAll returns them through reflection.
 */
using Volo.Abp.Reflection;

namespace Zalvotia.Ics.BaseGroup.Features;

/// <summary>
/// Feature names that BaseGroupFeatureDefinitionProvider registers and the permission provider reads.
/// </summary>
public class BaseGroupFeatures
{
    private const string _prefix = "Ics.Platform";
    
    public const string GroupName = _prefix + ".BaseGroup";

    public const string EnableOrganizationUnit = _prefix + ".EnableOrganizationUnit";
    
    public const string EnableLedScreen = _prefix + ".EnableLedScreen";
    
    public const string EnableWeixinManagement = _prefix + ".EnableWeixinManagement";
    
    public const string EnableEasyFlow = _prefix + ".EnableEasyFlow";
    
    public const string EnableAttendance = _prefix + ".EnableAttendance";
    
    public const string EnablePrefabricationYard = _prefix + ".EnablePrefabricationYard";
    
    public const string EnableProjectManagement = _prefix + ".EnableProjectManagement";
    
    /// <summary>
    /// The reflection collects only public constants, so the result includes GroupName and every
    /// toggle but not the private prefix.
    /// </summary>
    public static string[] GetAll()
    {
        return ReflectionHelper.GetPublicConstantsRecursively(typeof(BaseGroupFeatures));
    }
}
