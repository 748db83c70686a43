/*
 * A coroutine waits startWait, then runs waves forever. Each wave has countOfEnemy steps, and each
 * step picks a random prefab and spawn point. Objects are created only while diamondsCreated is
 * below missionNeedCoints. Steps are createWait seconds apart and waves are waveWait seconds
 * apart.
 */
using UnityEngine;
using System.Collections;

public class Spawn : MonoBehaviour {
	public GameObject[] objects;
	public Transform[] insPoints;
	public int startWait;
	public int createWait;
	public int waveWait;
	public int missionNeedCoints;
	public int countOfEnemy;
	public int countOfDeathEnemy;
	int diamondsCreated;
	void Start () {
		countOfDeathEnemy = diamondsCreated = 0;
		StartCoroutine(SpawnWaves());
	}

	IEnumerator SpawnWaves()
	{
		yield return new WaitForSeconds (startWait);
		while (true) {
			for(int i = 0;i < countOfEnemy;i++){
				// The integer Random.Range excludes its upper bound, so both indexes are valid
				// whenever the arrays are not empty.
				int r = Random.Range(0,objects.Length);int rPosition = Random.Range(0,insPoints.Length);
				// With missionNeedCoints 3 and countOfEnemy 2, two objects spawn in the first wave
				// and one in the second. After that the loop keeps waiting but spawns nothing.
				if(diamondsCreated < missionNeedCoints){
					diamondsCreated++;
					Instantiate(objects[r],insPoints[rPosition].position,insPoints[rPosition].rotation);
							}
				yield return new WaitForSeconds(createWait);
			}
			yield return new WaitForSeconds(waveWait);
		}
	}
}
