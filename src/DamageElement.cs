/*
 * Holds one entry of a damage ranking, ordered so that sorting puts the largest damage first.
 */
using System;
using UnityEngine;

public class DamageElement: IComparable<DamageElement>
{
    public int index;
    public string soliderName;
    public double damage;
    public float damagePercent;
    public string damageString;
    public int CompareTo(DamageElement other)
    {
        if (other == null)
        {
            return 1;
        }
        // The comparison is reversed so Sort orders by descending damage: damages 5 and 9 sort as
        // 9, 5. A null other sorts before any element.
        return other.damage.CompareTo(damage);
    }

}
