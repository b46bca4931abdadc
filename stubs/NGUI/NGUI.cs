// Small working replacement of the NGUI widgets that the scripts call: labels, slider, texture,
// input, button and toggle clicks (OnClick runs the wired EventDelegates) and the grid.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public Color color = new Color(1f, 1f, 1f);
}

public class UISlider : MonoBehaviour
{
	public float value;
}

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
}

public class UIInput : MonoBehaviour
{
	public UILabel label;		// 입력된 글자를 담는 라벨
}

// NGUI 의 EventDelegate : 대상 + 함수 이름
public class EventDelegate
{
	public MonoBehaviour target;
	public string methodName;

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		this.target = target;
		this.methodName = methodName;
	}

	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate _del in list.ToArray())
		{
			_del.target.gameObject.SendMessage(_del.methodName, SendMessageOptions.DontRequireReceiver);
		}
	}
}

public class UIButton : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();

	void OnClick()
	{
		EventDelegate.Execute(onClick);
	}
}

public class UIToggle : MonoBehaviour
{
	public bool value;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	void OnClick()
	{
		value = !value;
		EventDelegate.Execute(onChange);
	}
}

public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f;

	// 자식을 순서대로 한 줄로 놓는다
	public void Reposition()
	{
		int _i = 0;
		foreach (Transform _child in transform)
		{
			_child.localPosition = new Vector3(_i++ * cellWidth, 0f, 0f);
		}
	}
}
