// Stands in for the string value types of Volo.Abp.Validation, without validation.
namespace Volo.Abp.Validation.StringValues;

public interface IStringValueType
{
}

public class ToggleStringValueType : IStringValueType
{
}
