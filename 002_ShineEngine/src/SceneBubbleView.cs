/// <summary>
/// Model that caches one text field from child 0. Unlike the other models here, it creates and
/// registers no logic in a constructor.
/// </summary>
public class SceneBubbleView:BaseModel
{
	public FGUITextField texta;

	public SceneBubbleViewLogic logic=>(SceneBubbleViewLogic)_logic;

	public override void ConstructFromXML(FairyGUI.Utils.XML xml)
	{
		base.ConstructFromXML(xml);
	
		texta=(FGUITextField)GetChildAt(0);
	}
	
	public const string URL="ui://7667tii2k9x2b";
}
