/// <summary>
/// Hover drives a help overlay: entering or leaving swaps this element's texture and sets mouseIn,
/// and once initialDelay has run down, Update fades helpScreen's alpha up to 0.5 while hovered and
/// down to 0 otherwise, with timeLeft as the countdown.
/// </summary>
[System.Serializable()]
public class HelpButton : UnityEngine.MonoBehaviour
{
	float timeLeft = 0.5f;

	public UnityEngine.Texture2D overStart;

	public UnityEngine.Texture2D normalStart;

	public UnityEngine.GUITexture helpScreen;

	public float fadeDuration = 0.5f;

	/// <summary>
	/// Seconds before any fading starts, counted down by frame time in Update.
	/// </summary>
	public float initialDelay = 1;

	bool mouseIn;

	public virtual void Awake()
	{
		timeLeft = fadeDuration;
	}

	public virtual void Update()
	{
		if (initialDelay > 0)
		{
			initialDelay -= UnityEngine.Time.deltaTime;
		}
		else if (mouseIn)
		{
			fade(true);
		}
		else
		{
			fade(false);
		}
	}

	public virtual void OnMouseEnter()
	{
		Boo.Lang.Runtime.RuntimeServices.SetProperty(guiElement, "texture", overStart);
		mouseIn = true;
	}

	public virtual void OnMouseExit()
	{
		mouseIn = false;
		Boo.Lang.Runtime.RuntimeServices.SetProperty(guiElement, "texture", normalStart);
	}

	public virtual void fade(bool dir)
	{
		object val = null;
		if (dir)
		{
			// Fading in stops once alpha reaches 0.5, so that is the overlay's top opacity.
			if (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_LessThan", Boo.Lang.Runtime.RuntimeServices.GetProperty(Boo.Lang.Runtime.RuntimeServices.GetProperty(helpScreen.guiElement, "color"), "a"), 0.5f)))
			{
				timeLeft -= UnityEngine.Time.deltaTime;
				val = timeLeft / fadeDuration;
				// alpha = 0.5 - val / 2: with fadeDuration 0.5 and timeLeft 0.25, val is 0.5 and
				// alpha 0.25, reaching 0.5 as timeLeft reaches 0.
				System.Object alpha = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", 0.5f, Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Division", val, 2));
				System.Object color = Boo.Lang.Runtime.RuntimeServices.GetProperty(helpScreen.guiElement, "color");
				Boo.Lang.Runtime.RuntimeServices.SetProperty(color, "a", alpha);
				// color is a struct copy, so the new alpha has to be written back to helpScreen's
				// element.
				UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[] {new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(helpScreen.guiElement, "color", color)});
			}
			else
			{
				// Target reached, so the countdown is rearmed for the next fade.
				timeLeft = fadeDuration;
			}
		}
		else if (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_GreaterThan", Boo.Lang.Runtime.RuntimeServices.GetProperty(Boo.Lang.Runtime.RuntimeServices.GetProperty(helpScreen.guiElement, "color"), "a"), 0)))
		{
			timeLeft -= UnityEngine.Time.deltaTime;
			val = timeLeft / fadeDuration;
			// alpha = val / 2 falls from 0.5 toward 0; timeLeft 0.1 of 0.5 gives val 0.2 and alpha
			// 0.1.
			System.Object alpha = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Division", val, 2);
			System.Object color = Boo.Lang.Runtime.RuntimeServices.GetProperty(helpScreen.guiElement, "color");
			Boo.Lang.Runtime.RuntimeServices.SetProperty(color, "a", alpha);
			UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[] {new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(helpScreen.guiElement, "color", color)});
		}
		else
		{
			timeLeft = fadeDuration;
		}
	}
}
