// Stand-in for ShineEngine (app framework): FairyGUI model bases the generated view classes extend
// (BaseModel, BaseButtonModel, BaseProgressBarModel) and the framework's text field and loader.
// In the global namespace: the generated view files use them without a using.
using System;
using FairyGUI;
using ShineEngine;

/// <summary>A component model; _logic is the logic driving it.</summary>
public class BaseModel:GComponent
{
	protected BaseLogic _logic;

	public BaseLogic logic
	{
		get {return _logic;}
	}

	internal void setLogic(BaseLogic logic)
	{
		_logic=logic;
	}
}

/// <summary>A button model; _logic is the logic driving it.</summary>
public class BaseButtonModel:GButton
{
	protected BaseLogic _logic;
}

/// <summary>A progress bar model; _logic is the logic driving it.</summary>
public class BaseProgressBarModel:GProgressBar
{
	protected BaseLogic _logic;
}

/// <summary>Text field whose text goes through FGUIControl.getlanguage (a language key shows its translation).</summary>
public class FGUITextField:GTextField
{
	public override string text
	{
		set {base.text=FGUIControl.getlanguage(value);}
	}
}

/// <summary>The framework's loader (a plain GLoader).</summary>
public class FGUILoader:GLoader
{
}
