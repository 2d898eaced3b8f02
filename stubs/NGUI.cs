// Stand-in for NGUI (global namespace), not NGUI itself: the widgets, buttons, drag, progress bar and
// tweens the game uses. A tween ends at once: PlayForward sets its "to" value, PlayReverse and
// ResetToBeginning its "from" value. Nothing is drawn; the host prints the state.
using System.Linq;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum AspectRatioSource { Free, BasedOnWidth, BasedOnHeight }

	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;
	[SerializeField] AspectRatioSource mKeepAspectRatio;
	[SerializeField] float aspectRatio = 1;

	public Color color { get { return mColor; } set { mColor = value; } }

	public float alpha { get { return mColor.a; } set { mColor.a = value; } }

	public int width
	{
		get { return mWidth; }
		set
		{
			mWidth = value;
			if (mKeepAspectRatio == AspectRatioSource.BasedOnWidth) mHeight = (int)System.Math.Round(value / aspectRatio);
		}
	}

	public int height
	{
		get { return mHeight; }
		set
		{
			mHeight = value;
			if (mKeepAspectRatio == AspectRatioSource.BasedOnHeight) mWidth = (int)System.Math.Round(value * aspectRatio);
		}
	}

	/// <summary>Setting it keeps the present width to height ratio for later changes of size.</summary>
	public AspectRatioSource keepAspectRatio
	{
		get { return mKeepAspectRatio; }
		set
		{
			mKeepAspectRatio = value;
			aspectRatio = (float)mWidth / mHeight;
		}
	}

	public virtual void MakePixelPerfect() { }
}

public class UITexture : UIWidget
{
	public Texture mainTexture;

	public override void MakePixelPerfect()
	{
		if (mainTexture == null) return;
		mWidth = mainTexture.width;
		mHeight = mainTexture.height;
	}
}

public class UILabel : UIWidget
{
	public string text;
}

public class UIButton : MonoBehaviour
{
	/// <summary>
	/// This is a plain field in this stub, whereas NGUI's isEnabled is a property that also
	/// switches the button's collider.
	/// </summary>
	public bool isEnabled = true;
}

public class UIProgressBar : MonoBehaviour
{
	[SerializeField] float mValue;

	public float value { get { return mValue; } set { mValue = System.Math.Clamp(value, 0f, 1f); } }
}

public class UIDragObject : MonoBehaviour { }

public class UI2DSpriteAnimation : MonoBehaviour { }

public abstract class UITweener : MonoBehaviour
{
	/// <summary>
	/// This jumps straight to the end value, whereas NGUI's tweens animate over their duration
	/// across frames.
	/// </summary>
	public void PlayForward() { SetValue(true); }

	public void PlayReverse() { SetValue(false); }

	public void ResetToBeginning() { SetValue(false); }

	protected abstract void SetValue(bool to);
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	public bool worldSpace;

	protected override void SetValue(bool end)
	{
		if (worldSpace) transform.position = end ? to : from;
		else transform.localPosition = end ? to : from;
	}

	/// <summary>
	/// duration is ignored here and the object jumps at once, whereas NGUI's Begin moves it over
	/// that duration and jumps only when the duration is zero or less.
	/// </summary>
	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos, bool worldSpace)
	{
		TweenPosition tween = go.GetComponent<TweenPosition>() ?? go.AddComponent<TweenPosition>();
		tween.worldSpace = worldSpace;
		tween.from = worldSpace ? go.transform.position : go.transform.localPosition;
		tween.to = pos;
		tween.enabled = true;
		tween.PlayForward();
		return tween;
	}
}

public class TweenRotation : UITweener
{
	public Vector3 from, to;

	protected override void SetValue(bool end) { transform.localEulerAngles = end ? to : from; }
}

public class TweenScale : UITweener
{
	public Vector3 from = new Vector3(1, 1, 1), to = new Vector3(1, 1, 1);

	protected override void SetValue(bool end) { transform.localScale = end ? to : from; }
}

public class TweenAlpha : UITweener
{
	public float from = 1, to = 1;

	protected override void SetValue(bool end) { GetComponent<UIWidget>().alpha = end ? to : from; }
}

public class TweenColor : UITweener
{
	public Color from = Color.white, to = Color.white;

	protected override void SetValue(bool end) { GetComponent<UIWidget>().color = end ? to : from; }
}

public static class NGUITools
{
	/// <summary>Sends the message to every active GameObject; one without a receiver is passed over.</summary>
	public static void Broadcast(string funcName)
	{
		foreach (GameObject go in UnityEngine.Runtime.objects.Where(g => g.activeInHierarchy).ToList())
			if (go) UnityEngine.Runtime.Send(go, funcName, false, null, false);
	}

	/// <summary>Both ends included.</summary>
	public static int RandomRange(int min, int max)
	{
		return UnityEngine.Random.Range(min, max + 1);
	}
}
