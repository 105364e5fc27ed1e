// Stands in for Volo.Abp.Features: feature definitions, and a checker that reads a feature's value from configuration.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Localization;
using Volo.Abp.Validation.StringValues;

namespace Volo.Abp.Features;

public interface IFeatureDefinitionProvider
{
    void Define(IFeatureDefinitionContext context);
}

public abstract class FeatureDefinitionProvider : IFeatureDefinitionProvider, ITransientDependency
{
    public abstract void Define(IFeatureDefinitionContext context);
}

public interface IFeatureDefinitionContext
{
    FeatureGroupDefinition AddGroup(string name, ILocalizableString displayName = null);

    FeatureGroupDefinition GetGroupOrNull(string name);

    void RemoveGroup(string name);
}

public record FeatureDefinition(string Name, string DefaultValue, ILocalizableString DisplayName,
    ILocalizableString Description, IStringValueType ValueType, bool IsVisibleToClients, bool IsAvailableToHost)
{
    public List<FeatureDefinition> Children { get; } = new();
}

public class FeatureGroupDefinition(string name)
{
    private readonly List<FeatureDefinition> _features = new();

    public string Name { get; } = name;

    public FeatureDefinition AddFeature(string name, string defaultValue = null, ILocalizableString displayName = null,
        ILocalizableString description = null, IStringValueType valueType = null, bool isVisibleToClients = true,
        bool isAvailableToHost = true)
    {
        var feature = new FeatureDefinition(name, defaultValue, displayName, description, valueType,
            isVisibleToClients, isAvailableToHost);
        _features.Add(feature);
        return feature;
    }

    public IEnumerable<FeatureDefinition> GetFeaturesWithChildren()
    {
        return _features.SelectMany(WithChildren);
    }

    private static IEnumerable<FeatureDefinition> WithChildren(FeatureDefinition feature)
    {
        return feature.Children.SelectMany(WithChildren).Prepend(feature);
    }
}

public class FeatureDefinitionManager : IFeatureDefinitionContext, ISingletonDependency
{
    public Dictionary<string, FeatureGroupDefinition> Groups { get; } = new();

    public FeatureDefinitionManager(IEnumerable<IFeatureDefinitionProvider> providers)
    {
        foreach (var provider in providers)
        {
            provider.Define(this);
        }
    }

    public FeatureGroupDefinition AddGroup(string name, ILocalizableString displayName = null)
    {
        // A name that is already present silently replaces its group here, where ABP's AddGroup
        // throws.
        return Groups[name] = new FeatureGroupDefinition(name);
    }

    public FeatureGroupDefinition GetGroupOrNull(string name)
    {
        return Groups.GetValueOrDefault(name);
    }

    public void RemoveGroup(string name)
    {
        Groups.Remove(name);
    }
}

public interface IFeatureChecker
{
    Task<bool> IsEnabledAsync(string name);
}

public class FeatureChecker(IConfiguration configuration, FeatureDefinitionManager featureDefinitionManager)
    : IFeatureChecker, ITransientDependency
{
    public Task<bool> IsEnabledAsync(string name)
    {
        // Reads only this configuration key and then the default, where ABP asks its value
        // providers. An undefined name throws from First, and a non-boolean value gives false
        // here, where ABP throws.
        var value = configuration["Features:" + name] ?? featureDefinitionManager.Groups.Values
            .SelectMany(group => group.GetFeaturesWithChildren())
            .First(feature => feature.Name == name).DefaultValue;
        return Task.FromResult(bool.TryParse(value, out var isEnabled) && isEnabled);
    }
}
