/*
 * Lists four directions, in the order left, up, right, down.
 */
using UnityEngine;

class GEnum
{
    public enum EDir
    {
        left,
        up,
        right,
        down
    }
}
