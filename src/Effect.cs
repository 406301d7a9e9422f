/*
 * Static coroutine helpers, run through StartCoroutine, that animate a UI or scene transform, a
 * color or an image alpha. Each loop advances a normalized t by Time.deltaTime / duration per
 * frame, writes the interpolated value, then yields a frame. Once t reaches 1, the target is
 * assigned exactly and the optional callback runs. Overloads with a middle point run two
 * back-to-back segments, each lasting duration.
 */
using System;
using System.Collections;
using UnityEngine;

public class Effect
{
	public static IEnumerator ScaleRect(RectTransform rect, Vector3 start, Vector3 middle, Vector3 destination, float duration, Action callback = null)
	{
		// Step example: duration 0.5 at 60 fps adds about 0.033 per frame, so the segment takes
		// about 30 frames. The last frame written has t below 1, which is why the exact
		// destination is assigned after the loop. A zero duration gives an infinite step when
		// deltaTime is positive, so only the start value shows, for one frame.
		for (float t = 0f; t < 1f; t += Time.deltaTime / duration)
		{
			rect.localScale = Vector3.Lerp(start, middle, t);
			yield return null;
		}
		// The second segment starts from middle, so the whole animation lasts about twice
		// duration.
		for (float t = 0f; t < 1f; t += Time.deltaTime / duration)
		{
			rect.localScale = Vector3.Lerp(middle, destination, t);
			yield return null;
		}
		rect.localScale = destination;
		if (callback != null)
		{
			callback();
		}
	}

	public static IEnumerator ScaleRect(RectTransform rect, Vector3 start, Vector3 destination, float duration, Action callback = null)
	{
		for (float t = 0f; t < 1f; t += Time.deltaTime / duration)
		{
			rect.localScale = Vector3.Lerp(start, destination, t);
			yield return null;
		}
		rect.localScale = destination;
		if (callback != null)
		{
			callback();
		}
	}

	public static IEnumerator MoveRect(RectTransform rect, Vector2 start, Vector2 destination, float duration, Action callback = null)
	{
		for (float t = 0f; t < 1f; t += Time.deltaTime / duration)
		{
			rect.anchoredPosition = Vector2.Lerp(start, destination, t);
			yield return null;
		}
		rect.anchoredPosition = destination;
		if (callback != null)
		{
			callback();
		}
	}

	public static IEnumerator MoveRect(RectTransform rect, Vector2 start, Vector2 middle, Vector2 destination, float duration, Action callback = null)
	{
		for (float t = 0f; t < 1f; t += Time.deltaTime / duration)
		{
			// The Vector2 arguments widen to Vector3 for Vector3.Lerp and narrow back to Vector2
			// when assigned to anchoredPosition.
			rect.anchoredPosition = Vector3.Lerp(start, middle, t);
			yield return null;
		}
		for (float t = 0f; t < 1f; t += Time.deltaTime / duration)
		{
			rect.anchoredPosition = Vector3.Lerp(middle, destination, t);
			yield return null;
		}
		rect.anchoredPosition = destination;
		if (callback != null)
		{
			callback();
		}
	}

	public static IEnumerator ScaleTransform(Transform transform, Vector3 start, Vector3 middle, Vector3 destination, float duration, Action callback = null)
	{
		for (float t = 0f; t < 1f; t += Time.deltaTime / duration)
		{
			transform.localScale = Vector3.Lerp(start, middle, t);
			yield return null;
		}
		for (float t = 0f; t < 1f; t += Time.deltaTime / duration)
		{
			transform.localScale = Vector3.Lerp(middle, destination, t);
			yield return null;
		}
		transform.localScale = destination;
		if (callback != null)
		{
			callback();
		}
	}

	public static IEnumerator ScaleTransform(Transform transform, Vector3 start, Vector3 destination, float duration, Action callback = null)
	{
		for (float t = 0f; t < 1f; t += Time.deltaTime / duration)
		{
			transform.localScale = Vector3.Lerp(start, destination, t);
			yield return null;
		}
		transform.localScale = destination;
		if (callback != null)
		{
			callback();
		}
	}

	public static IEnumerator MoveTransform(Transform transform, Vector3 start, Vector3 destination, float duration, Action callback = null)
	{
		for (float t = 0f; t < 1f; t += Time.deltaTime / duration)
		{
			// Writes world position, while the RectTransform helpers write anchoredPosition.
			transform.position = Vector3.Lerp(start, destination, t);
			yield return null;
		}
		transform.position = destination;
		if (callback != null)
		{
			callback();
		}
	}

