#if !SILVERLIGHT
using DraraLix.MetaData;
using System.Collections;
#endif
#if SILVERLIGHT
namespace Sparkle.Lib
{
#else
namespace DraraLix.Lookup
{
#endif
	/// <summary>
	/// Interface to lookup object
	/// </summary>
	public interface ILookup
	{
		string Description
		{
			get;
			set;
		}
		string Key
		{
			get;
			set;
		}
		string FilterKey
		{
			get;
			set;
		}
		System.Collections.Generic.IList<ILookup> GetValidList();
	}

	public abstract class Lookup : ILookup
	{
		string _filterKey;
		public abstract string Key { get; set; }
		public abstract string Description { get; set; }
		public abstract System.Collections.Generic.IList<ILookup> GetValidList();
		public string FilterKey { get => _filterKey; set => _filterKey = value; }
	}

	/// <summary>
	/// A collection of lookup objects
	/// </summary>
	public abstract class LookupCollection<T> : System.Collections.Generic.List<T> where T : Lookup
	{
	}
}
