using System.Collections.Generic;

/// <summary>
/// Keeps objects made ahead of time; subclasses say how one is made.
/// </summary>
public abstract class ObjectPool<T>
{
	public List<T> Objects = new List<T>();

	public ObjectPool()
	{
	}

	public abstract T Create();

	public void Preload(int count)
	{
		for (int i = 0; i < count; i++)
		{
			Objects.Add(Create());
		}
	}
}
