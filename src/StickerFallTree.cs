/*
 * Hands its fallDistance to four StickerFallLeaf components at Start and starts or stops all four
 * fall loops together; enableAnimation gives each leaf its own random wait through resetFallTimer.
 */
using UnityEngine;

public class StickerFallTree : MonoBehaviour
{
    public float fallDistance;
    public StickerFallLeaf leaf1;
    public StickerFallLeaf leaf2;
    public StickerFallLeaf leaf3;
    public StickerFallLeaf leaf4;

    void Start()
    {
        leaf1.fallDistance = fallDistance;
        leaf2.fallDistance = fallDistance;
        leaf3.fallDistance = fallDistance;
        leaf4.fallDistance = fallDistance;
    }

    public void enableAnimation()
    {
        leaf1.runFallTimer = true;
        leaf1.resetFallTimer();

        leaf2.runFallTimer = true;
        leaf2.resetFallTimer();

        leaf3.runFallTimer = true;
        leaf3.resetFallTimer();

        leaf4.runFallTimer = true;
        leaf4.resetFallTimer();
    }

    /// <summary>
    /// Clearing the flags only halts the countdowns; a fall already under way keeps its tweens
    /// running.
    /// </summary>
    public void disableAnimation()
    {
        leaf1.runFallTimer = false;
        leaf2.runFallTimer = false;
        leaf3.runFallTimer = false;
        leaf4.runFallTimer = false;
    }

    void Update()
    {
    }
}
