/*
 * Declares no fields of its own, so it carries only what BaseSaveData declares.
 */
using UnityEngine;

public class SDOhayooSdkData : BaseSaveData
{
}
