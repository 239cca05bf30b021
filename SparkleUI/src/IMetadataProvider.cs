/*
 * Looks up a property's Metadata by type, by entity and name, or by PropertyInfo.
 */
using System.Reflection;

namespace Sparkle.UI
{
    public interface IMetadataProvider
    {
        Metadata GetMetadata<T>(string propertyName);
        Metadata GetMetadata(object entity, string propertyName);
        Metadata GetMetadata(object entity, PropertyInfo pInfo);
    }
}
