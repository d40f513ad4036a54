/*
 * Reuses paper objects by item key. getPaperObject takes a stored object whose name matches the
 * key, or instantiates the prefab from Resources and gives it that name so it matches later.
 * removePaperObject deactivates an object and stores it once.
 */
using UnityEngine;
using System.Collections.Generic;

public class GamePoolManager : CSingletonMonobehaviour<GamePoolManager>
{
	// Papers put back and waiting, inactive.
	private List<GameObject> _paperList = new List<GameObject>();

	public GameObject getPaperObject(int key)
	{
		string name = GameDataManager._itemObjectFirstName + key;
		// Stored papers that were destroyed compare equal to null and are skipped.
		GameObject obj = _paperList.Find(paper => paper != null && paper.name == name);
		if(obj != null)
		{
			_paperList.Remove(obj);
			return obj;
		}

		obj = (GameObject)Instantiate(Resources.Load(GameDataManager._itemPrefabFileName + key));
		obj.name = name;
		return obj;
	}

	public void removePaperObject(GameObject obj)
	{
		obj.SetActive(false);
		if(!_paperList.Contains(obj))
		{
			_paperList.Add(obj);
		}
	}
}
