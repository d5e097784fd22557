// Stand-in for the EZGUI UI kit: the controls that the bank's scripts use, with a press for the host.
using System.Collections.Generic;
using UnityEngine;

public interface IUIObject
{
}

public delegate void EZValueChangedDelegate(IUIObject obj);

public class UIButton : MonoBehaviour, IUIObject
{
	EZValueChangedDelegate valueChanged;

	public void SetValueChangedDelegate(EZValueChangedDelegate del)
	{
		valueChanged = del;
	}

	public void Press()
	{
		if (valueChanged != null)
		{
			valueChanged(this);
		}
	}
}

public class SpriteText : MonoBehaviour
{
	public string Text { get; set; } = "";
}

public class SpriteBase : MonoBehaviour
{
	public float width, height;

	public void SetSize(float width, float height)
	{
		this.width = width;
		this.height = height;
	}
}

// A transition ends on the next frame; then its temp delegates run once.
public class UIPanel : MonoBehaviour
{
	public delegate void TransitionDelegate(UIPanel panel, string transition);

	readonly List<TransitionDelegate> tempDelegates = new List<TransitionDelegate>();
	string transition;

	public void AddTempTransitionDelegate(TransitionDelegate del)
	{
		tempDelegates.Add(del);
	}

	public void StartTransition(string transition)
	{
		this.transition = transition;
	}

	void Update()
	{
		if (transition != null)
		{
			string ended = transition;
			transition = null;
			TransitionDelegate[] dels = tempDelegates.ToArray();
			tempDelegates.Clear();
			foreach (TransitionDelegate del in dels)
			{
				del(this, ended);
			}
		}
	}
}

// Tabs under one parent are one radio group.
public class UIPanelTab : MonoBehaviour
{
	bool value;

	public bool Value
	{
		get { return value; }
		set
		{
			if (value)
			{
				foreach (UIPanelTab tab in FindObjectsOfType<UIPanelTab>())
				{
					if (tab.transform.parent == transform.parent)
					{
						tab.value = false;
					}
				}
			}
			this.value = value;
		}
	}
}