	public static IEnumerator MoveTransform(Transform transform, Vector3 start, Vector3 middle, Vector3 destination, float duration, Action callback = null)
	{
		for (float t = 0f; t < 1f; t += Time.deltaTime / duration)
		{
			transform.position = Vector3.Lerp(start, middle, t);
			yield return null;
		}
		for (float t = 0f; t < 1f; t += Time.deltaTime / duration)
		{
			transform.position = Vector3.Lerp(middle, destination, t);
			yield return null;
		}
		transform.position = destination;
		if (callback != null)
		{
			callback();
		}
	}

	public static IEnumerator ShakeTransform(Transform transform, float shakeSpeed, float duration, Action callback = null)
	{
		Vector3 oldPosition = transform.position;
		for (float t = 0f; t < 1f; t += Time.deltaTime / duration)
		{
			// Each frame adds a fresh XY offset of length up to shakeSpeed to the current
			// position, so offsets accumulate rather than staying around the start. The saved
			// position is restored after duration.
			transform.position += (Vector3)UnityEngine.Random.insideUnitCircle * shakeSpeed;
			yield return null;
		}
		transform.position = oldPosition;
		if (callback != null)
		{
			callback();
		}
	}

	public static IEnumerator LerpSpriteColor(SpriteRenderer spriteRenderer, Color startColor, Color endColor, float duration, Action callback = null)
	{
		for (float t = 0f; t < 1f; t += Time.deltaTime / duration)
		{
			spriteRenderer.color = Color.Lerp(startColor, endColor, t);
			yield return null;
		}
		spriteRenderer.color = endColor;
		if (callback != null)
		{
			callback();
		}
	}

	public static IEnumerator LerpSpriteColor(SpriteRenderer spriteRenderer, Color toColor, float duration, Action callback = null)
	{
		// The start color is read when the coroutine first runs, so the fade begins from whatever
		// color is set at that moment.
		Color fromColor = spriteRenderer.color;
		for (float t = 0f; t < 1f; t += Time.deltaTime / duration)
		{
			spriteRenderer.color = Color.Lerp(fromColor, toColor, t);
			yield return null;
		}
		spriteRenderer.color = toColor;
		if (callback != null)
		{
			callback();
		}
	}

	public static IEnumerator LerpImageColor(UnityEngine.UI.Image image, Color startColor, Color endColor, float duration, Action callback = null)
	{
		for (float t = 0f; t < 1f; t += Time.deltaTime / duration)
		{
			image.color = Color.Lerp(startColor, endColor, t);
			yield return null;
		}
		image.color = endColor;
		if (callback != null)
		{
			callback();
		}
	}

	public static IEnumerator LerpImageColor(UnityEngine.UI.Image image, Color toColor, float duration, Action callback = null)
	{
		Color fromColor = image.color;
		for (float t = 0f; t < 1f; t += Time.deltaTime / duration)
		{
			image.color = Color.Lerp(fromColor, toColor, t);
			yield return null;
		}
		image.color = toColor;
		if (callback != null)
		{
			callback();
		}
	}

	public static IEnumerator LerpTextColor(UnityEngine.UI.Text text, Color startColor, Color endColor, float duration, Action callback = null)
	{
		for (float t = 0f; t < 1f; t += Time.deltaTime / duration)
		{
			text.color = Color.Lerp(startColor, endColor, t);
			yield return null;
		}
		text.color = endColor;
		if (callback != null)
		{
			callback();
		}
	}

	public static IEnumerator FadeImageAlpha(UnityEngine.UI.Image image, float toAlpha, float duration)
	{
		// Alpha itself is the loop variable: it rises from 0 to toAlpha at 1 / duration per
		// second, whatever the image's current alpha is. Example: toAlpha 0.5 with duration 2
		// takes about 1 second. A toAlpha of 0 or less skips the loop and sets the alpha directly,
		// and no callback is offered.
		for (float t = 0f; t < toAlpha; t += Time.deltaTime / duration)
		{
			image.color = new Color(image.color.r, image.color.g, image.color.b, t);
			yield return null;
		}
		image.color = new Color(image.color.r, image.color.g, image.color.b, toAlpha);
	}
}
