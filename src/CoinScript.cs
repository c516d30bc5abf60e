/*
 * Spawns a row of four pickups to the right of node once per six-second window of game time, then
 * scrolls and spins them left until they pass x = -12. The coins array is reused as a ring of
 * slots, and created limits spawning to one batch per window.
 */
using UnityEngine;

public class CoinScript : MonoBehaviour {
	public Transform node;
	public bool created = false;
	public GameObject sun;
	public GameObject coin, bonus, fireBonus;
	GameObject[] coins = new GameObject[10];
	int currentIndex = -1;
	
	int hitModulo = 6;
	
	void Update () {
		int runTimeSec = (int)(Time.time);
		// The whole seconds of Time.time stay on a multiple of six for a full second, so created
		// blocks repeats within that second and is cleared once it changes.
		if((runTimeSec % hitModulo) == 0 && created == false) {
			Vector3 pos = new Vector3(node.position.x, node.position.y, node.position.z);
			pos.x += 2f;
			// Starting from -1, a batch fills slots 0-3 and the next fills 4-7. At 7 the index is
			// above 5, so it wraps to -1 and slots 0-3 are overwritten.
			if(currentIndex > 5){
				currentIndex = -1;
			}
			coins[++currentIndex] = InstantiateAndCollide(coin, pos);
			pos.x += 2f;
			coins[++currentIndex] = InstantiateAndCollide(coin, pos);
			pos.x += 2f;
			coins[++currentIndex] = InstantiateAndCollide(coin, pos);
			pos.x += 2f;
			// The integer Random.Range excludes its upper bound, giving 0-9: 5 yields bonus, 1, 3
			// or 9 yields fireBonus, 7 yields sun, and the rest yield a coin.
			int random = Random.Range(0, 10);
			if(random == 5){
				coins[++currentIndex] = InstantiateAndCollide(bonus, pos);
			}else if(random == 1 || random == 9 || random == 3){
				coins[++currentIndex] = InstantiateAndCollide(fireBonus, pos);
			}else if(random == 7){
				coins[++currentIndex] = InstantiateAndCollide(sun, pos);
			}else{
				coins[++currentIndex] = InstantiateAndCollide(coin, pos);
			}
			created = true;
		}else if(runTimeSec % hitModulo != 0){
			created = false;
		}
		for(int i = 0; i < coins.Length; i++){
			if(coins[i] != null){
				if(coins[i].transform.position.x < -12f){
					Destroy (coins[i]);
					coins[i] = null;
				}else{
					// Moving in world space keeps the spin below from changing the direction of
					// travel.
					coins[i].transform.Translate(Vector3.left * SpawnGround.groundSpeed * Time.smoothDeltaTime, Space.World);
					coins[i].transform.Rotate(0, Time.smoothDeltaTime * 200, 0);
				}
			}
		}
	}
	GameObject InstantiateAndCollide(GameObject toClone, Vector3 position)
	{
		// Each clone gets a trigger circle of radius 0.5, so trigger callbacks fire when the
		// player or a duck touches it.
		GameObject spawnedTile = (GameObject)Instantiate(toClone, position, node.rotation);
		CircleCollider2D collider = spawnedTile.AddComponent<CircleCollider2D>();
		collider.radius = 0.5f;
		collider.isTrigger = true;
		return spawnedTile;
	}
}
