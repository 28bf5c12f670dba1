// Stand-in for Unity's UI: nothing is drawn; the host clicks a button by calling onClick.
namespace UnityEngine.UI;

public class Button : Component
{
    public bool interactable = true;
    public System.Action onClick;
}

public class Image : Component { }
public class Text : Component { public string text; }
