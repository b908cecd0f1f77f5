/*
 * Binds the type-list view to its single GList, which sits at child index 1.
 */
namespace ShineEngine
{
	/// <summary>
	/// (Auto generated)
	/// </summary>
	public class UICityType:BaseModel
	{
		public FairyGUI.GList typeList;

		public  const string URL = "ui://9ex6mw22f1fj2k";

		public UICityTypeLogic logic
		{
			get { return (UICityTypeLogic)_logic; }
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			 typeList=(FairyGUI.GList)GetChildAt(1);
		}
	}
}
