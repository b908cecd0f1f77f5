using FairyGUI;
using FairyGUI.Utils;

//auto gen by fgui
//don't change this file

public partial class UILoading : BaseModel
{
	public GProgressBar loadingBar;

	public const string URL = "ui://9ok8xe5k5s4e4";

	new public UILoadingLogic logic
    {
		get
        {
			return (UILoadingLogic)_logic;
		}
    }

	public override void ConstructFromXML(XML xml)
	{
		base.ConstructFromXML(xml);

		// Child index is tied to the layout order in the FairyGUI package; the third child must be
		// the progress bar.
		loadingBar = (GProgressBar)GetChildAt(2);
	}
}
