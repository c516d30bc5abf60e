/*
 * Scrolls a fixed-length row of ground tiles left at the shared groundSpeed, recycling them
 * through a queue. Each Update, once the front tile passes a left threshold, it is destroyed and a
 * replacement is enqueued one row-length to the right. Periodically the replacements become a
 * right edge tile, two empty objects and a left edge tile, forming a gap.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpawnGround : MonoBehaviour {
	public Transform node;
	public GameObject tile_left;
	public GameObject tile_right;
	public GameObject tile_middle;
	
	public static float groundSpeed = 5f;
	
	private float spawnPositionX;
	private Queue<GameObject> spawnedTiles = new Queue<GameObject>();
	
	private int countTiles = 20;
	
	private int holeCounter;
	private int holeAt = 30;
	private int hole;
	
	private Queue<GameObject> cachedMiddle = new Queue<GameObject>();
	
	
	/// <summary>
	/// Only real tiles get this 1.6 by 1.6 box collider; the empty gap objects have none.
	/// </summary>
	private GameObject InstantiateAndCollide(GameObject tile, Vector3 position) {
		GameObject instantiatedTile = (GameObject) Instantiate(tile, position, node.rotation);
		BoxCollider2D collider = instantiatedTile.AddComponent<BoxCollider2D>();
		collider.size = new Vector2(1.6f, 1.6f);
		return instantiatedTile;
	}

	void Start () {
		Vector3 spawnPosition = new Vector3(node.position.x, node.position.y, node.position.z);
		
		// Tiles land from 19 widths left of the node up to the node itself; the recycle threshold
		// sits 21 widths left.
		spawnPosition.x = spawnPosition.x - countTiles * tile_middle.renderer.bounds.size.x;
		spawnPositionX = spawnPosition.x - tile_middle.renderer.bounds.size.x;
		
		for(int i = 0; i < countTiles; i++) {
			spawnPosition.x += tile_middle.renderer.bounds.size.x;
			
			spawnedTiles.Enqueue(InstantiateAndCollide(tile_middle, spawnPosition));
			
		}
		
		
	}
	
	void Update () {
		if(spawnedTiles.Peek().transform.position.x <= spawnPositionX) {
			Vector3 nextSpawntPoint = new Vector3(spawnedTiles.Peek().transform.position.x + tile_middle.renderer.bounds.size.x * countTiles, node.position.y, node.position.z);
			
			// Clean up
			Destroy(spawnedTiles.Dequeue());
			holeCounter++;
			if(holeCounter == holeAt) {
				// Random.Range with ints excludes the upper bound, so the next gap follows 20 to
				// 29 recycled tiles.
				holeAt = Random.Range(10,20) + 10;
				spawnedTiles.Enqueue(InstantiateAndCollide(tile_right, nextSpawntPoint));
				holeCounter = 0;
				hole = 1;
			} else if (hole == 1 || hole == 2) {
				GameObject nothing = new GameObject();
				nothing.transform.position = nextSpawntPoint;
				spawnedTiles.Enqueue(nothing);
				hole ++;
			} else if (hole == 3) {
				spawnedTiles.Enqueue(InstantiateAndCollide(tile_left, nextSpawntPoint));
				hole++;
			} else if (hole == 4 || hole == 0) {
				spawnedTiles.Enqueue(InstantiateAndCollide(tile_middle, nextSpawntPoint));
				hole = 0;
			}
		}
		
		foreach(GameObject t in spawnedTiles) {
			t.transform.Translate(Vector3.left * groundSpeed * Time.smoothDeltaTime);
		}
	}
}
