using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A pool of values by id. Only logs on a missing or repeated id; it never throws.
/// </summary>
public class DataMachine<T>
{
	Dictionary<string, T> mValues = new Dictionary<string, T>();

	public bool HasKey(string id)
	{
		return mValues.ContainsKey(id);
	}

	/// <summary>An unknown id gives the default.</summary>
	public T GetValue(string id)
	{
		T value;
		if (!mValues.TryGetValue(id, out value))
			DataBase.DebugNull(id);
		return value;
	}

	/// <summary>A repeated id keeps the first value.</summary>
	public void Add(string id, T value)
	{
		if (HasKey(id))
			DataBase.DebugId(id);
		else
			mValues.Add(id, value);
	}
}
