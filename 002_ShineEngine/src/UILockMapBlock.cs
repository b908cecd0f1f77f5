/*
 * Binds the controls of the map-block unlock popup from its layout: the video/cost state
 * controller by controller index, and the unlock button, close button, cost text and cost icon by
 * child index.
 */
using FairyGUI;
using FairyGUI.Utils;

//auto gen by fgui
//don't change this file

public partial class UILockMapBlock : BaseModel
{
	public Controller showvideo;
	public UnLockMapBtn lockBtn;
	public GButton closeBtn;
	public FGUITextField costvalue;
	public FGUILoader costUrl;

	public const string URL = "ui://xnt1wkrfw6zp0";

	new public UILockMapBlockLogic logic
    {
		get
        {
			return (UILockMapBlockLogic)_logic;
		}
    }

	public override void ConstructFromXML(XML xml)
	{
		base.ConstructFromXML(xml);

		showvideo = GetControllerAt(0);
		lockBtn = (UnLockMapBtn)GetChildAt(4);
		closeBtn = (GButton)GetChildAt(5);
		costvalue = (FGUITextField)GetChildAt(8);
		costUrl = (FGUILoader)GetChildAt(9);
	}
}
