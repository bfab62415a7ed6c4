/// <summary>
/// A joystick event: "pointDown", "pointMove" or "pointUp".
/// </summary>
public class JoyPanelEventData
{
	public string strType;
}
