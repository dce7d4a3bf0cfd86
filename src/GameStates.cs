/*
 * Plain holder for a coin count and an energy count.
 */
using UnityEngine;

public class GameStates 
{
    public int coins = 0;
    public int energy = 0;
}
