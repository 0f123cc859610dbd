using UnityEngine;
using System.Collections.Generic;

public class ObjectPooler : MonoBehaviour {

	public GameObject pooledObject;

	List<GameObject> pooledObjects = new List<GameObject>();

	// hands out a copy that is not in use, and makes a new one only when all are
	public GameObject GetPooledObject(){
		for(int i = 0; i < pooledObjects.Count; i++){
			if(!pooledObjects[i].activeInHierarchy){
				return pooledObjects[i];
			}
		}
		GameObject obj = Instantiate(pooledObject);
		obj.SetActive(false);
		obj.transform.SetParent(transform);
		pooledObjects.Add(obj);
		return obj;
	}
}
