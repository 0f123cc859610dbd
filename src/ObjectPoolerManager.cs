/*
 * Lets scripts reach the named pools through the static Instance. Instance is set in Awake, so it
 * is null before this object first wakes, and with several instances it points to the last one
 * woken.
 */
using UnityEngine;

public class ObjectPoolerManager : MonoBehaviour {

	public static ObjectPoolerManager Instance;

	/// <summary>
	/// Tile1Pool to Tile24Pool are filled by name when the scene is built.
	/// </summary>
	public ObjectPooler Tile1Pool, Tile2Pool, Tile3Pool, Tile4Pool, Tile5Pool, Tile6Pool;
	public ObjectPooler Tile7Pool, Tile8Pool, Tile9Pool, Tile10Pool, Tile11Pool, Tile12Pool;
	public ObjectPooler Tile13Pool, Tile14Pool, Tile15Pool, Tile16Pool, Tile17Pool, Tile18Pool;
	public ObjectPooler Tile19Pool, Tile20Pool, Tile21Pool, Tile22Pool, Tile23Pool, Tile24Pool;
	public ObjectPooler BirdPool;
	public ObjectPooler BirdGoAwayPool;
	public ObjectPooler FeathersBlackPool;
	public ObjectPooler ChickUmbrellaPool;
	public ObjectPooler CoinPool;
	public ObjectPooler FruitPool;
	public ObjectPooler BeePool;

	void Awake(){
		Instance = this;
	}
}
