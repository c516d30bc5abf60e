/*
 * Lays a row of twenty tile_middle copies ending at node's x when the scene starts, each with a
 * 1.6 by 1.6 box collider.
 */
using UnityEngine;
using System.Collections;

public class SpawnStart : MonoBehaviour {

	public Transform node;
	public GameObject tile_middle;

	/// <summary>
	/// Holds the spawned tiles in spawn order, from left to right.
	/// </summary>
	System.Collections.Generic.Queue<GameObject> spawnedTiles = new System.Collections.Generic.Queue<GameObject>();
	
	int countTiles = 20;

	GameObject InstantiateAndCollide(GameObject tile, Vector3 position)
	{
		GameObject spawnedTile = (GameObject)Instantiate(tile, position, node.rotation);
		BoxCollider2D collider = spawnedTile.AddComponent<BoxCollider2D>();
		collider.size = new Vector2 (1.6f, 1.6f);
		return spawnedTile;
	}
	
	// Use this for initialization
	void Start () {

		Vector3 resetPositionTile = new Vector3(node.position.x, node.position.y, node.position.z);
		// Starting 20 widths left and adding one width before each spawn places tiles from node.x
		// - 19w through node.x. With a width of 1.6, the first tile sits 30.4 units left of node.
		resetPositionTile.x = resetPositionTile.x - (countTiles * tile_middle.renderer.bounds.size.x);

		for(int i = 0; i < countTiles; i++) {
			resetPositionTile.x = resetPositionTile.x + tile_middle.renderer.bounds.size.x;
			GameObject spawnedTile = InstantiateAndCollide(tile_middle, resetPositionTile);
			spawnedTiles.Enqueue(spawnedTile);
		}
	}
}
