/*
 * Builds Metadata objects from an entity's properties, creating a new object on each call with no
 * caching. The static collection helpers go through UIDefaults.DefaultMetadataProvider rather than
 * this instance, so a replaced default provider takes effect there.
 */
namespace Sparkle.UI {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    public class MetadataProvider : IMetadataProvider {
        /// <summary>
        /// The entity is not used, so the metadata depends only on the property.
        /// </summary>
        public Metadata GetMetadata(object entity, PropertyInfo pInfo) {
            return new Metadata(pInfo);
        }

        /// <summary>
        /// Throws NullReferenceException for a null entity or an unknown property name.
        /// </summary>
        public Metadata GetMetadata(object entity, string propertyName) {
            if (entity == null)
                throw new NullReferenceException("entity can not be null.");

            var propertyInfo = entity.GetType().GetProperty(propertyName);

            if (propertyInfo == null)
                throw new NullReferenceException("propertyName not found.");

            return GetMetadata(entity, propertyInfo);
        }

        public Metadata GetMetadata<T>(string propertyName) {
            var propertyInfo = typeof(T).GetProperty(propertyName);

            if (propertyInfo == null)
                throw new NullReferenceException("propertyName not found.");

            return new Metadata(propertyInfo);
        }

        public static List<Metadata> GetMetadataCollection(object entity) {
            List<Metadata> metadatas = new List<Metadata>();
            foreach (PropertyInfo pInfo in entity.GetType().GetProperties()) {
                metadatas.Add(UIDefaults.DefaultMetadataProvider.GetMetadata(entity, pInfo));
            }

            return metadatas;
        }

        /// <summary>
        /// Keeps only entries whose Visible is still true after any VisualizationAttribute is
        /// applied.
        /// </summary>
        public static List<Metadata> GetVisibleMetadataCollection(object entity) {
            var metaList = GetMetadataCollection(entity);
            if (metaList != null && metaList.Count > 0) {
                return metaList.Where(visibleMetadata => visibleMetadata.Visible).ToList();
            } else
                return metaList;
        }

        /// <summary>
        /// Keys entries by Name, so two entries with the same Name make Dictionary.Add throw.
        /// </summary>
        public static Dictionary<string, Metadata> GetMetadataCollection(List<Metadata> metadataList) {
            Dictionary<string, Metadata> dictMetadata = new Dictionary<string, Metadata>();
            foreach (Metadata metadata in metadataList) {
                dictMetadata.Add(metadata.Name, metadata);
            }

            return dictMetadata;
        }
    }
}
