/*
 * Activates enemy groups from EnemyCollection one at a time, advancing when the active group has
 * no CapsuleCollider left in its children; once the index reaches 6 it re-enables AutoPath1_L3 and
 * marks the level clear two seconds later.
 */
using UnityEngine;

[System.Serializable]
public class EnemyActive_L3 : MonoBehaviour
{

	// Use this for initialization
	public virtual void Start ()
	{
	enemyStatus=false;
	isLevelClear=false;
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		if(EnemyCollectionActive <= 5)
		{
			// A group only counts as cleared while it is active, so a group not yet shown is never
			// destroyed.
			if((EnemyCollection[EnemyCollectionActive].GetComponentsInChildren(typeof(CapsuleCollider))).Length == 0 && EnemyCollection[EnemyCollectionActive].activeSelf)
			{
				Destroy(EnemyCollection[EnemyCollectionActive]);
				EnemyCollectionActive++;
				EnemyCollection[EnemyCollectionActive].SetActive(true);
			}
		}
		if(EnemyCollectionActive == 6)
		{
			Invoke("levelClear",2);
			GameObject.Find ("Third Person Control").GetComponent<AutoPath1_L3>().enabled = true;
		}
	}
	
	public virtual void levelClear(){
		isLevelClear=true;
	}

	[System.NonSerialized]
	public static bool enemyStatus;
			[System.NonSerialized]
			public static bool isLevelClear;
			public GameObject[] EnemyCollection;
			public int EnemyCollectionActive;
}
