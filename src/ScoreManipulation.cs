/*
 * Keeps static game and best scores shared across instances, and prints the game score every
 * frame.
 */
using System;

using UnityEngine;

[System.Serializable]
public class ScoreManipulation : MonoBehaviour {
    [System.NonSerialized]
    static public int gameScore;
    [System.NonSerialized]
    static public int bestScore;

public void  Start (){}
 public void Update () {
        print ("allowAddScore : " + gameScore);
    }
}
