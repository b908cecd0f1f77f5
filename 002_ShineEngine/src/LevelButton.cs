/*
 * Button component that owns a LevelButtonLogic. The constructor creates the logic, binds it and
 * registers it. ConstructFromXML takes the text field and then shows the logic, and Dispose
 * unregisters the logic before disposing it.
 */
using FairyGUI;
using FairyGUI.Utils;
using shine;
public class LevelButton : BaseButtonModel
    {
        public const string URL = "ui://z4nqkx77pjb515";

        public FGUITextField levelText;

    public LevelButtonLogic logic
    {
        get { return (LevelButtonLogic)_logic; }
    }
    public LevelButton()
        {
            _logic = new LevelButtonLogic();
            _logic.bindModel(this);
            GameC.fgui.addItemLogic(_logic);
        }

    public override void Dispose()
    {
        GameC.fgui.removeItemLogic(logic);
        logic.dispose();
        base.Dispose();
    }

    /**通过XML数据来配置组件*/
    override public void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            
            
            // Child index 0 must be a text field, or this cast throws.
            levelText = (FGUITextField)(this.GetChildAt(0));
        logic.show();
        }


    }
