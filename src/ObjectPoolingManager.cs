/*
 * Gives the obstacle and coin spawners one shared place to reach each per-kind pool, through the
 * instance set in Awake.
 */
using UnityEngine;

public class ObjectPoolingManager : MonoBehaviour {

	public static ObjectPoolingManager instance;
	public ObjectPooling coinPool;
	public ObjectPooling redTrainPool;
	public ObjectPooling greenTrainPool;
	public ObjectPooling slantTrainPool;
	public ObjectPooling smallBarigadePool;
	public ObjectPooling largeBarigadePool;

	void Awake()
	{
		instance = this;
	}
}
