/*
 * Spawns one enemy at node each time whole-second game time is a multiple of hitModulo. The
 * created flag stops repeats within that second. Higher scores widen the random pick of which
 * enemy spawns.
 */
using UnityEngine;

public class SpawnMonster : MonoBehaviour {

    public Transform node;

    public GameObject flameGuy; /* what to create*/
    public GameObject monsterDevil;
    public GameObject poorMonsterDevil;
    public GameObject duck;
    private int trigger;
    
	private bool created = false;

	private int hitModulo = 3;

	void Update () {
		int time = (int) Time.time; // every 3 seconds
		
		if (time % hitModulo == 0 && !created) {
			Vector3 position = 
			new Vector3(node.position.x ,node.position.y, node.position.z);
			// The int overload of Random.Range excludes the maximum. At score 500 only
			// monsterDevil spawns; above 1000 poorMonsterDevil is added, above 2000 duck, and
			// above 3000 flameGuy.
			int monsterKinds = 1;
			if (GameMaster.currentScore > 1000) {
				monsterKinds = 2;
			}
			if (GameMaster.currentScore > 2000) {
				monsterKinds = 3;
			}
			if (GameMaster.currentScore > 3000) {
				monsterKinds = 4;
			}
			trigger = Random.Range(0, monsterKinds);
			if(trigger == 0)
				Instantiate(monsterDevil, position, node.rotation);
			else if(trigger == 1)
				Instantiate (poorMonsterDevil, position, node.rotation);
			else if(trigger == 2)
				Instantiate (duck, position, node.rotation);
			else
				Instantiate (flameGuy, position, node.rotation);
			created = true;
		} else if (time % hitModulo != 0){
			created = false;
		}
	}
}
