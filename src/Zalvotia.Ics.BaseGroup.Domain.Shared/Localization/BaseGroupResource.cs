/*
 * Declares an empty class that holds no members or state.
 */
namespace Zalvotia.Ics.BaseGroup.Localization;

public class BaseGroupResource
{
}
