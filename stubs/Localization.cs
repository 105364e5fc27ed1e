// Stands in for Volo.Abp.Localization: keeps a resource type and a name, and localizes nothing.
using System;

namespace Volo.Abp.Localization;

public interface ILocalizableString
{
}

public record LocalizableString(Type ResourceType, string Name) : ILocalizableString
{
    public static LocalizableString Create<TResource>(string name)
    {
        return new LocalizableString(typeof(TResource), name);
    }
}
