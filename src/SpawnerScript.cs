/*
 * Holds one static flag, isPlay, which ElementScript checks before moving or scoring.
 */
using UnityEngine;

public class SpawnerScript : MonoBehaviour
{
    public static bool isPlay = false;
}
