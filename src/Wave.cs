/*
 * Serializable per-wave data: a wait value, counts of each enemy kind and its boss, and a total.
 */
using UnityEngine;


[System.Serializable]
public struct Wave 
{
	public float wait;
	public int wolves;
	public int wolfboss;
	public int rhinos;
	public int rhinosboss;
	public int cheetas;
	public int cheetaboss;
	public int bears;
	public int bearboss;
	public int elephants;
	public int elephantboss;
	public int totalEnemies;
}
