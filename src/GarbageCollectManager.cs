/*
 * Runs a full garbage collection on each frame whose count divides evenly by frameFreq.
 */
using System;
using UnityEngine;

internal class GarbageCollectManager : MonoBehaviour
{
    public int frameFreq = 30;

    void Update()
    {
        if ((Time.frameCount % this.frameFreq) != 0)
        {
            return;
        }
        System.GC.Collect();
    }
}
