/*
 * Show data for the build button view, holding its city type list.
 */
using FairyGUI;
using ShineEngine;
public class UIBuildButtonViewData : IShowData
{
	public UICityTypeData liveTypeListData;
}
