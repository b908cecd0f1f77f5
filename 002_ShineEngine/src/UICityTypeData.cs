/*
 * Empty show data for the city type list child; it carries no fields.
 */
using ShineEngine;
using IFix;
using UnityEngine;
using FairyGUI;

[Hotfix]
public class UICityTypeData : IShowData
{
  public UICityTypeData()
  {
  }
}
