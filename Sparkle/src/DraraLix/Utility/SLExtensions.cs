using System;
using System.Collections.Generic;
using System.Reflection;
namespace DraraLix.Utility
{
	/// <summary>
	/// Extension methods for silverlight
	/// </summary>
	public static class SLExtensions
	{
		/// <summary>
		/// Cast object to target type
		/// </summary>
		/// <typeparam name="T">Type of return</typeparam>
		/// <param name="source">Object source to clone</param>
		/// <returns></returns>
		public static T AlsavoSLClone<T>(this object source)
		{
			if (ReferenceEquals(source, null))
				return default(T);

			if (typeof(T).FullName != source.GetType().FullName)
				throw new ArgumentException("The type must be serializable.", "source");

			var returnValue = (T)Activator.CreateInstance(source.GetType());
			clone(source, returnValue);
			return returnValue;
		}
		/// <summary>
		/// Clone a source object to target object
		/// </summary>
		/// <param name="source">Source object</param>
		/// <param name="target">Target object</param>
		public static void clone(object source, object target)
		{
			if (ReferenceEquals(source, null) || ReferenceEquals(target, null))
				return;

			if (target.GetType().FullName != source.GetType().FullName)
				throw new ArgumentException("The type must be serializable.", "source");

			var sourcePropertyInfo = new List<PropertyInfo>(source.GetType().GetProperties());

			sourcePropertyInfo.ForEach(propertie =>
			{
				// An indexer has no single value to copy.
				if (propertie.GetIndexParameters().Length > 0)
					return;

				if (propertie.PropertyType.IsClass && propertie.PropertyType != typeof(string))
				{
					var childSourceObj = propertie.GetValue(source, null);
					if (childSourceObj == null)
						return;

					var childTargetObj = propertie.GetValue(target, null);
					if (childTargetObj == null)
					{
						childTargetObj = Activator.CreateInstance(childSourceObj.GetType());
						if (propertie.CanWrite)
							propertie.SetValue(target, childTargetObj, null);
					}
					clone(childSourceObj, childTargetObj);
				}
				else
					CopyValue(source, target, propertie);
			});
		}
	    private static void CopyValue(object source, object target, PropertyInfo propertie)
		{
			if (propertie.CanWrite)
				propertie.SetValue(target, propertie.GetValue(source, null), null);
		}
	}
}
