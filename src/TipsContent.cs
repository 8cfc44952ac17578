/*
 * Plain holder for a public string array named args; no behaviour.
 */
using UnityEngine;

public class TipsContent
{
    public string[] args;
}
