using System;
using System.Reflection;
#if SILVERLIGHT
namespace Sparkle.Lib.Utility
{
#else
namespace DraraLix.Utility
{
#endif
	public class CustomAttribute
	{
		#region Entity
		#region HasAttribute
		public static bool HasAttribute<T>(object entity, out T tout)
			where T : Attribute
		{
			return HasAttribute<T>(entity, out tout, true);
		}
		public static bool HasAttribute<T>(object entity, out T tout, bool inherit)
			where T : Attribute
		{
			T[] outT = GetAttributes<T>(entity, inherit);
			if (outT.Length > 0)
			{
				tout = outT[0];
				return true;
			}
			else
			{
				tout = null;
				return false;
			}
		}
		#endregion


		#region HasAttributes
		public static bool HasAttributes<T>(object entity, out T[] tout)
			where T : Attribute
		{
			return HasAttributes<T>(entity, out tout, true);
		}
		public static bool HasAttributes<T>(object entity, out T[] tout, bool inherit)
			where T : Attribute
		{
			tout = GetAttributes<T>(entity, inherit);
			if (tout.Length > 0)
				return true;
			return false;
		}
		#endregion
		#region GetAttribute
		/// <summary>
		/// Get Attribute 
		/// </summary>
		/// <typeparam name="T">The type of Attribute</typeparam>
		/// <param name="entity">The entity object (eg. customer)</param>
		/// <returns>Attribute if has or null</returns>
		public static T GetAttribute<T>(object entity)
			where T : Attribute
		{
			T[] attribute = GetAttributes<T>(entity, true);
			if (attribute.Length > 0)
				return attribute[0];
			return null;
		}
		/// <summary>
		///  Get Attributes 
		/// </summary>
		/// <typeparam name="T">The type of Attribute</typeparam>
		/// <param name="entity">The entity object (eg. customer)</param>
		/// <param name="inherit">true to search this member's inheritance chain to find the attributes; otherwise, false. This parameter is ignored for properties and events</param>
		/// <returns>Array of attributes</returns>
		public static T[] GetAttributes<T>(object entity , bool inherit)
			where T : Attribute
		{
			T[] attribute = entity.GetType().GetCustomAttributes(typeof(T), inherit) as T[];
			return attribute;
		}

		#endregion
		#endregion
		#region Metadata
		#region HasAttribute
		public static bool HasAttribute<T>(System.Reflection.PropertyInfo metadata, out T tout)
			where T : Attribute
		{
			return HasAttribute<T>(metadata, out tout, true);
		}
		public static bool HasAttribute<T>(PropertyInfo metadata, out T tout, bool inherit)
			where T : Attribute
		{
			T[] outT = GetAttributes<T>(metadata, inherit);
			if (outT.Length > 0)
			{
				tout = outT[0];
				return true;
			}
			else
			{
				tout = null;
				return false;
			}
		}
		#endregion
		#region HasAttributes
		public static bool HasAttributes<T>(PropertyInfo metadata, out T[] tout)
			where T : Attribute
		{
			return HasAttributes<T>(metadata, out tout, true);
		}
		public static bool HasAttributes<T>(PropertyInfo metadata, out T[] tout, bool inherit)
			where T : Attribute
		{
			tout = GetAttributes<T>(metadata, inherit);
			if (tout.Length > 0)
				return true;
			return false;
		}
		public static bool HasAttribute<T>(PropertyInfo metadata)
			where T : Attribute
		{
			T[] attribute = GetAttributes<T>(metadata, true);
			if (attribute.Length > 0)
				return true;
			return false;
		}
		#endregion
		#region GetAttribute
		/// <summary>
		/// Get attribute of metadata property cached
		/// </summary>
		/// <typeparam name="T">The type of Attribute</typeparam>
		/// <param name="metadata">The metadata properties cached</param>
		/// <returns>Attribute if has or null</returns>
		public static T GetAttribute<T>(PropertyInfo metadata)
			where T : Attribute
		{
			T[] attribute = GetAttributes<T>(metadata, true);
			if (attribute.Length > 0)
				return attribute[0];
			return null;
		}
		/// <summary>
		/// Get attributes of metadata property cached
		/// </summary>
		/// <typeparam name="T">The type of Attribute</typeparam>
		/// <param name="metadata">The metadata properties cached</param>
		/// <param name="inherit">When true it's search in parrent of this</param>
		/// <returns>Array of attributes</returns>
		public static T[] GetAttributes<T>(PropertyInfo metadata , bool inherit)
			where T : Attribute
		{
			T[] attribute = metadata.GetCustomAttributes(typeof(T), inherit) as T[];
			return attribute;
		}
		#endregion
		#endregion
	}
}
