/*
 * Reuses GameObjects by name. Pooler builds one Pool per prefab in Awake, and SpawnObject asks the
 * matching Pool for an inactive instance or a new one, places it and then activates it. An
 * instance becomes reusable once it is deactivated, either by its own code or through
 * VanishObjects. Pool parents new instances under the static Pooler.instance, so a Pooler must
 * have run Awake before anything is spawned.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Pool
{
	public   string PoolName;
	GameObject   Prefab;
	List<GameObject> SpawnedObjs= new List<GameObject>();
	public Pool(string Name,GameObject PooledObj)
	{
		PoolName=Name;
		Prefab=PooledObj;
	}
	public void Deactivate()
	{
		foreach (GameObject _go in SpawnedObjs)
		{
			_go.SetActive(false);			
		}
	}
	public void ClearPool()
	{
		// Only forgets the instances; they stay in the scene, and later requests instantiate new
		// ones.
		SpawnedObjs.Clear();
	}
	/// <summary>
	/// Scans in list order and returns the first inactive instance. If every instance is active, or
	/// the list is empty, it instantiates the prefab under Pooler.instance and keeps it, so the
	/// pool grows with demand.
	/// </summary>
	public GameObject GetAvailObject()
	{
		foreach (GameObject _go in SpawnedObjs)
		{
			if (!_go.activeSelf)
			{
				return _go;
			}
		}//foreach
		GameObject _g=MonoBehaviour.Instantiate(Prefab,Pooler.instance.transform);
		SpawnedObjs.Add(_g);
		return _g;
	}//GetAvailObject
}//Pool
public class Pooler : MonoBehaviour
{
	[SerializeField] GameObject[] ObjectsToPool;
	[HideInInspector]
	public   GameObject LastPooledObj;
	List<Pool> PooledObjects= new List<Pool>();
	public static Pooler instance;
	void Awake()
	{
		if (instance ==null)
		{
			instance=this;
		}
		else
		{
			if (instance!=this)
			{
				Destroy(this);
			}
		}
		// Each pool takes its prefab's name, so two prefabs with the same name give two pools and
		// name lookups only reach the first.
		foreach (GameObject _p in ObjectsToPool)
		{
			PooledObjects.Add(new Pool(_p.name,_p));
		}
	}
	public void SpawnObject(string GameObjectName)
	{
		GameObject _go=GetAvailObject(GameObjectName);
		if (_go!=null)
		{
			_go.SetActive(true);
		}
	}
	public void SpawnObject(string GameObjectName,Vector3 Position)
	{
		GameObject _go=GetAvailObject(GameObjectName);
		if (_go!=null)
		{
			// The transform is set before SetActive so the object is already in place when it
			// becomes active.
			_go.transform.position=Position;
			_go.SetActive(true);
		}
	}
	public void SpawnObject(string GameObjectName,Vector3 Position,Vector3 Scale)
	{
		GameObject _go=GetAvailObject(GameObjectName);
		if (_go!=null)
		{
			_go.transform.position=Position;
			_go.transform.localScale=Scale;
			_go.SetActive(true);
		}
	}
	public void SpawnObject(string GameObjectName,Vector3 Position,Quaternion Rotation)
	{
		GameObject _go=GetAvailObject(GameObjectName);
		if (_go!=null)
		{
			_go.transform.position=Position;
			_go.transform.rotation=Rotation;
			_go.SetActive(true);
			
		}
	}
	public void SpawnObject(string GameObjectName,Vector3 Position,Quaternion Rotation,Vector3 Scale)
	{
		GameObject _go=GetAvailObject(GameObjectName);
		if (_go!=null)
		{
			_go.transform.position=Position;
			_go.transform.rotation=Rotation;
			_go.transform.localScale=Scale;
			_go.SetActive(true);
		}
	}
	public void VanishObjects()
	{
		foreach (Pool _p in PooledObjects)
		{
			_p.Deactivate();
		}
	}
	public void VanishObjects(string ObjectName)
	{
		foreach (Pool _p in PooledObjects)
		{
			if (_p.PoolName==ObjectName)
			{
				_p.Deactivate();
				return;
			}
		}
	}
	public void Clear()
	{
		foreach (Pool _p in PooledObjects)
		{
			_p.ClearPool();
		}
	}
	public void Clear(string ObjectName)
	{
		foreach (Pool _p in PooledObjects)
		{
			if (_p.PoolName==ObjectName)
			{
				_p.ClearPool();
				return;
			}
		}
	}
	/// <summary>
	/// Also stores the result in LastPooledObj, which lets callers of the void SpawnObject
	/// overloads reach the spawned instance. On an unknown name it logs an error and returns null,
	/// and the spawn then does nothing.
	/// </summary>
	GameObject GetAvailObject(string ObjectName)
	{
		foreach (Pool _p in PooledObjects)
		{
			if (_p.PoolName==ObjectName)
			{
				LastPooledObj= _p.GetAvailObject();
				return LastPooledObj;
			}
		}
		Debug.LogError("No Object With That Name Has Been Added To The Pooler");
		return null;
	}
}//Pooler
