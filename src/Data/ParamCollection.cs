using System.Collections;

namespace EVRILIX.Data
{
	/// <summary>
	/// Named values handed to IDataProvider.List, kept in the order they are added.
	/// </summary>
	public class ParamCollection
	{
		private ArrayList names = new ArrayList();
		private ArrayList values = new ArrayList();

		public ParamCollection()
		{
		}

		/// <summary>
		/// Adding a name that is already there replaces its value.
		/// </summary>
		public void Add(string name, object value)
		{
			int i = names.IndexOf(name);
			if (i < 0)
			{
				names.Add(name);
				values.Add(value);
			}
			else
			{
				values[i] = value;
			}
		}

		/// <summary>
		/// A name that was never added reads as null.
		/// </summary>
		public object this[string name]
		{
			get
			{
				int i = names.IndexOf(name);
				if (i < 0)
					return null;
				return values[i];
			}
		}

		public int Count
		{
			get
			{
				return names.Count;
			}
		}
	}
}
